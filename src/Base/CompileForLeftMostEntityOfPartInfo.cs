/*
 * Writes one part row into OwnerFunction: a comment naming the range and sheet row, then the row's
 * cells under the BOM variable's PartInfo and TableTypeDictionary under its TableType.
 * BomVariable, OwnerFunction and TableTypeDictionary must all be set before Compile is called.
 */
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Fills the BOM item from the first part of a table and from the table's types.
    /// </summary>
    public class CompileForLeftMostEntityOfPartInfo<T> where T : PartInfoBase
    {
        private readonly string _rangeName;

        public CompileForLeftMostEntityOfPartInfo( string rangeName )
        {
            _rangeName = rangeName;
        }

        public VBBomItem BomVariable { get; set; }

        public VBFunction OwnerFunction { get; set; }

        public Dictionary<string, string> TableTypeDictionary { get; set; }

        public void Compile( T partInfo )
        {
            OwnerFunction.AddStatement( new VBStatementConst( "' " + _rangeName + " row " + partInfo.RowIndex ) );
            OwnerFunction.AddIndexedAssignments( BomVariable.Name + ".PartInfo", partInfo.Data );
            OwnerFunction.AddIndexedAssignments( BomVariable.Name + ".TableType", TableTypeDictionary );
        }
    }
}
