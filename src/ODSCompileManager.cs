/*
 * Connects ODS data to the base compile manager. ReadData loads the ODSM, ODSD or plain ODS data
 * set, chosen by file type, into _excelData. GetExpand derives Expand from that data's title.
 * CompileCode passes the data and configuration to an ODSCodeBuilder and returns its code.
 * ReadData has to run before the other two, which dereference _excelData.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     ODSCompileManager
    /// </summary>
    public class ODSCompileManager : CompilerMangaerBase
    {
        private ODSSingleEntity _excelData;

        public ODSCompileManager( EditorInterface data )
            : base( data )
        {
        }

        protected override string CompileCode()
        {
            var cd = new ODSCodeBuilder();
            cd.CANo = CompileData.PCNo;
            cd.RangeConfigList = CompileData.RangeConfigInfo;
            cd.FileType = CurrentFileType;
            cd.DbPropertyList = CompileData.GetDbPropertyList();
            cd.ExcelData = _excelData;
            cd.IsBlock = this.IsBlock;
            return cd.Compile();
        }

        protected override void GetExpand()
        {
            // No title gives 0; an empty flag, or "Y" in any case after trimming, gives 1; any
            // other value gives 0, so " y " gives 1 and "N" gives 0.
            if( _excelData.TitleId == null )
                Expand = 0;
            else if( string.IsNullOrEmpty( _excelData.TitleId.Expand ) )
                Expand = 1;
            else if( _excelData.TitleId.Expand.ToUpper().Trim() == "Y" )
                Expand = 1;
            else
                Expand = 0;
        }

        protected override void ReadData()
        {
            var ent = new ODSEntity();
            ent.ReadCompileData( CurrentFileType );
            // Any file type other than ODSM or ODSD falls through to the plain ODS data.
            switch( CurrentFileType )
            {
                case FileTypeFlag.ODSM:
                    _excelData = ent.ODSM;
                    break;
                case FileTypeFlag.ODSD:
                    _excelData = ent.ODSD;
                    break;
                default:
                    _excelData = ent.ODS;
                    break;
            }
        }
    }
}
