using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// The rows of one CAD type; the type is named on the first row only.
    /// </summary>
    public class CADCommandInfo : EntityBase
    {
        public string CadType { get; set; }

        public List<Dictionary<string, string>> Rows { get; set; } = new List<Dictionary<string, string>>();
    }
}
