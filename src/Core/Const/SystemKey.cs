namespace Jalnovik.EDS.ExcelAddIn.Core.Const
{
    public static class SystemKey
    {
        public const string DeleteId = "DELETEID";

        /// <summary>
        /// DELETEID in any case, with surrounding spaces allowed.
        /// </summary>
        public static bool IsDeleteId( string tableType )
        {
            return !string.IsNullOrWhiteSpace( tableType ) && tableType.Trim().ToUpper() == DeleteId;
        }
    }
}
