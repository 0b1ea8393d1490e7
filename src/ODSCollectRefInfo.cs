/*
 * Adds no behavior to CollectRefInfo; one constructor takes nothing and the other passes the
 * editor to the base class.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class ODSCollectRefInfo : CollectRefInfo
    {
        public ODSCollectRefInfo()
        {
        }

        public ODSCollectRefInfo( EditorInterface editor )
            : base( editor )
        {
        }
    }
}
