/*
 * Tests the SRL content pipeline end to end. The generic parser reads a plain text source. Wizard
 * types are mapped to parser types. TrcTextProcessor splits text into numbered paragraphs and
 * keeps those a metamodel rule selects, either through a RegExp rule or through serialized engine
 * patterns. The default artifact-type table is built, written to XML, read back and filtered.
 * TrcExcelProcessor's sheet and column helpers run against a workbook built with the Open XML SDK.
 * Each test writes into its own temporary folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Utilities;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using OSLC.Km.Parsers.UnstructuredInfo;
using Oslc.Km.Parsers;
using Oslc.Km.Parsers.Excel;
using OslcKmType = Cake.Engine.OslcKmType;
using Xunit;
using static Cake.Utilities.SRLConfiguration;

namespace Cake.RepositoryConnectionManager.Tests
{
    /// <summary>
    /// The SRL content selection's pipeline: a source parsed into SRL artifacts, their types, and the artifact-type
    /// configuration built for them or read from a file.
    /// </summary>
    public class SrlContentTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so every test gets a folder with a fresh
        /// GUID name, and tests cannot see each other's files.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "srl-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // The delete is recursive because tests leave several files behind, such as
            // metamodels, text sources and workbooks.
            Directory.Delete(folder, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void TextSourceGivesADocumentConfiguredAsAContainer()
        {
            string source = Write("model.txt", "pump\nvalve\n");

            // The wizard's Basic type is mapped to a parser type and then adapted before parsing.
            // The whole file comes back as one artifact.
            var artifacts = OslcKmGenericParser.Parse(OslcKmType.Basic.GetOslcKmTypeForParsers(null).AdaptOslcKmTypeForParsers(), source, null, string.Empty, "");
            // The default table gets one row per distinct artifact type. Single shows the text
            // source produces only one type.
            var row = ArtifactTypeConfigurationDataTable.GetDefaultArtifactTypeConfigurationDataTable(OslcKmGenericParser.GetAllArtifactTypes(artifacts)).Single();

            Assert.Equal(new[] { "pump", "valve" }, artifacts.Single().Terms.Select(t => t.Name));
            Assert.Equal("Document", row.ArtifactType);
            Assert.True(IsContainerArtifact(row.ArtifactType));
            // This default row, for a container type, has every flag on and IsTextual off.
            Assert.True(row.Indexable && row.AsArtifact && row.QualityUnit && !row.IsTextual);
        }

        [Fact]
        public void WizardTypesGoToTheirParsers()
        {
            // Each wizard type goes to a different parser type. For SysML, the EA subtype is what
            // selects XsltFile.
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.ExcelFileUsingTemplate, OslcKmType.Excel.GetOslcKmTypeForParsers(null));
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.XsltFile, OslcKmType.OslcKmType_SysML.GetOslcKmTypeForParsers(OslcKmSubType.OslcKmSubType_EA));
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.SrlFile, OslcKmType.Constant.GetOslcKmTypeForParsers(null));
            // Parse returns null for an SrlFile type and the path "x.srl", which this test never
            // writes.
            Assert.Null(OslcKmGenericParser.Parse(OslcKmType.SrlFile.GetOslcKmTypeForParsers(null), "x.srl", null, ""));
        }

        [Fact]
        public void TextParagraphsAreSelectedByTheMetamodelExpression()
        {
            // There are three paragraphs separated by blank lines, one of them using CRLF. They
            // are numbered 1 to 3 in text order.
            string text = Write("spec.txt", "The pump shall start.\n\nIntroduction\r\n\r\nThe valve #shall# close.\n");
            var metamodel = new UnstructuredModelData();
            var rule = (UnstructuredModelData.TypeParseRow)metamodel.TypeParse.NewRow();
            rule.Type = 1;
            rule.RegExp = "shall";
            // The "#" marks are removed from the paragraph's name, so "The valve #shall# close."
            // becomes "The valve shall close.".
            rule.CharacterToRemove = "#";
            metamodel.TypeParse.AddTypeParseRow(rule);
            string metamodelPath = Path.Combine(folder, "unstructured.xml");
            metamodel.WriteXml(metamodelPath);

            var units = new TrcTextProcessor().ParseUnstructuredFile(text, metamodelPath, null, false).Single().Value;

            // "Introduction" (paragraph 2) has no "shall" and is dropped. The kept paragraphs keep
            // their original numbers, 1 and 3.
            Assert.Equal(new[] { 1, 3 }, units.Keys);
            Assert.Equal("The valve shall close.", units[3].Item2.Name);
            // Every selected unit is typed as "Paragraph".
            Assert.Equal(new[] { "Paragraph" }, OslcKmGenericParser.GetAllArtifactTypes(units.Values.Select(u => u.Item2).ToList()));
            // Without a metamodel path, no rule filters, so all three paragraphs come back.
            Assert.Equal(3, new TrcTextProcessor().ParseUnstructuredFile(text, null, null, false).Single().Value.Count);
        }

        [Fact]
        public void TextIsSplitByTheMetamodelsPatternsAndIndexedByItsIndexingPatterns()
        {
            // Pump and valve are nouns in the Component cluster. Fuel is a noun outside it. Supply
            // is a verb whose RSHP_Type is "supplies", and that type becomes the relationship's
            // kind.
            var engine = new CAKEEngine();
            var component = engine.AddSemanticItem("Component", null);
            engine.AddTerm("pump", engine.NounType).AddCluster(component);
            engine.AddTerm("valve", engine.NounType).AddCluster(component);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = engine.AddSemanticItem("supplies", null);
            // The four slots are: a Component noun, the literal "shall", a verb and a noun. "The
            // pump shall supply fuel." fits them in order.
            Pattern requirement = engine.AddPattern("<noun> shall <verb> <noun>");
            var subject = requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType, SemanticRestriction = component });
            requirement.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            var action = requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            var target = requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            // The three slots of relationship 1 combine into one relationship. The verb gives the
            // kind, the subject is the left side (order 1) and the target is the right side (order
            // 2). For "valve shall supply fuel" this gives "valve supplies fuel".
            requirement.AddRSHPToGenerate(new System.Collections.Generic.List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = target, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            // A paragraph containing "tbd" matches this anti-pattern and is dropped, even though
            // it also matches the requirement pattern.
            Pattern draft = engine.AddPattern("tbd");
            draft.AddSLOT(new Pattern_SLOT { NameRestriction = "tbd" });
            // The metamodel as the generator writes it when patterns are chosen: type 2, the patterns by code.
            var metamodel = new UnstructuredModelData();
            var rule = (UnstructuredModelData.TypeParseRow)metamodel.TypeParse.NewRow();
            rule.Type = 2;
            rule.Pattern = Serialize(requirement);
            rule.AntiPattern = Serialize(draft);
            rule.TypeMatchFIlter = ((int)TextualParsingEnums.FilterType.Bold).ToString();
            rule.IsArtifact = true;
            rule.PatternIndexing = Serialize(requirement);
            metamodel.TypeParse.AddTypeParseRow(rule);
            string metamodelPath = Path.Combine(folder, "patterns.xml");
            metamodel.WriteXml(metamodelPath);
            // The paragraphs are numbered 1 to 4. Paragraph 2 does not match the pattern and
            // paragraph 3 contains "tbd", which leaves 1 and 4.
            string text = Write("spec.txt", "The pump shall supply fuel.\n\nIntroduction\n\nThe valve shall supply fuel tbd.\n\nThe valve shall supply fuel.\n");

            var units = new TrcTextProcessor().ParseUnstructuredFile(text, metamodelPath, engine, false).Single().Value;

            Assert.Equal(new[] { 1, 4 }, units.Keys);
            // The relationship is generated on the kept paragraph through PatternIndexing, which
            // here is the requirement pattern again.
            var relationship = units[4].Item2.Relationships.Single();
            Assert.Equal("valve supplies fuel", relationship.Source + " " + relationship.Kind + " " + relationship.Target);
            Assert.Equal("The valve shall supply fuel.", units[4].Item2.Name);
        }

        /// <summary>
        /// Serialize XML-serializes a one-item list of CustomSerializableEnginePatternGroup. The
        /// item carries the pattern's InternalCode and Description and is marked as a Pattern. This
        /// is the text stored in the rule's Pattern, AntiPattern and PatternIndexing columns.
        /// </summary>
        private static string Serialize(Pattern pattern)
        {
            var writer = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<CustomSerializableEnginePatternGroup>)).Serialize(writer, new System.Collections.Generic.List<CustomSerializableEnginePatternGroup> { new CustomSerializableEnginePatternGroup(pattern.InternalCode, pattern.Description, CustomSerializableEnginePatternGroup.PatternType.Pattern) });
            return writer.ToString();
        }

        [Fact]
        public void SavedConfigurationIsReadBackAndFilteredToTheModelTypes()
        {
            // A default table for three types is written out as XML.
            var saved = ArtifactTypeConfigurationDataTable.GetDefaultArtifactTypeConfigurationDataTable(new[] { "Requirement", "Heading", "Document" });
            string path = Path.Combine(folder, "content.sqacntconfig");
            saved.WriteXml(path);

            var read = ArtifactTypeConfigurationDataTable.GetArtifactTypeConfigurationDataTableFromFile(path);
            // Filtering ignores case and keeps the table's own spelling and order. "Heading" is
            // dropped because it is not asked for, and "Table" is not added because the table has
            // no such row.
            var filtered = read.FilterByArtifactTypes(new[] { "requirement", "document", "Table" });

            Assert.Equal(new[] { "Requirement", "Document" }, filtered.Select(r => r.ArtifactType));
            // Unlike the container row in the first test, the default Requirement row has
            // QualityUnit off.
            Assert.False(filtered.First().QualityUnit);
            // A missing file gives null rather than an exception.
            Assert.Null(ArtifactTypeConfigurationDataTable.GetArtifactTypeConfigurationDataTableFromFile(Path.Combine(folder, "none.xml")));
        }

        [Fact]
        public void SchemaEditorReadsTheSheetsAndTheNamedSheetsHeaders()
        {
            string path = Path.Combine(folder, "requirements.xlsx");
            // Two sheets each get one header row. "Reqs" has cells in A1 and C1 only, so B1 is a
            // gap.
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbook = document.AddWorkbookPart();
                workbook.Workbook = new Workbook(new Sheets());
                string[][] sheets = { new[] { "Notes", "A1", "x" }, new[] { "Reqs", "A1", "Name", "C1", "Text" } };
                // SheetId starts at 1. The inner loop walks the array in pairs of cell reference
                // and text after the sheet name.
                for (uint id = 1; id <= sheets.Length; id++)
                {
                    string[] sheet = sheets[id - 1];
                    Row header = new Row { RowIndex = 1 };
                    for (int i = 1; i < sheet.Length; i += 2)
                    {
                        header.Append(new Cell { CellReference = sheet[i], DataType = CellValues.InlineString, InlineString = new InlineString(new Text(sheet[i + 1])) });
                    }
                    WorksheetPart part = workbook.AddNewPart<WorksheetPart>();
                    part.Worksheet = new Worksheet(new SheetData(header));
                    workbook.Workbook.Sheets.Append(new Sheet { Id = workbook.GetIdOfPart(part), SheetId = id, Name = sheet[0] });
                }
            }

            Assert.Equal(new[] { "Notes", "Reqs" }, TrcExcelProcessor.GetListOfSheets(path));
            // The gap at B1 is returned as "", so each position in the list still lines up with
            // its column letter.
            Assert.Equal(new[] { "Name", "", "Text" }, TrcExcelProcessor.GetListOfColumns(path, "Reqs"));
            // With no sheet name given, the first sheet ("Notes") is read.
            Assert.Equal(new[] { "x" }, TrcExcelProcessor.GetListOfColumns(path));
            // "ab" is accepted in lower case and gives 27, which is zero-based: A is 0 and AB is
            // 26 + 1.
            Assert.Equal(27, TrcExcelProcessor.GetColumnNumber("ab"));
            // ColumnIndexToColumnLetter is one-based, so 27 + 1 = 28 turns back into "AB".
            Assert.Equal("AB", TrcExcelProcessor.ColumnIndexToColumnLetter(TrcExcelProcessor.GetColumnNumber("AB") + 1));
        }
    }
}
