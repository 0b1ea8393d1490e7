namespace Jalnovik.EDS.ExcelAddIn.Core.Const
{
    /// <summary>
    /// The kinds of ODS design file; ODSH is read as ODS.
    /// </summary>
    public enum FileTypeFlag
    {
        ODS,
        ODSH,
        ODSM,
        ODSD
    }
}
