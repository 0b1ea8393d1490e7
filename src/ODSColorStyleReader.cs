/*
 * Reads a color-style range into ConfigableEntity rows through DataReaderBase, which receives the
 * range configuration through the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     ODS颜色样式读取
    /// </summary>
    public class ODSColorStyleReader : DataReaderBase<ConfigableEntity>
    {
        public ODSColorStyleReader( EpdRangeInfoDto config )
            : base( config )
        {
        }


        /// <summary>
        /// Column titles are taken from the cached range first, then the rows are read through
        /// GetRealData, given the single point (2, 2).
        /// </summary>
        public override List<ConfigableEntity> GetDataListWithFullRange()
        {
            ColumnNameCollections = GetAreaTitle( TempCache );
            return GetRealData( new List<Point> { new Point( 2, 2 ) } );
        }
    }
}
