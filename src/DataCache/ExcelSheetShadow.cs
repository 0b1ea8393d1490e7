using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Velririx.EDS.ExcelAddIn.DataCache
{
    /// <summary>
    /// Cache of one sheet of the open design workbook. Excel is the host and is not here, so the
    /// workbook is the saved .xlsx, read through ClosedXML; a range is a defined name of the
    /// workbook, and its cells are read from the sheet once.
    /// </summary>
    public class ExcelSheetShadow
    {
        private static XLWorkbook _workbook;
        private static readonly Dictionary<string, ExcelSheetShadow> _sheets = new Dictionary<string, ExcelSheetShadow>();

        private readonly string _sheetName;
        private readonly Dictionary<string, ExcelRangeShadow> _ranges = new Dictionary<string, ExcelRangeShadow>();

        private ExcelSheetShadow( string sheetName )
        {
            _sheetName = sheetName;
        }

        /// <summary>
        /// The host's part: opens the workbook that every sheet cache reads from, dropping what was
        /// cached of the one before.
        /// </summary>
        public static void Open( string workbookPath )
        {
            _workbook?.Dispose();
            _workbook = new XLWorkbook( workbookPath );
            _sheets.Clear();
        }

        public static ExcelSheetShadow Instance( string sheetName )
        {
            if( !_sheets.TryGetValue( sheetName, out var sheet ) )
            {
                sheet = new ExcelSheetShadow( sheetName );
                _sheets[sheetName] = sheet;
            }
            return sheet;
        }

        /// <summary>
        /// The defined name's cells on this sheet; null when the workbook has no such range here.
        /// </summary>
        public ExcelRangeShadow GetRange( string name )
        {
            if( !_ranges.TryGetValue( name, out var range ) )
            {
                if( _workbook != null && _workbook.TryGetWorksheet( _sheetName, out var sheet )
                    && ( sheet.DefinedNames.TryGetValue( name, out var definedName ) || _workbook.DefinedNames.TryGetValue( name, out definedName ) ) )
                {
                    var xlRange = definedName.Ranges.FirstOrDefault( r => r.Worksheet.Name == _sheetName );
                    range = xlRange == null ? null : new ExcelRangeShadow( xlRange );
                }
                _ranges[name] = range;
            }
            return range;
        }
    }
}
