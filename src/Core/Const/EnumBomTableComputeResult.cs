namespace Jalnovik.EDS.ExcelAddIn.Core.Const
{
    /// <summary>
    /// Results a generated BOM table computation reports.
    /// </summary>
    public enum EnumBomTableComputeResult
    {
        DRAWING_NOT_MATCH
    }
}
