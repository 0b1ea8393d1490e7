using System;
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
    public static class SerializationHelper
    {
        /// <summary>
        /// Splits "A>B,C>V:x+1" into the pairs (A, B) and (C, V:x+1); each item is split at its first
        /// pair separator, and items without one are left out.
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseParaTo( string text, string itemSeparator, string pairSeparator )
        {
            var list = new List<KeyValuePair<string, string>>();
            foreach( var item in text.Split( new[] { itemSeparator }, StringSplitOptions.RemoveEmptyEntries ) )
            {
                var index = item.IndexOf( pairSeparator, StringComparison.Ordinal );
                if( index > 0 )
                {
                    list.Add( new KeyValuePair<string, string>( item.Substring( 0, index ).Trim(), item.Substring( index + pairSeparator.Length ).Trim() ) );
                }
            }
            return list;
        }
    }
}
