using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One row group of a range: Data holds the cells of its first row by column title.
    /// </summary>
    public class EntityBase
    {
        public Dictionary<string, string> Data { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The sheet row the entity starts on.
        /// </summary>
        public int RowIndex { get; set; }

        public RowRange RowRange { get; set; }
    }
}
