using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Commons;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     编译ODS文件
    /// </summary>
    public class ODSSave
    {
        /// <summary>
        /// Each ODSSave keeps the file type it was created with.
        /// </summary>
        private FileTypeFlag FileType = FileTypeFlag.ODS;

        private EditorInterface Editor { get; set; }

        public ODSSave( EditorInterface ed, FileTypeFlag fileType )
        {
            Editor = ed;
            FileType = fileType;
        }
    }
}
