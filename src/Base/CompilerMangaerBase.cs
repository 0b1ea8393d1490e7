using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    public abstract class CompilerMangaerBase
    {
        protected CompilerMangaerBase( EditorInterface data )
        {
            CompileData = data;
        }

        public EditorInterface CompileData { get; }

        public FileTypeFlag CurrentFileType { get; set; }

        public bool IsBlock { get; set; }

        /// <summary>
        /// 1 when the file expands; set by GetExpand.
        /// </summary>
        public int Expand { get; protected set; }

        /// <summary>
        /// Reads the file of the given type, takes its Expand and returns the compiled code.
        /// </summary>
        public string Compile( FileTypeFlag fileType )
        {
            CurrentFileType = fileType;
            ReadData();
            GetExpand();
            return CompileCode();
        }

        protected abstract void ReadData();

        protected abstract void GetExpand();

        protected abstract string CompileCode();
    }
}
