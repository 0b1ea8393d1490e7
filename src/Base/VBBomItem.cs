namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The BOM item that a part info function declares and fills.
    /// </summary>
    public class VBBomItem
    {
        public string Name { get; } = "bomItem";

        /// <summary>
        /// Computes the item's part number from its part info and table results, with a prefix and an
        /// optional suffix expression.
        /// </summary>
        public void GenComputePartNumberCodeSnap( VBFunction function, string prefix, string suffix )
        {
            function.AddStatement( new VBStatementConst( Name + ".PartNumber = ComputePartNumber(" + Name + ", " + VBStatementConst.Quote( prefix )
                                                         + ( suffix == null ? "" : ", " + suffix ) + ")" ) );
        }
    }
}
