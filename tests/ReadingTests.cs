/*
 * These xUnit tests open the sample workbook and range config with Sample.Load, then use ODSEntity
 * and ODSOutputParaListReader to read it and check what they return. Each test reloads the sample
 * and builds a new entity, so no test relies on reads made by another. The tests cover which slot
 * ReadCompileData fills for each file type, and a JSON round trip through a temporary file. They
 * also check the parameter and formula ranges, the tables with their parts, drawings and
 * extensions, the CAD infos and the colour-style entries.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Jalnovik.EDS.ExcelAddIn.Business.ODS;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Xunit;

namespace ODS.Tests
{
    public class ReadingTests
    {
        [Fact]
        public void ReadCompileData_FillsOnlyTheSlotOfItsFileType()
        {
            Sample.Load();
            // A new entity starts with all three slots null, so the Null checks below show that
            // only the requested file type was filled.
            var ent = new ODSEntity();
            var odsm = ent.ReadCompileData( FileTypeFlag.ODSM );
            Assert.Same( odsm, ent.ODSM );
            Assert.Null( ent.ODS );
            Assert.Null( ent.ODSD );
            // ODSH fills the ODS slot rather than a slot of its own, and the next line shows it
            // leaves the earlier ODSM result in place.
            Assert.Same( ent.ReadCompileData( FileTypeFlag.ODSH ), ent.ODS );
            Assert.Same( odsm, ent.ODSM );
            Assert.Equal( "Demo", odsm.Title.Data["Name"] );
            // The expected value keeps its surrounding spaces, so this fails if the cell text is
            // trimmed on reading.
            Assert.Equal( " y ", odsm.TitleId.Expand );
        }

        [Fact]
        public void ReaderTest_FillsAllThree()
        {
            Sample.Load();
            var ent = new ODSEntity();
            ent.ReaderTest();
            // The sample gives each of the three file types six tables.
            Assert.All( new[] { ent.ODS, ent.ODSM, ent.ODSD }, p => Assert.Equal( 6, p.TableEntitys.Count ) );
        }

        [Fact]
        public void SerializeThenDeserialize_GivesBackTheData()
        {
            Sample.Load();
            var ent = new ODSEntity();
            var read = ent.ReadCompileData( FileTypeFlag.ODS );
            var file = Path.GetTempFileName();
            ent.Serialize( file, read );
            var loaded = ent.Deserialize( file );
            // The file is deleted before the asserts, so a failing assertion leaves no temporary
            // file behind.
            File.Delete( file );
            Assert.Equal( "P1", loaded.TableEntitys[0].PartInfoList[0].Data["ID"] );
            // Serializing both objects compares the whole structure by value, since the loaded
            // object is a different instance.
            Assert.Equal( JsonSerializer.Serialize( read ), JsonSerializer.Serialize( loaded ) );
        }

        [Fact]
        public void OutputParaList_ReadsFirstColumnBelowTitle_AndNothingForAMissingRange()
        {
            Sample.Load();
            Assert.Equal( new[] { "Area", "Weight" }, new ODSOutputParaListReader().GetDataList() );
            // A range that cannot be found gives an empty list rather than an exception.
            Assert.Empty( new ODSOutputParaListReader( null, null, "ODSM" ).GetDataList() );
        }

        [Fact]
        public void PropRanges_AppendToInputsInternalsAndFormulas()
        {
            Sample.Load();
            var data = new ODSEntity().ReadCompileData( FileTypeFlag.ODS );
            // Color comes after the other inputs because the PropRanges entries are appended to
            // the list.
            Assert.Equal( new[] { "Length", "Width", "Material", "Color" }, data.InputParameters.Select( p => p.PropertyName ) );
            Assert.Equal( "Price", data.InternalParameters.Last().PropertyName );
            // The two PropFormula ranges are listed lower range first, and come out in sheet order.
            Assert.Equal( new[] { "Area", "Weight", "Style", "Price", "PartPropAssignDic(7)" }, data.Formulas.Select( p => p.PropertyName ) );
            Assert.Equal( new[] { false, false, true, true, true }, data.Formulas.Select( p => p.IsPropFormula ) );
            Assert.Equal( "Price", data.Formulas.Last().FormulaDetailLinkupValue );
            // The last formula takes its ID, 7, from its row; the same number appears in its
            // property name.
            Assert.Equal( "7", data.Formulas.Last().Data["ID"] );
        }

        [Fact]
        public void Tables_ReadPartsDrawingsAndExtensionsInsideTheirRows()
        {
            Sample.Load();
            var tables = new ODSEntity().ReadCompileData( FileTypeFlag.ODS ).TableEntitys;
            var t1 = tables[0];
            Assert.Equal( new[] { ">100", "<=100" }, t1.Condition.Select( p => p.Conditions.Single( c => c.Key == "Length" ).Value ) );
            Assert.Equal( "_01", t1.Condition[0].Results.Single( p => p.Key == "PN" ).Value );
            var p1 = t1.PartInfoList.Single();
            Assert.Equal( new[] { "D-01", "D-02" }, p1.PartDrawingList.Select( p => p.Data["DrawingNo"] ) );
            Assert.Equal( "Red", p1.DataConfigableRang["ODS_PARTEXT"].Data["Color"] );
            Assert.Equal( "1:2", p1.PartDrawingList[1].DataConfigableRang["ODS_DRAWINGEXT"].Data["Scale"] );
            // Attached to PartInfo, the extension has an entry on P6's row though its first cell is empty.
            Assert.Equal( "Matte", tables[4].PartInfoList.Single().DataConfigableRang["ODS_PARTEXT"].Data["Finish"] );
            Assert.Equal( "QT", tables[1].TableType );
            // A table without parts leaves PartInfoList null, not empty.
            Assert.Null( tables[2].PartInfoList );
            var subs = tables[3].SubEntityList;
            Assert.Equal( new[] { "S1", "S2" }, subs.Select( p => p.Data["SubID"] ) );
            // Each sub entity repeats its parent table's ID, T4.
            Assert.All( subs, p => Assert.Equal( "T4", p.Data["ID"] ) );
            Assert.Equal( "Sub table", subs[1].Data["Remark"] );
            Assert.Equal( "P5", subs[1].PartInfoList.Single().Data["ID"] );
            // Parts of T4 sit on its sub entities, so the table itself has none.
            Assert.Null( tables[3].PartInfoList );
        }

        [Fact]
        public void CadRanges_GiveOneCommandInfoPerCadType()
        {
            Sample.Load();
            var data = new ODSEntity().ReadCompileData( FileTypeFlag.ODS );
            // There is one command info per CAD type, in sheet order: PART, then ASM.
            Assert.Equal( new[] { "PART", "ASM" }, data.CADPropertyInfos.Select( p => p.CadType ) );
            Assert.Equal( new[] { "Material", "Finish" }, data.CADPropertyInfos[0].Rows.Select( p => p["Name"] ) );
            Assert.Equal( new[] { "PART", "ASM" }, data.CADTitleInfos.Select( p => p.CadType ) );
        }

        [Fact]
        public void ColorStyleReader_StartsAfterTheTitleRowAndColumn()
        {
            Sample.Load();
            var data = new ODSEntity().ReadCompileData( FileTypeFlag.ODS );
            // The range is found by its find name, its entities come from the cache, and Single
            // requires exactly one entry.
            var style = data.GetEntityListFromCache<ConfigableEntity>( data.GetRangeConfigByFindName( "ColorStyle" ) ).Single();
            Assert.Equal( new[] { "ColorStyle", "Note" }, style.Data.Keys );
            Assert.Equal( 53, style.RowIndex );
        }
    }
}
