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
        /// Static, so every ODSSave instance shares one value and each constructor call replaces it
        /// for all of them.
        /// </summary>
        private static FileTypeFlag FileType = FileTypeFlag.ODS;

        private EditorInterface Editor { get; set; }

        public ODSSave( EditorInterface ed, FileTypeFlag fileType )
        {
            Editor = ed;
            FileType = fileType;
        }
    }
}
