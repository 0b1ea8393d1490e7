/*
 * An entity row that carries the property name of an internal parameter.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class InternalParameterEntity : EntityBase
    {
        public string PropertyName { get; set; }
    }
}
