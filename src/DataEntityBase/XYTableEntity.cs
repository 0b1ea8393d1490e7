namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// A lookup of PropertyName in the XY table TableName at the values of two parameters.
    /// </summary>
    public class XYTableEntity : EntityBase
    {
        public string PropertyName { get; set; }

        public string TableName { get; set; }

        public string XParameter { get; set; }

        public string YParameter { get; set; }
    }
}
