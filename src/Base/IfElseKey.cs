using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The column whose value selects an entity in a generated If/ElseIf chain.
    /// </summary>
    public class IfElseKey
    {
        public IfElseKey( string title )
        {
            Title = title;
        }

        public string Title { get; }

        public object FetchValue( EntityBase entity )
        {
            return entity.Data.TryGetValue( Title, out var value ) ? value : null;
        }
    }
}
