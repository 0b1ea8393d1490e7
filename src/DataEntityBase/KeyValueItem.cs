/*
 * A key and value pair, used for table condition and result cells.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class KeyValueItem
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
