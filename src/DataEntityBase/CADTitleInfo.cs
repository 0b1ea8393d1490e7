/*
 * An entity row that carries a CAD type besides its data.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class CADTitleInfo : EntityBase
    {
        public string CadType { get; set; }
    }
}
