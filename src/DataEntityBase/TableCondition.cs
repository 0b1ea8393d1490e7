using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One row of a table: its filled "C:" cells are the conditions, its filled "R:" cells the results.
    /// </summary>
    public class TableCondition
    {
        public List<KeyValueItem> Conditions { get; set; } = new List<KeyValueItem>();

        public List<KeyValueItem> Results { get; set; } = new List<KeyValueItem>();
    }
}
