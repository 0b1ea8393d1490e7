using System.Collections.Generic;
using System.Drawing;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Velririx.EDS.ExcelAddIn.DataCache;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Reads a range whose first row holds the column titles. A row whose first cell is filled starts
    /// an entity; the rows after it with that cell empty belong to it.
    /// </summary>
    public class DataReaderBase<T> where T : EntityBase, new()
    {
        public DataReaderBase( EpdRangeInfoDto config )
        {
            TempCache = ExcelSheetShadow.Instance( config.SheetName ).GetRange( config.Name );
        }

        /// <summary>
        /// The range's cells; null when the workbook has no such range.
        /// </summary>
        protected ExcelRangeShadow TempCache { get; set; }

        protected List<string> ColumnNameCollections { get; set; }

        /// <summary>
        /// When set, the sheet rows that start an entity, in place of the filled first cell.
        /// </summary>
        public List<int> StartRows { get; set; }

        public virtual List<T> GetDataListWithFullRange()
        {
            ColumnNameCollections = GetAreaTitle( TempCache );
            return GetRealData( new List<Point> { new Point( 1, 2 ) } );
        }

        protected List<string> GetAreaTitle( ExcelRangeShadow cache )
        {
            var titles = new List<string>();
            for( var col = 1; cache != null && col <= cache.ColumnCount; col++ )
            {
                titles.Add( cache[1, col].Trim() );
            }
            return titles;
        }

        /// <summary>
        /// Reads from each start cell (X the column, Y the row, both within the range) to the end of
        /// the range.
        /// </summary>
        protected List<T> GetRealData( List<Point> startPoints )
        {
            var list = new List<T>();
            for( var i = 0; TempCache != null && i < startPoints.Count; i++ )
            {
                var start = startPoints[i];
                T entity = null;
                for( var row = start.Y; row <= TempCache.RowCount; row++ )
                {
                    var sheetRow = TempCache.FirstRow + row - 1;
                    var startsEntity = StartRows != null ? StartRows.Contains( sheetRow ) : !string.IsNullOrWhiteSpace( TempCache[row, start.X] );
                    if( !startsEntity && entity == null )
                    {
                        continue;
                    }
                    var cells = ReadRow( row, start.X );
                    if( startsEntity )
                    {
                        entity = NewEntity( cells, sheetRow );
                        list.Add( entity );
                    }
                    else
                    {
                        entity.RowRange.EndRow = sheetRow;
                    }
                    // A CAD command entity carries every row of its group.
                    ( entity as CADCommandInfo )?.Rows.Add( cells );
                }
            }
            return list;
        }

        /// <summary>
        /// The titled cells of a range row from the given column on.
        /// </summary>
        protected Dictionary<string, string> ReadRow( int row, int firstColumn )
        {
            var cells = new Dictionary<string, string>();
            for( var col = firstColumn; col <= TempCache.ColumnCount; col++ )
            {
                var title = ColumnNameCollections[col - 1];
                if( title.Length > 0 )
                {
                    cells[title] = TempCache[row, col];
                }
            }
            return cells;
        }

        /// <summary>
        /// Filled cells also set the entity's string property of the same name as their title.
        /// </summary>
        protected T NewEntity( Dictionary<string, string> cells, int sheetRow )
        {
            var entity = new T { Data = cells, RowIndex = sheetRow, RowRange = new RowRange { StartRow = sheetRow, EndRow = sheetRow } };
            foreach( var cell in cells )
            {
                var property = typeof( T ).GetProperty( cell.Key );
                if( property != null && property.PropertyType == typeof( string ) && property.CanWrite && !string.IsNullOrWhiteSpace( cell.Value ) )
                {
                    property.SetValue( entity, cell.Value );
                }
            }
            return entity;
        }
    }
}
