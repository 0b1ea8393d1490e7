using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Turns the results of a table row into statements for the part info range it names.
    /// </summary>
    public class TableEntityReturnValueParser<T> where T : PartInfoBase, new()
    {
        public TableEntityReturnValueParser( string rangeName )
        {
            RangeName = rangeName;
        }

        public string RangeName { get; }

        public bool IsDeleteId { get; set; }

        /// <summary>
        /// The part the results go with; an empty one until a part is given.
        /// </summary>
        public T AssistantInfo { get; set; } = new T();

        /// <summary>
        /// A DELETEID table deletes the result's ID; a PN result sets the PN of the table's part.
        /// </summary>
        public string ParseResult( KeyValueItem result, string id )
        {
            if( IsDeleteId )
                return "DeleteId(" + VBStatementConst.Quote( result.Value ) + ")";
            if( result.Key == "PN" )
                return "PNDic(" + VBStatementConst.Quote( id ) + ") = " + VBStatementConst.Quote( result.Value );
            return "TableResult(" + VBStatementConst.Quote( result.Key ) + ") = " + VBStatementConst.Quote( result.Value );
        }
    }
}
