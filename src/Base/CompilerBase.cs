/*
 * Turns a design file's entities into a generated VB class by appending statements and functions
 * to ClassObject. ClassObject must be set and Initialize called before the other steps, because
 * Initialize names the class and fills AllVariables and InternalVariables, which the parameter
 * steps read. Every function goes through AddFunction, which registers it on the class at once, so
 * functions appear in the order the steps run. Override functions are public; the others are
 * non-public helpers whose names GenComputInternalPara turns into calls. Literal text passes
 * through VBStatementConst.Quote, while formulas, conditions and parameter names go in as written.
 */
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.ODS;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Builds the VB class of a design file; each step adds statements or functions to ClassObject.
    /// The generated code calls members that the run item's base class provides.
    /// </summary>
    public abstract class CompilerBase
    {
        public abstract string Compile();

        public VBClass ClassObject { get; set; }

        public bool IsBlock { get; set; }

        /// <summary>
        /// The generated class is named after it.
        /// </summary>
        public string CANo { get; set; }

        /// <summary>
        /// Must be set before GetAssociateConfigableRange or GetRangeConfigByFindName run, as both
        /// enumerate it directly.
        /// </summary>
        public List<RangeConfigInfo> RangeConfigList { get; set; }

        public FileTypeFlag FileType { get; set; }

        /// <summary>
        /// May be null; SaveAllParaList then writes no DbParaList entries.
        /// </summary>
        public List<string> DbPropertyList { get; set; }

        protected List<InternalParameterEntity> InternalParameters { get; private set; }

        protected List<VBVariable> InternalVariables { get; private set; }

        /// <summary>
        /// The inputs, then the internal parameters.
        /// </summary>
        protected List<VBVariable> AllVariables { get; private set; }

        /// <summary>
        /// Names the class and declares the input and internal parameters.
        /// </summary>
        protected void Initialize( ODSSingleEntity data )
        {
            ClassObject.Name = CANo;
            // A null list becomes empty, so the later Select, Concat and Except calls work on no
            // parameters instead of failing.
            InternalParameters = data.InternalParameters ?? new List<InternalParameterEntity>();
            InternalVariables = InternalParameters.Select( p => new VBVariable( p.PropertyName ) ).ToList();
            AllVariables = ( data.InputParameters ?? new List<InputParameterEntity>() ).Select( p => new VBVariable( p.PropertyName ) ).Concat( InternalVariables ).ToList();
            // The parameters become variables of the class, where every generated function reads
            // and writes them.
            ClassObject.Variables.AddRange( AllVariables );
        }

        protected VBFunction CompileFormula( List<FormulaEntity> formulas )
        {
            // A non-public Sub; the returned function is meant to be passed to
            // GenComputInternalPara so that it gets called.
            var function = AddFunction( "ComputeFormula", false );
            // Formulas without a property name are skipped; any other becomes "Name = expression",
            // e.g. property Area with formula A*B gives "Area = A*B".
            foreach( var item in formulas.Where( p => !string.IsNullOrEmpty( p.PropertyName ) ) )
            {
                function.AddStatement( new VBStatementConst( item.PropertyName + " = " + item.FormulaDetailLinkupValue ) );
            }
            return function;
        }

        protected void GenSetInputParameterFunc()
        {
            var function = AddFunction( "SetInputParameter", true );
            // AllVariables holds the very objects of InternalVariables, so Except leaves the input
            // variables; each gets a statement like Width = GetInputValue with the quoted name
            // "Width".
            foreach( var item in AllVariables.Except( InternalVariables ) )
            {
                function.AddStatement( new VBStatementConst( item.Name + " = GetInputValue(" + VBStatementConst.Quote( item.Name ) + ")" ) );
            }
        }

        protected VBFunction CompileXYTable( List<XYTableEntity> tables )
        {
            var function = AddFunction( "ComputeXYTable", false );
            foreach( var item in tables )
            {
                // The table name goes through Quote while the X and Y parameters are inserted as
                // expressions, so property Weight over table T with X L and Y D gives Weight =
                // LookupXYTable(quoted T, L, D).
                function.AddStatement( new VBStatementConst( item.PropertyName + " = LookupXYTable(" + VBStatementConst.Quote( item.TableName ) + ", "
                                                             + item.XParameter + ", " + item.YParameter + ")" ) );
            }
            return function;
        }

        /// <summary>
        /// Calls the given functions in the given order.
        /// </summary>
        protected void GenComputInternalPara( VBFunction[] functions )
        {
            // The array order is the call order, so a function that uses another's results must
            // come after it in the array.
            var function = AddFunction( "ComputInternalPara", true );
            foreach( var item in functions )
            {
                function.AddStatement( new VBStatementConst( item.Name + "()" ) );
            }
        }

        protected void CompileLimitation( List<LimitationEntity> limitations )
        {
            var function = AddFunction( "CheckLimitation", true );
            foreach( var item in limitations )
            {
                // The condition is what must hold; it is wrapped in parentheses so Not covers all
                // of it, e.g. "A > 0 And B > 0", and AddLimitation receives the quoted message
                // when it fails.
                function.AddStatement( new VBStatementConst( "If Not (" + item.Condition + ") Then AddLimitation(" + VBStatementConst.Quote( item.Message ) + ")" ) );
            }
        }

        /// <summary>
        /// Every parameter goes to the parameter list; those in the DB property list also go to the DB list.
        /// </summary>
        protected void SaveAllParaList( VBFunction function )
        {
            foreach( var item in AllVariables )
            {
                function.AddStatement( new VBStatementConst( "AllParaList(" + VBStatementConst.Quote( item.Name ) + ") = " + item.Name ) );
            }
            // List.Contains matches names exactly and case-sensitively, so a differently cased DB
            // property name adds no DbParaList entry.
            foreach( var item in AllVariables.Where( p => DbPropertyList != null && DbPropertyList.Contains( p.Name ) ) )
            {
                function.AddStatement( new VBStatementConst( "DbParaList(" + VBStatementConst.Quote( item.Name ) + ") = " + item.Name ) );
            }
        }

        /// <summary>
        /// The extension ranges (IsFix 0) associated with the named range.
        /// </summary>
        protected List<RangeConfigInfo> GetAssociateConfigableRange( string rangeName )
        {
            // AssociateRange must equal the name exactly; configs with any IsFix other than 0 are
            // left out.
            return RangeConfigList.Where( p => p.RangeFullInfo.AssociateRange == rangeName && p.RangeFullInfo.IsFix == 0 ).ToList();
        }

        protected void CompileFormulaAssociate( List<ConfigableEntity> entities, RangeConfigInfo config, VBFunction function )
        {
            foreach( var item in entities )
            {
                // Every entity's cells are assigned under the same FormulaAssociate key, the
                // config's range name.
                function.AddIndexedAssignments( "FormulaAssociate(" + VBStatementConst.Quote( config.RangeFullInfo.Name ) + ")", item.Data );
            }
        }

        /// <summary>
        /// The output parameter list of the file type's sheet; ODSH reads the ODS sheet.
        /// </summary>
        protected void GenOutputProertyListFunction()
        {
            // Any other file type reads the range named by its enum text, e.g. ODSM reads "ODSM".
            var reader = new ODSOutputParaListReader { ReadRangeName = FileType == FileTypeFlag.ODSH ? "ODS" : FileType.ToString() };
            // Blank names are dropped and each remaining name is quoted, so the list is filled
            // with String literals.
            GenListFunction( "GetOutputPropertyList", true, "String", reader.GetDataList().Where( p => !string.IsNullOrWhiteSpace( p ) ).Select( VBStatementConst.Quote ) );
        }

        /// <summary>
        /// Per CAD title, a function of its own data and one of each kind of CAD data of its type.
        /// </summary>
        protected void GenCADInfo( IDictionary<CADTitleInfo, IDictionary<string, CADCommandInfo>> cadInfos )
        {
            foreach( var item in cadInfos )
            {
                // Names carry the CAD type as suffix: title type Part with a Feature entry gives
                // GetCADTitleInfo_Part and GetFeature_Part, both non-override.
                GenRowListFunction( "GetCADTitleInfo_" + item.Key.CadType, false, new[] { item.Key.Data } );
                // A kind with a null command info gets no Get function for that CAD type.
                foreach( var command in item.Value.Where( p => p.Value != null ) )
                {
                    GenRowListFunction( "Get" + command.Key + "_" + item.Key.CadType, false, command.Value.Rows );
                }
            }
        }

        protected void GenCADTitleInfo( CADTitleInfo titleInfo )
        {
            if( titleInfo != null )
            {
                // A null title generates no GetCADTitleInfo function at all.
                GenRowListFunction( "GetCADTitleInfo", true, new[] { titleInfo.Data } );
            }
        }

        protected void GenOutputCADProertyFunction( string functionName, CADCommandInfo commandInfo )
        {
            if( commandInfo != null )
            {
                GenRowListFunction( functionName, true, commandInfo.Rows );
            }
        }

        protected RangeConfigInfo GetRangeConfigByFindName( string findName )
        {
            // The first config with that find name wins when several share it; null when none
            // matches.
            return RangeConfigList.FirstOrDefault( p => p.RangeFullInfo.FindName == findName );
        }

        protected void GenDrawingNumber( List<string> drawingNumbers, VBFunction function )
        {
            foreach( var item in drawingNumbers.Where( p => !string.IsNullOrEmpty( p ) ) )
            {
                // A new VBBomItem is built only to read its Name, so each statement targets the
                // name a fresh VBBomItem carries; empty drawing numbers are skipped.
                function.AddStatement( new VBStatementConst( new VBBomItem().Name + ".DrawingNumbers.Add(" + VBStatementConst.Quote( item ) + ")" ) );
            }
        }

        protected void CompileBomAssociateRange( Dictionary<string, ConfigableEntity> ranges, VBFunction function )
        {
            foreach( var item in ranges )
            {
                // Each associate range's cells go under AssociateRange keyed by the dictionary
                // key, the range name.
                function.AddIndexedAssignments( new VBBomItem().Name + ".AssociateRange(" + VBStatementConst.Quote( item.Key ) + ")", item.Value.Data );
            }
        }

        protected void CompileDrawingInfo( DrawingInfoBase drawingInfo, string rangeName, VBFunction function )
        {
            // The comment names the range and sheet row so the generated lines can be traced back
            // to the workbook.
            function.AddStatement( new VBStatementConst( "' " + rangeName + " row " + drawingInfo.RowIndex ) );
            function.AddIndexedAssignments( new VBBomItem().Name + ".DrawingInfo", drawingInfo.Data );
        }

        private VBFunction AddFunction( string name, bool isOverride, string returnType = null )
        {
            // isOverride sets both IsPublic and IsOverride; a null returnType makes a Sub, any
            // other a Function of that type.
            var function = new VBFunction( name ) { IsPublic = isOverride, IsOverride = isOverride, IsSub = returnType == null, ReturnType = returnType };
            ClassObject.AddFucntion( function );
            return function;
        }

        private void GenListFunction( string name, bool isOverride, string itemType, IEnumerable<string> items )
        {
            // For itemType String the function returns List(Of String), built in a local named
            // list and returned at the end.
            var function = AddFunction( name, isOverride, "List(Of " + itemType + ")" );
            function.AddStatement( new VBStatementConst( "Dim list As New List(Of " + itemType + ")" ) );
            foreach( var item in items )
            {
                function.AddStatement( new VBStatementConst( "list.Add(" + item + ")" ) );
            }
            function.AddStatement( new VBStatementConst( "Return list" ) );
        }

        /// <summary>
        /// A list of the filled cells of each row that has any.
        /// </summary>
        private void GenRowListFunction( string name, bool isOverride, IEnumerable<Dictionary<string, string>> rows )
        {
            // Empty cells are dropped per row and a row left with none is dropped: a row with A
            // "1" and B empty gives one dictionary holding only A, while a row with only B empty
            // gives nothing.
            var items = rows.Select( row => row.Where( p => !string.IsNullOrEmpty( p.Value ) )
                                               .Select( p => "{" + VBStatementConst.Quote( p.Key ) + ", " + VBStatementConst.Quote( p.Value ) + "}" ).ToList() )
                            .Where( cells => cells.Count > 0 )
                            .Select( cells => "New Dictionary(Of String, String) From {" + string.Join( ", ", cells ) + "}" );
            GenListFunction( name, isOverride, "Dictionary(Of String, String)", items );
        }
    }
}
