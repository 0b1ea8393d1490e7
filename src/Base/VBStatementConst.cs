using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// VB source text as written; several lines keep their own indentation below the first.
    /// </summary>
    public class VBStatementConst
    {
        public VBStatementConst( string text )
        {
            Text = text;
        }

        public string Text { get; }

        public void GenCode( StringBuilder code, string indent )
        {
            foreach( var line in Text.Split( '\n' ) )
            {
                code.Append( indent ).AppendLine( line );
            }
        }

        /// <summary>
        /// A VB string literal; null gives Nothing.
        /// </summary>
        public static string Quote( string text )
        {
            return text == null ? "Nothing" : "\"" + text.Replace( "\"", "\"\"" ) + "\"";
        }
    }
}
