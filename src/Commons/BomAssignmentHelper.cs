using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Commons
{
    public static class BomAssignmentHelper
    {
        /// <summary>
        /// Hands a parameter's value to the BOM's colour style and output parameter list.
        /// </summary>
        public static VBStatementConst GenColorStyleAndOutputParamList( VBBom bom, VBVariable variable )
        {
            return new VBStatementConst( bom.Name + ".ColorStyleAndOutputParamList(" + VBStatementConst.Quote( variable.Name ) + ") = " + variable.Name );
        }
    }
}
