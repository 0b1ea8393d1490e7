using System;
using Jalnovik.EDS.ExcelAddIn.Business.ODS;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Velririx.EDS.EPD.File.Data;
using Velririx.EDS.ExcelAddIn.DataCache;

namespace ODS.Example
{
    /// <summary>
    /// Does the host's part: gives the saved workbook to the sheet cache and the platform service's
    /// reply (a JSON file) to FileData, then compiles through the ODS editor and prints the code.
    /// </summary>
    public static class Program
    {
        public static int Main( string[] args )
        {
            if( args.Length != 3 || !Enum.TryParse( args[2], true, out FileTypeFlag fileType ) )
            {
                Console.Error.WriteLine( "usage: <workbook.xlsx> <range-config.json> <ODS|ODSH|ODSM|ODSD>" );
                return 2;
            }
            ExcelSheetShadow.Open( args[0] );
            FileData.Load( args[1] );
            var editor = new ODSDbDataSaver();
            Console.WriteLine( editor.CompileManager.Compile( fileType ) );
            Console.WriteLine( "Expand: " + editor.CompileManager.Expand );
            return 0;
        }
    }
}
