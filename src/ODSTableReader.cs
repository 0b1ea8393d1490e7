/*
 * Reads table rows with their conditions through DataReaderBaseForCondition, overriding only how
 * each row's table type is chosen.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     表格表格字段的读取
    /// </summary>
    public class ODSTableReader : DataReaderBaseForCondition<TableEntityBase>
    {
        public const string _DeleteId = "DELETEID";

        public ODSTableReader( EpdRangeInfoDto config )
            : base( config )
        {
        }

        /// <summary>
        /// A set TableType takes precedence; otherwise the row's Type is returned, even when it is
        /// null too.
        /// </summary>
        protected override string GetTableType()
        {
            if( TempRowEntity.TableType != null )
                return TempRowEntity.TableType;
            return TempRowEntity.Type;
        }
    }
}
