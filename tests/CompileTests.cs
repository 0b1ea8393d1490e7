/*
 * Compiles a loaded sample design into VB source and checks the generated text. Each test loads
 * the sample, compiles for a file type, and asserts on the text Sample.Function returns for named
 * functions, so the expected strings depend on function bodies being indented twelve spaces by
 * VBClass and VBFunction.
 */
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.ODS;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Velririx.EDS.EPD.File.Data;
using Xunit;

namespace ODS.Tests
{
    public class CompileTests
    {
        /// <summary>
        /// Reloads the sample first, so every compile starts from the same file data; the file type
        /// defaults to ODS.
        /// </summary>
        private static string CompileSample( FileTypeFlag fileType = FileTypeFlag.ODS )
        {
            Sample.Load();
            return new ODSDbDataSaver().CompileManager.Compile( fileType );
        }

        [Fact]
        public void Compile_ThroughTheEditor_GivesTheRunItemClass()
        {
            Sample.Load();
            var manager = new ODSDbDataSaver().CompileManager;
            // The IsBlock override asserted below is expected only because IsBlock is set here.
            manager.IsBlock = true;
            var code = manager.Compile( FileTypeFlag.ODS );
            Assert.Contains( "Imports Jalnovik.EDS.ExcelAddIn.Business.RunItemBase\n", code );
            Assert.Contains( "Namespace ODS\n    Public Class CA1001\n        Inherits ODSRunItem\n", code );
            Assert.Contains( "Public Overrides ReadOnly Property IsBlock As Boolean", code );
            Assert.Contains( "Public Overrides Sub SelectSubPart()", code );
            Assert.Equal( 1, manager.Expand );
        }

        [Fact]
        public void Parameters_FormulasAndLimitations_AreCompiledInTheirFunctions()
        {
            var code = CompileSample();
            Assert.Contains( "Public Price As Object", code );
            Assert.Contains( "Color = GetInputValue(\"Color\")", Sample.Function( code, "SetInputParameter" ) );
            Assert.DoesNotContain( "Area = GetInputValue", code );
            // The formula result must be the last but one statement, followed by its assignment to
            // PartPropAssignDic index 7.
            Assert.EndsWith( "Price = Weight * 10\n            PartPropAssignDic(7) = Price\n", Sample.Function( code, "ComputeFormula" ) );
            Assert.Contains( "Factor = LookupXYTable(\"XY1\", Length, Width)", Sample.Function( code, "ComputeXYTable" ) );
            // The XY table lookup must be called before the formula step, and both calls must
            // close ComputInternalPara.
            Assert.EndsWith( "ComputeXYTable()\n            ComputeFormula()\n", Sample.Function( code, "ComputInternalPara" ) );
            Assert.Contains( "If Not (Length > 0) Then AddLimitation(\"Length must be positive\")", code );
        }

        [Fact]
        public void SelectSubPart_SavesParametersBeforeColorStyleForInternalsOnly()
        {
            var code = Sample.Function( CompileSample(), "SelectSubPart" );
            var save = code.IndexOf( "DbParaList(\"Weight\") = Weight" );
            var area = code.IndexOf( "Bom.ColorStyleAndOutputParamList(\"Area\") = Area" );
            // IndexOf gives -1 when absent, so requiring save > 0 and area > save checks both
            // presence and that parameters are saved before the colour style entries.
            Assert.True( save > 0 && area > save );
            Assert.Contains( "Bom.ColorStyleAndOutputParamList(\"Weight\") = Weight", code );
            Assert.DoesNotContain( "ColorStyleAndOutputParamList(\"Length\")", code );
            Assert.True( code.IndexOf( "FormulaAssociate(\"ODS_COLORSTYLE\")" ) > area );
        }

        [Fact]
        public void Tables_CompileBranchesPartInfoAndDrawings()
        {
            var code = CompileSample();
            var select = Sample.Function( code, "SelectSubPart" );
            // The first branch opens with If, runs its PN assignment, then calls its part info
            // function before a later ElseIf, as GenPNAssginment lays out branches.
            Assert.Contains( "If Length >100 Then\n                PNDic(\"P1\") = \"_01\"\n                SetPartInfo81()\n            ElseIf", select );
            Assert.Contains( "If Length >1000 Then\n                DeleteId(\"P1\")\n            End If", select );
            Assert.DoesNotContain( "SetPartInfo84", code );
            Assert.DoesNotContain( "row 89", code );
            Assert.DoesNotContain( "SetPartInfo85()\n            ElseIf", select );
            var t1 = Sample.Function( code, "SetPartInfo81" );
            // Each ParaTo pair becomes a TempParams entry whose value is written as an expression,
            // not quoted.
            Assert.Contains( "bomItem.TempParams(\"A\") = B\n", t1 );
            Assert.Contains( "bomItem.TempParams(\"C\") = Length+1\n", t1 );
            Assert.Contains( "bomItem.DrawingNumbers.Add(\"AB01\")\n            bomItem.DrawingNumbers.Add(\"AB02\")", t1 );
            // Drawing conditions chain into ElseIf branches, with an Else reporting
            // DRAWING_NOT_MATCH when none holds.
            Assert.Contains( "ElseIf Length <= 100 Then\n                SetDrawingPartInfo82()\n            Else\n                SetComputeResult(EnumBomTableComputeResult.DRAWING_NOT_MATCH)", t1 );
            Assert.Contains( "bomItem.DrawingInfo(\"DrawingNo\") = \"D-02\"", Sample.Function( code, "SetDrawingPartInfo82" ) );
            Assert.Contains( "bomItem.DrawingNumbers.Add(\"QT_\")", Sample.Function( code, "SetPartInfo83" ) );
            // A table without conditions still gets its part info function, filled with drawing
            // numbers and drawing info.
            var noCondition = Sample.Function( code, "SetPartInfo87" );
            Assert.Contains( "bomItem.DrawingNumbers.Add(\"NC_\")", noCondition );
            Assert.Contains( "bomItem.DrawingInfo(\"DrawingNo\") = \"D-NC\"", noCondition );
            Assert.DoesNotContain( "D-NC2", code );
        }

        [Fact]
        public void OutputPropertyList_ComesFromTheSheetOfTheFileType()
        {
            // The ODSH list adds Area then Weight in that order, while the ODSM list adds nothing.
            Assert.Contains( "list.Add(\"Area\")\n            list.Add(\"Weight\")", Sample.Function( CompileSample( FileTypeFlag.ODSH ), "GetOutputPropertyList" ) );
            Assert.DoesNotContain( "list.Add", Sample.Function( CompileSample( FileTypeFlag.ODSM ), "GetOutputPropertyList" ) );
        }

        [Fact]
        public void Cad_TwoTitlesGivePerTypeData_OneTitleTheFixedFunctions()
        {
            var code = CompileSample();
            // With two CAD titles, per-type functions carry a suffix for each CAD type, and no
            // unsuffixed property function is generated.
            Assert.Contains( "{\"Name\", \"Finish\"}", Sample.Function( code, "GetCADPropertyDataList_PART" ) );
            Assert.Contains( "{\"Child\", \"Bolt\"}", Sample.Function( code, "GetCADChildStatusDataList_ASM" ) );
            Assert.DoesNotContain( "GetCADChildStatusDataList_PART", code );
            Assert.DoesNotContain( "GetCADPropertyDataList()", code );

            var data = new ODSEntity().ReadCompileData( FileTypeFlag.ODS );
            // Keeping only the first CAD title switches the builder to the fixed, unsuffixed
            // functions.
            data.CADTitleInfos = data.CADTitleInfos.Take( 1 ).ToList();
            // The builder is driven directly with the re-read data, without going through the
            // compile manager.
            var builder = new ODSCodeBuilder { CANo = "CA1", RangeConfigList = FileData.Instance.RangeConfigInfoCollections.Values.ToList(), ExcelData = data };
            code = builder.Compile();
            Assert.Contains( "{\"Template\", \"part.prt\"}", Sample.Function( code, "GetCADTitleInfo" ) );
            Assert.Contains( "{\"Name\", \"Material\"}", Sample.Function( code, "GetCADPropertyDataList" ) );
            // With one title, the dimensions, child status and feature functions are each declared
            // as a public overriding Function.
            Assert.Contains( "Public Overrides Function GetCADDimensionsList()", code );
            Assert.Contains( "Public Overrides Function GetCADChildStatusDataList()", code );
            Assert.Contains( "Public Overrides Function GetCADFeatureDataList()", code );
        }
    }
}
