using System;
using System.IO;
using Velririx.EDS.EPD.File.Data;
using Velririx.EDS.ExcelAddIn.DataCache;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace ODS.Tests
{
    /// <summary>
    /// Opens the shipped sample as the host does: the workbook and the range-config JSON.
    /// </summary>
    internal static class Sample
    {
        public static void Load()
        {
            ExcelSheetShadow.Open( Path.Combine( AppContext.BaseDirectory, "sample", "ODS_Sample.xlsx" ) );
            FileData.Load( Path.Combine( AppContext.BaseDirectory, "sample", "ODS_RangeConfig.json" ) );
        }

        /// <summary>
        /// The text of the generated Sub or Function of that name.
        /// </summary>
        public static string Function( string code, string name )
        {
            var start = Math.Max( code.IndexOf( "Sub " + name + "()" ), code.IndexOf( "Function " + name + "()" ) );
            Assert.True( start >= 0, name + " is missing" );
            return code.Substring( start, code.IndexOf( "\n        End ", start ) + 1 - start );
        }
    }
}
