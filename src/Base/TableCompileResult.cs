using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A compiled table: its branches are written into the owner function by GenPNAssginment, once Id
    /// is known.
    /// </summary>
    public class TableCompileResult
    {
        public string Id { get; set; }

        /// <summary>
        /// False for a DELETEID table, which has no part info.
        /// </summary>
        public bool IsContinueCompile { get; set; }

        public bool IsNoConditionTable { get; set; }

        /// <summary>
        /// Fills the BOM item of the table's part; called from each branch.
        /// </summary>
        public VBFunction PartInfoFunction { get; set; }

        public Dictionary<string, string> TableTypeDictionary { get; set; }

        internal string Comment { get; set; }

        internal VBFunction OwnerFunction { get; set; }

        internal TableEntityReturnValueParser<PartInfoBase> Parser { get; set; }

        /// <summary>
        /// The condition expression of each branch, with the results it gives.
        /// </summary>
        internal List<KeyValuePair<string, List<KeyValueItem>>> Branches { get; } = new List<KeyValuePair<string, List<KeyValueItem>>>();

        public void GenPNAssginment()
        {
            var lines = new List<string> { Comment };
            var call = PartInfoFunction == null ? new string[0] : new[] { PartInfoFunction.Name + "()" };
            if( IsNoConditionTable )
            {
                lines.AddRange( Branches.SelectMany( p => p.Value ).Select( p => Parser.ParseResult( p, Id ) ).Concat( call ) );
            }
            else
            {
                for( var i = 0; i < Branches.Count; i++ )
                {
                    lines.Add( ( i == 0 ? "If " : "ElseIf " ) + Branches[i].Key + " Then" );
                    lines.AddRange( Branches[i].Value.Select( p => Parser.ParseResult( p, Id ) ).Concat( call ).Select( p => "    " + p ) );
                }
                lines.Add( "End If" );
            }
            OwnerFunction.AddStatement( new VBStatementConst( string.Join( "\n", lines ) ) );
            PartInfoFunction?.Body.Statements.Insert( 0, new VBStatementConst( new VBBomItem().Name + " = " + new VBBom().Name + ".AddItem("
                                                                              + VBStatementConst.Quote( Parser.RangeName ) + ", " + VBStatementConst.Quote( Id ) + ")" ) );
        }
    }
}
