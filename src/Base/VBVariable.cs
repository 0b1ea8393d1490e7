namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A parameter of the generated class, declared as a public field.
    /// </summary>
    public class VBVariable
    {
        public VBVariable( string name )
        {
            Name = name;
        }

        public string Name { get; }
    }
}
