namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The BOM of the run item.
    /// </summary>
    public class VBBom
    {
        public string Name { get; } = "Bom";
    }
}
