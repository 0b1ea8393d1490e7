/*
 * An editor that, on construction, creates its ODS reference collector and ODS compile manager,
 * handing each this instance.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class ODSDbDataSaver : EditorInterface
    {
        public ODSDbDataSaver()
        {
            CollectRefInfo = new ODSCollectRefInfo( this );
            CompileManager = new ODSCompileManager( this );
        }
    }
}
