/*
 * Tests the column mapping behind the Excel wizard, the same checks run on a ReqIF project's
 * attributes, and the wizard's quality step. Workbooks are written on the fly into temporary files
 * with the Open XML SDK, and Tester wraps one in a WorkBookConfigurationTester mapped to the Id
 * and Text columns. Each test then sets further columns and runs the compulsory, optional or
 * complete check. It reads the passed and failed worksheets from the TestResult and the rows from
 * the cached blocks. The last test covers the validation rules of ExcelWizardStep4WindowViewModel.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Quarinor.Face.Configs;
using Quarinor.Face.Excel;
using Quarinor.Face.Reqif;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The mapping the Excel wizard rests on: a sheet's columns mapped to requirement fields, tested
    /// against the workbook's worksheets and read into blocks (one table per worksheet).
    /// </summary>
    public class ExcelWizardTests
    {
        private static WorkBookConfigurationTester Tester(params string[][][] sheets)
        {
            string file = WriteWorkbook(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx"), sheets);
            // Every tester starts with Id as the code column and Text as the description, the two
            // mappings the compulsory check needs.
            return new WorkBookConfigurationTester(new WorkBook(null, file)) { CodeColumn = "Id", DescriptionColumn = "Text" };
        }

        /// <summary>
        /// A workbook of the sheets given (rows of cells, the first row the headers).
        /// </summary>
        internal static string WriteWorkbook(string file, params string[][][] sheets)
        {
            using (var document = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook(new Sheets());
                // Sheets are named Sheet1, Sheet2 and so on; the tester reports them with a
                // trailing $, as in Sheet1$.
                for (int s = 0; s < sheets.Length; s++)
                {
                    var part = workbookPart.AddNewPart<WorksheetPart>();
                    // A cell reference is a letter plus the 1-based row number, so only columns A
                    // to Z can be written: column index 2 on row index 0 gives C1. Cells hold
                    // inline strings, so no shared-string part is needed.
                    part.Worksheet = new Worksheet(new SheetData(sheets[s].Select((cells, r) => new Row(cells.Select((text, c) =>
                        new Cell { CellReference = (char)('A' + c) + (r + 1).ToString(), DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) }))
                        { RowIndex = (uint)(r + 1) })));
                    // Each sheet entry points at its worksheet part by relationship id, and both
                    // SheetId and the name count from 1.
                    workbookPart.Workbook.Sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(part), SheetId = (uint)(s + 1), Name = "Sheet" + (s + 1) });
                }
            }
            // The using block has saved and closed the package before the path is returned.
            return file;
        }

        [Fact]
        public void MappedColumnsReadIntoOneBlockPerSheet()
        {
            // The rows are the headers, one full row, one all-blank row, and a row with only two
            // cells. The block ends up with two rows, so the blank row is dropped and the short
            // row is still read.
            var tester = Tester(new[] { new[] { "Id", "Text", "Owner" }, new[] { "R1", "The pump shall stop.", "Ann" }, new[] { "", "", "" }, new[] { "R2", "The valve shall open." } });
            // Mapped in lower case against the header Owner, so the match ignores case; with all
            // three headers used, no columns remain unused.
            tester.AuthorColumn = "owner";

            TestResult result = tester.TestConfigurationCompulsoryColumns();

            Assert.True(result.Passed);
            Assert.Equal(new[] { "Sheet1$" }, result.GetSuccessfulWorkSheets());
            var block = tester.GetDataCache()["Sheet1$"];
            Assert.Equal(2, block.Rows.Count);
            // The block's second row is the sheet's fourth, because the blank third row is
            // skipped.
            Assert.Equal("The valve shall open.", block.Rows[1]["Text"]);
            Assert.Equal(new[] { "Id", "Text", "Owner" }, tester.AvailableColumns_NoWorksheetName);
            Assert.Empty(tester.GetNotUsedRemainingColumns());
        }

        [Fact]
        public void SheetWithoutAMappedColumnIsRefusedWithItsReason()
        {
            // Only Sheet1 has a Url column. The optional check still passes overall but lists
            // Sheet2 as failed, with the column named in quotes in its message.
            var tester = Tester(new[] { new[] { "Id", "Text", "Url" } }, new[] { new[] { "Id", "Text" } });
            tester.UrlColumn = "Url";

            TestResult result = tester.TestConfigurationOptionalColumns();

            Assert.True(result.Passed);
            Assert.Equal(new[] { "Sheet2$" }, result.GetFailedWorkSheets());
            Assert.Contains("'Url'", result.GetFailedWorkSheetsWithErrorMessage()["Sheet2$"]);

            // A column that no sheet has makes the complete check fail.
            tester.UrlColumn = "Link";
            Assert.False(tester.TestConfigurationComplete().Passed);
        }

        [Fact]
        public void MappingWithoutCodeColumnIsRefused()
        {
            var tester = Tester(new[] { new[] { "Id", "Text" } });
            // An empty code column fails the compulsory check at workbook level, with a non-blank
            // message.
            tester.CodeColumn = "";

            TestResult result = tester.TestConfigurationCompulsoryColumns();

            Assert.False(result.Passed);
            Assert.False(string.IsNullOrWhiteSpace(result.GetFailedWorkBook()));
        }
            [Fact]
        public void ReqifBlocksTakeTheDocumentsAttributesAndKeepTheirConfiguration()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".reqif");
            File.WriteAllText(file, "<REQ-IF xmlns='http://www.omg.org/spec/ReqIF/20110401/reqif.xsd'><CORE-CONTENT><REQ-IF-CONTENT><SPEC-TYPES>"
                + "<SPEC-OBJECT-TYPE IDENTIFIER='t1' LONG-NAME='Requirement'><SPEC-ATTRIBUTES><ATTRIBUTE-DEFINITION-STRING IDENTIFIER='a1' LONG-NAME='ReqIF.ForeignID'/>"
                + "<ATTRIBUTE-DEFINITION-XHTML IDENTIFIER='a2' LONG-NAME='ReqIF.Text'/></SPEC-ATTRIBUTES></SPEC-OBJECT-TYPE></SPEC-TYPES>"
                + "<SPECIFICATIONS><SPECIFICATION IDENTIFIER='s1' LONG-NAME='System'/></SPECIFICATIONS></REQ-IF-CONTENT></CORE-CONTENT></REQ-IF>");
            // The file declares one requirement type with ForeignID and Text attributes and one
            // specification, System, which the project reads as its only block.
            var project = new Project(null, file);
            // A newly written file has no saved configuration, so LoadConfiguration returns null.
            Assert.Null(project.LoadConfiguration());
            Assert.Equal("System", project.Blocks.Single().Name);

            // Built without a workbook, the tester takes its columns from the project's
            // attributes.
            var tester = new WorkBookConfigurationTester { CodeColumn = "ReqIF.ForeignID", DescriptionColumn = "ReqIF.Text" };
            tester.SetAvailableColumns(project.AvailableColumns);
            Assert.True(tester.TestConfigurationCompulsoryColumns().Passed);
            // ReqIF.ChapterName is not among the file's attributes, so the same check now fails.
            tester.DescriptionColumn = "ReqIF.ChapterName";
            Assert.False(tester.TestConfigurationCompulsoryColumns().Passed);

            var configuration = new ProjectConfiguration();
            configuration.BlockConfigurations.Add(new BlockConfiguration { BlockName = "System", CodeColumn = new IdName("ReqIF.ForeignID", "ReqIF.ForeignID") });
            // Saving and then loading again returns the block's code column unchanged.
            Assert.True(project.SaveConfiguration(configuration));
            Assert.Equal("ReqIF.ForeignID", project.LoadConfiguration().BlockConfigurations.Single().CodeColumn.Name);
        }
            [Fact]
        public void QualityStepNeedsAnExistingColumnOnlyWhenSavingWithoutCreatingIt()
        {
            // Quality saving and all three create options are on, while the numeric column is
            // still the SELECT_COLUMN prompt.
            var step = new ExcelWizardStep4WindowViewModel { EnableQualitySavingValue = true, CreateQualityLevelValue = true,
                CreateQualitySummaryValue = true, CreateQualityDateValue = true, NumericQualityColumnName = My.Resources.Resources.SELECT_COLUMN };

            Assert.False(step.IsValid());
            // The view model's indexer returns the error text for the named property.
            Assert.Equal(My.Resources.Resources.ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK, step["NumericQualityColumnName"]);

            step.NumericQualityColumnName = "Score";
            Assert.True(step.IsValid());
            // With a real column set, clearing the date option makes the step invalid again.
            step.CreateQualityDateValue = false;
            Assert.False(step.IsValid());
            // With quality saving off, the step is valid whatever the other options are.
            step.EnableQualitySavingValue = false;
            Assert.True(step.IsValid());
        }
    }
}
