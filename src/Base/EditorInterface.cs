using System.Collections.Generic;
using System.Linq;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The editor of the open design file; what it is asked for comes from FileData.
    /// </summary>
    public abstract class EditorInterface
    {
        public CollectRefInfo CollectRefInfo { get; set; }

        public CompilerMangaerBase CompileManager { get; set; }

        public string PCNo => FileData.Instance.PCNo;

        public List<RangeConfigInfo> RangeConfigInfo => FileData.Instance.RangeConfigInfoCollections.Values.ToList();

        public List<string> GetDbPropertyList()
        {
            return FileData.Instance.DbPropertyList;
        }
    }
}
