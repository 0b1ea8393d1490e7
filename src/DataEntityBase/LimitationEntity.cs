namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class LimitationEntity : EntityBase
    {
        /// <summary>
        /// A VB expression that must hold.
        /// </summary>
        public string Condition { get; set; }

        public string Message { get; set; }
    }
}
