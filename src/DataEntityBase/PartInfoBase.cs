using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class PartInfoBase : EntityBase
    {
        public string PartNumber { get; set; }

        /// <summary>
        /// Parameters handed to the part, as "key>value" pairs separated by commas.
        /// </summary>
        public string ParaTo { get; set; }

        public List<DrawingInfoBase> PartDrawingList { get; set; }

        /// <summary>
        /// The extension range entries of this part, by range name.
        /// </summary>
        public Dictionary<string, ConfigableEntity> DataConfigableRang { get; set; } = new Dictionary<string, ConfigableEntity>();
    }
}
