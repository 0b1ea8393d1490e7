using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Compiles a table into an If/ElseIf chain over its condition rows in the owner function.
    /// </summary>
    public class CompileForTableEntitySeem<T> where T : TableEntityBase
    {
        private readonly string _rangeName;

        public CompileForTableEntitySeem( string rangeName )
        {
            _rangeName = rangeName;
        }

        public VBClass ClassObject { get; set; }

        /// <summary>
        /// A condition value naming one of these is compared as an expression, not as text.
        /// </summary>
        public List<VBVariable> VariableList { get; set; }

        public VBFunction OwnerFunct { get; set; }

        public TableEntityReturnValueParser<PartInfoBase> ResultValueParser { get; set; }

        /// <summary>
        /// A table has no conditions when none of its rows has one; its rows' results then all apply.
        /// Rows without conditions in a table that has some are left out.
        /// </summary>
        public TableCompileResult Compile( T tableEnt )
        {
            var ret = new TableCompileResult
            {
                Comment = "' " + _rangeName + " row " + tableEnt.RowIndex,
                OwnerFunction = OwnerFunct,
                Parser = ResultValueParser,
                IsContinueCompile = !ResultValueParser.IsDeleteId,
                IsNoConditionTable = tableEnt.Condition == null || !tableEnt.Condition.Any( p => p.Conditions.Count > 0 ),
                TableTypeDictionary = new Dictionary<string, string> { { "TableType", tableEnt.TableType }, { "Type", tableEnt.Type } }
            };
            foreach( var row in ( tableEnt.Condition ?? new List<TableCondition>() ).Where( p => ret.IsNoConditionTable || p.Conditions.Count > 0 ) )
            {
                ret.Branches.Add( new KeyValuePair<string, List<KeyValueItem>>( string.Join( " AndAlso ", row.Conditions.Select( GetExpression ) ), row.Results ) );
            }
            if( ret.IsContinueCompile )
            {
                ret.PartInfoFunction = new VBFunction( "SetPartInfo" + tableEnt.RowIndex );
                ClassObject.AddFucntion( ret.PartInfoFunction );
            }
            return ret;
        }

        /// <summary>
        /// "&gt;100" on Length gives "Length &gt;100"; a number or a parameter is compared with "=",
        /// any other text as a string.
        /// </summary>
        private string GetExpression( KeyValueItem condition )
        {
            var value = condition.Value;
            if( "<>=".IndexOf( value[0] ) >= 0 )
                return condition.Key + " " + value;
            if( double.TryParse( value, NumberStyles.Float, CultureInfo.InvariantCulture, out _ ) || VariableList.Any( p => p.Name == value ) )
                return condition.Key + " = " + value;
            return condition.Key + " = " + VBStatementConst.Quote( value );
        }
    }
}
