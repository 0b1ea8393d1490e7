namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class FormulaEntity : EntityBase
    {
        public string PropertyName { get; set; }

        /// <summary>
        /// The VB expression assigned to PropertyName.
        /// </summary>
        public string FormulaDetailLinkupValue { get; set; }

        public bool IsPropFormula { get; set; }
    }
}
