/*
 * An entity row that adds an Expand text to its data.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class TitleCAEntity : EntityBase
    {
        public string Expand { get; set; }
    }
}
