/*
 * Turns the ODS sheet data in ExcelData into source text for a generated class in namespace "ODS"
 * with base class "ODSRunItem". Compile first creates the class model and its override sub
 * SelectSubPart. It then compiles, in a fixed order, formulas, input parameters, XY tables,
 * internal parameters, limitations, formula-linked configurable ranges, table entities, output
 * properties and CAD information. FunSelectSubPart is shared state: parameter saving, color-style
 * statements, formula associations and table compilation all append to it. Each table entity also
 * yields a part-info function, which receives the parameter assignments, drawing numbers,
 * part-number code and drawing data. The text comes from ClassObject.GenCode at the end.
 */
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Commons;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using System.Text.RegularExpressions;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    /// <summary>
    ///     ODSCodeBuilder
    /// </summary>
    public class ODSCodeBuilder : CompilerBase
    {
        public ODSCodeBuilder()
        {
        }

        /// <summary>
        /// Parsed sheet data that every compile step reads; Compile dereferences it directly, so it
        /// has to be set before Compile runs.
        /// </summary>
        public ODSSingleEntity ExcelData { get; set; }

        /// <summary>
        /// The generated SelectSubPart sub, created in CreateOverridesFunction and then used as the
        /// statement target by parameter saving, color-style output, formula associations and the
        /// table compiler.
        /// </summary>
        private VBFunction FunSelectSubPart { get; set; }

        /// <summary>
        ///     编译ODS_X项目
        /// </summary>
        /// <returns></returns>
        public override string Compile()
        {
            // CreateClass replaces ClassObject, and CreateOverridesFunction registers
            // SelectSubPart on whatever ClassObject holds, so this order keeps the sub on the
            // class that GenCode finally emits.
            CreateClass();
            CreateOverridesFunction();
            Initialize( ExcelData );

            // The formula function is kept so that it can be passed, after the XY-table function,
            // to GenComputInternalPara below.
            var formulaFun = CompileFormula( ExcelData.Formulas );
            GenSetInputParameterFunc();

            var xyTableFun = CompileXYTable( ExcelData.XyTableEntities );

            GenComputInternalPara( new[] { xyTableFun, formulaFun } );
            CompileLimitation( ExcelData.Limitation );

            // Parameter saving is appended to SelectSubPart before the configurable-range
            // statements, so in the generated sub those statements come after it.
            SaveAllParaList( FunSelectSubPart );

            // For each range linked to "Formula", its cached configurable rows are compiled twice
            // into SelectSubPart, first for color styles and then for formula associations; a null
            // result skips both.
            var allConfigableRange = GetAssociateConfigableRange( "Formula" );

            if( allConfigableRange != null )
            {
                foreach( var item in allConfigableRange )
                {
                    var designEntities = ExcelData.GetEntityListFromCache<ConfigableEntity>( item );

                    CompileColorStyleAndOutputParamList( designEntities );

                    CompileFormulaAssociate( designEntities, item, FunSelectSubPart );
                }
            }

            CompileTableEntities( ExcelData.TableEntitys );

            GenOutputProertyListFunction();


            // Only two or more CAD title entries take this path; each title maps to a dictionary
            // of four CAD data kinds.
            if( ExcelData.CADTitleInfos != null && ExcelData.CADTitleInfos.Count > 1 )
            {
                IDictionary<CADTitleInfo, IDictionary<string, CADCommandInfo>> dic = new Dictionary<CADTitleInfo, IDictionary<string, CADCommandInfo>>();

                foreach( var cadTitleInfo in ExcelData.CADTitleInfos )
                {
                    Dictionary<string, CADCommandInfo> dicCommandInfo = new Dictionary<string, CADCommandInfo>();

                    // Each kind takes the first info whose CadType equals the title's, or null if
                    // none matches; for example, titles of types A and B each collect only their
                    // own property, dimension, child-status and feature entries.
                    dicCommandInfo["CADPropertyDataList"] = ExcelData.CADPropertyInfos.FirstOrDefault( o => o.CadType == cadTitleInfo.CadType );
                    dicCommandInfo["CADDimensionsList"] = ExcelData.CADDimensionsInfos.FirstOrDefault( o => o.CadType == cadTitleInfo.CadType );
                    dicCommandInfo["CADChildStatusDataList"] = ExcelData.CADChildStatusInfos.FirstOrDefault( o => o.CadType == cadTitleInfo.CadType );
                    dicCommandInfo["CADFeatureDataList"] = ExcelData.CADFeatureInfos.FirstOrDefault( o => o.CadType == cadTitleInfo.CadType );

                    dic[cadTitleInfo] = dicCommandInfo;
                }

                GenCADInfo( dic );
            }
            else
            {
                // A single title entry, or none, uses the fixed function names below, one per CAD
                // data kind.
                GenCADTitleInfo( ExcelData.CADTitleInfo );
                GenOutputCADProertyFunction( "GetCADPropertyDataList", ExcelData.CADPropertyInfo );
                GenOutputCADProertyFunction( "GetCADDimensionsList", ExcelData.CADDimensionsInfo );
                GenOutputCADProertyFunction( "GetCADChildStatusDataList", ExcelData.CADChildStatusInfo );
                GenOutputCADProertyFunction( "GetCADFeatureDataList", ExcelData.CADFeatureInfo );
            }

            return ClassObject.GenCode();
        }

        /// <summary>
        /// Only the single row holding a "ColorStyle" key is used; SingleOrDefault throws if
        /// several rows hold it, and a null list or no such row does nothing. Each value is a
        /// comma-separated list of names, and a name that RegexMethod matches is replaced by its
        /// first group. A statement is added to SelectSubPart for each name that is an internal
        /// parameter, using the variable of that name from InternalVariables. For example, the
        /// value "A,B" yields the two names A and B.
        /// </summary>
        private void CompileColorStyleAndOutputParamList( List<ConfigableEntity> listData )
        {
            var colorStyleData = listData?.Where( p => p.Data.Keys.Contains( "ColorStyle" ) )
                                          .SingleOrDefault();
            if( colorStyleData != null )
            {
                foreach( var item in colorStyleData.Data )
                {
                    if( item.Value != null )
                    {
                        var vars = item.Value.Split( ',' );
                        foreach( var v in vars )
                        {
                            var varName = v;
                            var m = OutputParamListGenerator.RegexMethod.Match( varName );
                            if( m.Success )
                            {
                                varName = m.Groups[1].Value;
                            }
                            if( InternalParameters.Any( p => p.PropertyName == varName ) )
                            {
                                var varObj = InternalVariables.FirstOrDefault( p => p.Name == varName );
                                FunSelectSubPart.Body.Statements.Add( BomAssignmentHelper.GenColorStyleAndOutputParamList( new VBBom(), varObj ) );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh class model with its imports, namespace "ODS", public visibility, base
        /// class "ODSRunItem" and the builder's IsBlock flag; anything added to an earlier
        /// ClassObject is discarded.
        /// </summary>
        private void CreateClass()
        {
            ClassObject = new VBClass();
            ClassObject.AddUsing( "System" );
            ClassObject.AddUsing( "System.Collections" );
            ClassObject.AddUsing( "System.Collections.Generic" );
            ClassObject.AddUsing( "Jalnovik.EDS.ExcelAddIn.FunctionLibrary" );
            ClassObject.AddUsing( "Jalnovik.EDS.ExcelAddIn.Business.RunItemBase" );
            ClassObject.AddUsing( "Jalnovik.EDS.ExcelAddIn.Core.Data" );
            ClassObject.AddUsing( "Microsoft.VisualBasic.Information" );
            ClassObject.Namespace = "ODS";
            ClassObject.IsPublic = true;
            ClassObject.IsBlock = IsBlock;
            ClassObject.BaseClass = "ODSRunItem";
        }

        /// <summary>
        /// SelectSubPart is generated as a public overriding Sub and registered on the current
        /// class model.
        /// </summary>
        private void CreateOverridesFunction()
        {
            FunSelectSubPart = new VBFunction( "SelectSubPart" );
            FunSelectSubPart.IsPublic = true;
            FunSelectSubPart.IsOverride = true;
            FunSelectSubPart.IsSub = true;
            ClassObject.AddFucntion( FunSelectSubPart );
        }

        /// <summary>
        /// A table entity with a non-empty SubEntityList compiles only its sub-entities, never the
        /// parent row; any other entity compiles itself.
        /// </summary>
        private void CompileTableEntities( List<TableEntityBase> listEnt )
        {
            foreach( var bomTableEnt in listEnt )
            {
                if( bomTableEnt.SubEntityList != null && bomTableEnt.SubEntityList.Count > 0 )
                {
                    foreach( var item in bomTableEnt.SubEntityList )
                    {
                        CompileTableEntity( item );
                    }
                }
                else
                {
                    CompileTableEntity( bomTableEnt );
                }
            }
        }

        /// <summary>
        /// Compiles one table row into SelectSubPart, receiving a part-info function in the result;
        /// when the result allows continuing, that function gets the parameter assignments, part
        /// info, drawing numbers, part-number code, associated ranges and drawing data.
        /// </summary>
        private void CompileTableEntity( TableEntityBase tableEnt )
        {
            // A Remark starting with "//" marks the row as commented out, whether it is set on the
            // property or in the Data entry "Remark", and such a row produces no code.
            if( !string.IsNullOrEmpty( tableEnt.Remark ) && tableEnt.Remark.StartsWith( "//" ) )
            {
                return;
            }
            if( tableEnt.Data.ContainsKey( nameof( tableEnt.Remark ) ) && !string.IsNullOrEmpty( tableEnt.Data[nameof( tableEnt.Remark )] )
                                                                     && tableEnt.Data[nameof( tableEnt.Remark )].StartsWith( "//" ) )
            {
                return;
            }

            // The table compiler resolves names against AllVariables, writes into SelectSubPart
            // and uses the name of the range configured as "Table".
            var compileTable =
                new CompileForTableEntitySeem<TableEntityBase>( GetRangeConfigByFindName( "Table" ).RangeFullInfo.Name ) { ClassObject = ClassObject, VariableList = AllVariables, OwnerFunct = FunSelectSubPart };
            TableEntityReturnValueParser<PartInfoBase> resultValueParser = null;
            if( GetRangeConfigByFindName( "PartInfo" ) != null )
            {
                resultValueParser = new TableEntityReturnValueParser<PartInfoBase>( GetRangeConfigByFindName( "PartInfo" ).RangeFullInfo.Name );
            }
            PartInfoBase assistantPartInfo = null;
            // The table type decides the delete-id mode; outside that mode the first PartInfoList
            // entry becomes the assistant info that the rest of this method reads.
            resultValueParser.IsDeleteId = SystemKey.IsDeleteId( tableEnt.TableType );
            if( !resultValueParser.IsDeleteId )
            {
                assistantPartInfo = tableEnt.PartInfoList[0];
                resultValueParser.AssistantInfo = assistantPartInfo;
            }

            compileTable.ResultValueParser = resultValueParser;
            var ret = compileTable.Compile( tableEnt );
            // The result's Id is the assistant info's "ID" data value, or null when that key is
            // absent.
            ret.Id = resultValueParser.AssistantInfo.Data.ContainsKey( "ID" ) ? resultValueParser.AssistantInfo.Data["ID"] : null;

            ret.GenPNAssginment();


            if( ret.IsContinueCompile )
            {
                var bomItem = new VBBomItem();

                var partInfoFunction = ret.PartInfoFunction;

                CompileForLeftMostEntityOfPartInfo<PartInfoBase> partInfoCompiler = null;
                if( GetRangeConfigByFindName( "PartInfo" ) != null )
                {
                    partInfoCompiler = new CompileForLeftMostEntityOfPartInfo<PartInfoBase>( GetRangeConfigByFindName( "PartInfo" ).RangeFullInfo.Name );
                }

                // Each parsed ParaTo pair becomes a statement assigning the value to bomItem's
                // TempParams entry keyed by the pair key; a value "V:Len" emits Len, while "10"
                // emits 10 unchanged.
                if( !string.IsNullOrEmpty( resultValueParser.AssistantInfo.ParaTo ) )
                {
                    var paraTos = SerializationHelper.ParseParaTo( resultValueParser.AssistantInfo.ParaTo, ",", ">" );
                    foreach( var paraTo in paraTos )
                    {
                        partInfoFunction.AddStatement( new VBStatementConst( bomItem.Name + ".TempParams(\"" + paraTo.Key + "\") = " + ( paraTo.Value.StartsWith( "V:" ) ? paraTo.Value.Substring( 2 ) : paraTo.Value ) ) );
                    }
                }

                // The part-info compiler writes into the part-info function with a new BOM item
                // and the table-type map from the table result.
                partInfoCompiler.BomVariable = new VBBomItem();
                partInfoCompiler.OwnerFunction = partInfoFunction;
                partInfoCompiler.TableTypeDictionary = ret.TableTypeDictionary;
                partInfoCompiler.Compile( resultValueParser.AssistantInfo );

                var dwgNumbers = new List<string>();
                // For conditional non-"QT" tables, each condition that has sub-conditions and a
                // "PN" result adds a drawing number: the part number without trailing underscores
                // plus the PN value without leading ones, so "ABC_" and "_01" give "ABC01". Pairs
                // where either value is empty add nothing; otherwise the part number alone is
                // used.
                if( tableEnt.Condition != null && tableEnt.TableType != "QT" )
                {
                    foreach( var item in tableEnt.Condition )
                    {
                        if( item.Conditions != null && item.Conditions.Count > 0 )
                        {
                            var pn = item.Results.FirstOrDefault( p => p.Key == "PN" );
                            if( pn != null )
                            {
                                if( !string.IsNullOrEmpty( resultValueParser.AssistantInfo.PartNumber ) && !string.IsNullOrEmpty( pn.Value ) )
                                {
                                    dwgNumbers.Add( resultValueParser.AssistantInfo.PartNumber.TrimEnd( '_' ) + pn.Value.TrimStart( '_' ) );
                                }
                            }
                        }
                    }
                }
                else
                {
                    dwgNumbers.Add( resultValueParser.AssistantInfo.PartNumber );
                }
                GenDrawingNumber( dwgNumbers, partInfoFunction );

                // The part-number computation snippet is appended after the drawing-number code in
                // the same function.
                bomItem.GenComputePartNumberCodeSnap( partInfoFunction, "", null );


                CompileBomAssociateRange( assistantPartInfo.DataConfigableRang, partInfoFunction );

                // The name stays empty when no "Drawing" range is configured, and the drawing
                // compilers then receive an empty name.
                var drawingInfoRangeName = string.Empty;
                if( GetRangeConfigByFindName( "Drawing" ) != null )
                {
                    drawingInfoRangeName = GetRangeConfigByFindName( "Drawing" ).RangeFullInfo.Name;
                }

                // A table without conditions compiles only its first drawing entry, directly into
                // the part-info function; otherwise the drawing compiler returns functions keyed
                // by condition, with names prefixed "SetDrawingPartInfo".
                if( ret.IsNoConditionTable )
                {
                    if( assistantPartInfo.PartDrawingList != null && assistantPartInfo.PartDrawingList.Count > 0 )
                    {
                        var drawingInfo = assistantPartInfo.PartDrawingList[0];
                        CompileDrawingInfo( drawingInfo, drawingInfoRangeName, partInfoFunction );
                        CompileBomAssociateRange( drawingInfo.DataConfigableRang, partInfoFunction );
                    }
                }
                else
                {
                    var drawingCompiler = new CompileForDrawingEntitySeem<DrawingInfoBase>( drawingInfoRangeName, EnumBomTableComputeResult.DRAWING_NOT_MATCH );
                    drawingCompiler.FunPrefix = "SetDrawingPartInfo";
                    var drawingFunctions = drawingCompiler.Compile( assistantPartInfo.PartDrawingList, ret.PartInfoFunction.Body );
                    foreach( var item in drawingFunctions )
                    {
                        ClassObject.AddFucntion( item.Value );
                        // Each keyed function is added to the class and filled from the first
                        // drawing whose IfElseKey value equals its key; when no drawing matches,
                        // it holds only what the drawing compiler generated.
                        var drawList = assistantPartInfo.PartDrawingList.Where( p => drawingCompiler.IfElseKey.FetchValue( p ) as string == item.Key ).ToList();
                        if( drawList.Count > 0 )
                        {
                            CompileDrawingInfo( drawList[0], drawingInfoRangeName, item.Value );
                            CompileBomAssociateRange( drawList[0].DataConfigableRang, item.Value );
                        }
                    }
                }
            }
        }
    }
}
