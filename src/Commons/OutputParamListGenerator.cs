using System.Text.RegularExpressions;

namespace Jalnovik.EDS.ExcelAddIn.Commons
{
    public static class OutputParamListGenerator
    {
        /// <summary>
        /// A method call on one parameter, such as "Round(Weight)"; group 1 is the parameter name.
        /// </summary>
        public static readonly Regex RegexMethod = new Regex( @"^\s*\w+\(\s*(\w+)\s*\)\s*$" );
    }
}
