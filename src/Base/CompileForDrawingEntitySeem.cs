using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Chooses among drawings by their Condition column: one function per distinct condition, called
    /// from an If/ElseIf chain that reports the not-match result when no condition holds.
    /// </summary>
    public class CompileForDrawingEntitySeem<T> where T : EntityBase
    {
        private readonly string _rangeName;
        private readonly EnumBomTableComputeResult _notMatch;

        public CompileForDrawingEntitySeem( string rangeName, EnumBomTableComputeResult notMatch )
        {
            _rangeName = rangeName;
            _notMatch = notMatch;
        }

        public string FunPrefix { get; set; }

        public IfElseKey IfElseKey { get; } = new IfElseKey( "Condition" );

        /// <summary>
        /// Returns the function of each condition, named after the first drawing that has it.
        /// </summary>
        public Dictionary<string, VBFunction> Compile( List<T> list, VBBody body )
        {
            var functions = new Dictionary<string, VBFunction>();
            foreach( var item in list ?? new List<T>() )
            {
                var key = IfElseKey.FetchValue( item ) as string;
                if( !string.IsNullOrWhiteSpace( key ) && !functions.ContainsKey( key ) )
                {
                    functions[key] = new VBFunction( FunPrefix + item.RowIndex );
                }
            }
            var lines = new List<string> { "' " + _rangeName };
            var notMatch = "SetComputeResult(EnumBomTableComputeResult." + _notMatch + ")";
            foreach( var item in functions )
            {
                lines.Add( ( lines.Count == 1 ? "If " : "ElseIf " ) + item.Key + " Then" );
                lines.Add( "    " + item.Value.Name + "()" );
            }
            if( functions.Count > 0 )
            {
                lines.AddRange( new[] { "Else", "    " + notMatch, "End If" } );
            }
            else
            {
                lines.Add( notMatch );
            }
            body.Statements.Add( new VBStatementConst( string.Join( "\n", lines ) ) );
            return functions;
        }
    }
}
