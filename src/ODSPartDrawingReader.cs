/*
 * Reads drawing rows as DrawingInfoBase entities entirely through DataReaderBase, passing the
 * range configuration to it.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class ODSPartDrawingReader : DataReaderBase<DrawingInfoBase>
    {
        public ODSPartDrawingReader( EpdRangeInfoDto config )
            : base( config )
        {
        }
    }
}
