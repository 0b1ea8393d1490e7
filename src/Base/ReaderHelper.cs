using System.IO;
using System.Text.Json;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Saves read data as JSON and loads it back.
    /// </summary>
    public static class ReaderHelper
    {
        public static void Serialize<T>( string fileName, T entity )
        {
            File.WriteAllText( fileName, JsonSerializer.Serialize( entity ) );
        }

        public static T Deserialize<T>( string fileName )
        {
            return JsonSerializer.Deserialize<T>( File.ReadAllText( fileName ) );
        }
    }
}
