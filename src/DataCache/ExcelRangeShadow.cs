using System.Globalization;
using ClosedXML.Excel;

namespace Velririx.EDS.ExcelAddIn.DataCache
{
    /// <summary>
    /// The cell texts of one range, taken from the sheet when it is first asked for.
    /// </summary>
    public class ExcelRangeShadow
    {
        private readonly string[,] _cells;

        public ExcelRangeShadow( IXLRange range )
        {
            FirstRow = range.RangeAddress.FirstAddress.RowNumber;
            _cells = new string[range.RowCount(), range.ColumnCount()];
            for( var row = 1; row <= RowCount; row++ )
            {
                for( var col = 1; col <= ColumnCount; col++ )
                {
                    _cells[row - 1, col - 1] = range.Cell( row, col ).Value.ToString( CultureInfo.InvariantCulture );
                }
            }
        }

        /// <summary>
        /// The sheet row of the range's first row.
        /// </summary>
        public int FirstRow { get; }

        public int RowCount => _cells.GetLength( 0 );

        public int ColumnCount => _cells.GetLength( 1 );

        /// <summary>
        /// 1-based within the range; a blank cell gives an empty string.
        /// </summary>
        public string this[int row, int col] => _cells[row - 1, col - 1];
    }
}
