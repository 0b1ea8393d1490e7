/*
 * Reads title rows as TitleCAEntity objects through DataReaderBase with the given range
 * configuration, adding nothing of its own.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class TitleReader : DataReaderBase<TitleCAEntity>
    {
        public TitleReader( EpdRangeInfoDto config )
            : base( config )
        {
        }
    }
}
