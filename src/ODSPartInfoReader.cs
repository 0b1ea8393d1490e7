/*
 * Reads BOM part rows as PartInfoBase entities, relying wholly on DataReaderBase with the given
 * range configuration and adding no logic of its own.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     BOM部件信息读取
    /// </summary>
    public class ODSPartInfoReader : DataReaderBase<PartInfoBase>
    {
        public ODSPartInfoReader( EpdRangeInfoDto config )
            : base( config )
        {
        }
    }
}
