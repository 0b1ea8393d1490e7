namespace Jalnovik.EDS.ExcelAddIn.Commons.Interface
{
    /// <summary>
    /// Base of the classes that read the workbook directly through the sheet cache.
    /// </summary>
    public abstract class ExcelBasicOperator
    {
    }
}
