namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// The sheet rows an entity spans, first and last included.
    /// </summary>
    public class RowRange
    {
        public int StartRow { get; set; }

        public int EndRow { get; set; }

        public bool Contains( int row )
        {
            return row >= StartRow && row <= EndRow;
        }
    }
}
