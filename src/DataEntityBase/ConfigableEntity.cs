namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// An entry of a range that the designer configures freely; all of it is in Data.
    /// </summary>
    public class ConfigableEntity : EntityBase
    {
    }
}
