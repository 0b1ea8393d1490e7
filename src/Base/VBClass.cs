/*
 * Builds the text of one VB class from collected imports, fields and functions. GenCode writes the
 * Imports lines, then the namespace and class header with its Inherits line, the public fields, an
 * IsBlock override when set, and each function in the order added, closing the class and then the
 * namespace.
 */
using System.Collections.Generic;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    public class VBClass
    {
        /// <summary>
        /// Import names are written in the order added; duplicates are kept.
        /// </summary>
        private readonly List<string> _usings = new List<string>();

        public string Name { get; set; }

        public string Namespace { get; set; }

        public bool IsPublic { get; set; }

        /// <summary>
        /// A block run item says so through an overriding IsBlock property.
        /// </summary>
        public bool IsBlock { get; set; }

        public string BaseClass { get; set; }

        public List<VBVariable> Variables { get; } = new List<VBVariable>();

        public List<VBFunction> Functions { get; } = new List<VBFunction>();

        public void AddUsing( string name )
        {
            _usings.Add( name );
        }

        public void AddFucntion( VBFunction function )
        {
            Functions.Add( function );
        }

        public string GenCode()
        {
            var code = new StringBuilder();
            _usings.ForEach( p => code.AppendLine( "Imports " + p ) );
            code.AppendLine().AppendLine( "Namespace " + Namespace );
            code.AppendLine( "    " + ( IsPublic ? "Public " : "" ) + "Class " + Name );
            // BaseClass is written as it stands; null leaves a bare Inherits keyword.
            code.AppendLine( "        Inherits " + BaseClass ).AppendLine();
            // Each variable becomes a public field typed As Object, so VB resolves its use late.
            Variables.ForEach( p => code.AppendLine( "        Public " + p.Name + " As Object" ) );
            // The override is emitted only when set; otherwise the base class's IsBlock applies.
            if( IsBlock )
            {
                code.AppendLine().AppendLine( "        Public Overrides ReadOnly Property IsBlock As Boolean" )
                    .AppendLine( "            Get" ).AppendLine( "                Return True" ).AppendLine( "            End Get" )
                    .AppendLine( "        End Property" );
            }
            foreach( var function in Functions )
            {
                code.AppendLine();
                // Functions are indented eight spaces, and VBFunction adds four more for their
                // statements, giving twelve.
                function.GenCode( code, "        " );
            }
            code.AppendLine( "    End Class" ).AppendLine( "End Namespace" );
            return code.ToString();
        }
    }
}
