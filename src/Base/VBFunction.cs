/*
 * Models one VB Sub or Function. Statements are collected in its body, then GenCode writes the
 * header line, each statement one indent level deeper, and the matching End line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    public class VBFunction
    {
        public VBFunction( string name )
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsPublic { get; set; }

        public bool IsOverride { get; set; }

        /// <summary>
        /// A Sub by default; a Function also needs ReturnType, or its header ends in a bare As.
        /// </summary>
        public bool IsSub { get; set; } = true;

        /// <summary>
        /// The return type of a Function.
        /// </summary>
        public string ReturnType { get; set; }

        public VBBody Body { get; } = new VBBody();

        public void AddStatement( VBStatementConst statement )
        {
            Body.Statements.Add( statement );
        }

        /// <summary>
        /// One statement "target("key") = "value"" for each filled value.
        /// </summary>
        public void AddIndexedAssignments( string target, IEnumerable<KeyValuePair<string, string>> data )
        {
            // Null and empty values are skipped, so a blank cell yields no statement: target
            // bomItem.TempParams with Color=Red and Size empty gives only
            // bomItem.TempParams("Color") = "Red".
            foreach( var item in data.Where( p => !string.IsNullOrEmpty( p.Value ) ) )
            {
                AddStatement( new VBStatementConst( target + "(" + VBStatementConst.Quote( item.Key ) + ") = " + VBStatementConst.Quote( item.Value ) ) );
            }
        }

        public void GenCode( StringBuilder code, string indent )
        {
            var kind = IsSub ? "Sub" : "Function";
            // Members are Private unless IsPublic, and the parentheses are always empty because no
            // parameter list is modelled.
            code.Append( indent ).Append( IsPublic ? "Public " : "Private " ).Append( IsOverride ? "Overrides " : "" )
                .Append( kind ).Append( ' ' ).Append( Name ).Append( "()" ).AppendLine( IsSub ? "" : " As " + ReturnType );
            foreach( var statement in Body.Statements )
            {
                // Each statement splits its text at newlines and indents every line, so multi-line
                // blocks keep their inner indentation.
                statement.GenCode( code, indent + "    " );
            }
            code.Append( indent ).AppendLine( "End " + kind );
        }
    }
}
