/*
 * Holds a function's statements in the order they are emitted.
 */
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    public class VBBody
    {
        public List<VBStatementConst> Statements { get; } = new List<VBStatementConst>();
    }
}
