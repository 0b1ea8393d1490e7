/*
 * An entity row that carries the property name of an input parameter.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class InputParameterEntity : EntityBase
    {
        public string PropertyName { get; set; }
    }
}
