/*
 * An entity row carrying the two text values PropId and PropInternalPara.
 */
namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class PropTitleRangeEntity : EntityBase
    {
        public string PropId { get; set; }

        public string PropInternalPara { get; set; }
    }
}
