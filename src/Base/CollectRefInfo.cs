namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Gathers the references of the editor's file.
    /// </summary>
    public class CollectRefInfo
    {
        public CollectRefInfo()
        {
        }

        public CollectRefInfo( EditorInterface editor )
        {
            Editor = editor;
        }

        protected EditorInterface Editor { get; set; }
    }
}
