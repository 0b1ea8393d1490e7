using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Reads a table range. Each row of a table gives a condition row from its "C:" and "R:" columns.
    /// A row with the SubID column filled starts a sub-entity, whose cells are those from that column
    /// on; the rows from there belong to the sub-entity.
    /// </summary>
    public class DataReaderBaseForCondition<T> : DataReaderBase<T> where T : TableEntityBase, new()
    {
        public const string SubIdTitle = "SubID";

        public DataReaderBaseForCondition( EpdRangeInfoDto config )
            : base( config )
        {
        }

        /// <summary>
        /// The table whose type is being taken.
        /// </summary>
        protected T TempRowEntity { get; set; }

        protected virtual string GetTableType()
        {
            return TempRowEntity.TableType;
        }

        public override List<T> GetDataListWithFullRange()
        {
            var list = base.GetDataListWithFullRange();
            var subColumn = ColumnNameCollections.IndexOf( SubIdTitle ) + 1;
            foreach( var entity in list )
            {
                TempRowEntity = entity;
                entity.TableType = GetTableType();
                var owner = entity;
                for( var sheetRow = entity.RowIndex; sheetRow <= entity.RowRange.EndRow; sheetRow++ )
                {
                    var row = sheetRow - TempCache.FirstRow + 1;
                    if( subColumn > 0 && !string.IsNullOrWhiteSpace( TempCache[row, subColumn] ) )
                    {
                        owner = NewEntity( ReadRow( row, subColumn ), sheetRow );
                        ( entity.SubEntityList = entity.SubEntityList ?? new List<TableEntityBase>() ).Add( owner );
                    }
                    else if( owner != entity )
                    {
                        owner.RowRange.EndRow = sheetRow;
                    }
                    var cells = ReadRow( row, 1 );
                    var condition = new TableCondition
                    {
                        Conditions = ReadPrefixed( cells, "C:" ),
                        Results = ReadPrefixed( cells, "R:" )
                    };
                    if( condition.Conditions.Count > 0 || condition.Results.Count > 0 )
                    {
                        ( owner.Condition = owner.Condition ?? new List<TableCondition>() ).Add( condition );
                    }
                }
            }
            return list;
        }

        private static List<KeyValueItem> ReadPrefixed( Dictionary<string, string> cells, string prefix )
        {
            return cells.Where( p => p.Key.StartsWith( prefix ) && !string.IsNullOrWhiteSpace( p.Value ) )
                        .Select( p => new KeyValueItem { Key = p.Key.Substring( prefix.Length ).Trim(), Value = p.Value.Trim() } )
                        .ToList();
        }
    }
}
