using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class TableEntityBase : EntityBase
    {
        public string Remark { get; set; }

        public string TableType { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Null for a table without condition rows, as SubEntityList is without sub-entities.
        /// </summary>
        public List<TableCondition> Condition { get; set; }

        public List<TableEntityBase> SubEntityList { get; set; }

        public List<PartInfoBase> PartInfoList { get; set; }
    }
}
