/*
 * Tests the Excel ribbon through a live application held by ExcelFixture, reading what the ribbon
 * tells the user as captured text. The constructor gives each test a fresh ribbon. SaveSetup
 * writes a column setup (.eqa) file for a workbook, and Open fills the workbook with the two
 * requirement rows. Click presses a ribbon button by name and returns the messages shown. Whether
 * saving the setup comes before or after opening decides if the setup is loaded at open or only
 * when Setup is pressed. Authoring proceeds only when the setup loads and every column it names is
 * on the sheet.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;
using Quarinor.Face.Excel;
using Xunit;

namespace Quarinor.Authoring.Library.Client.Excel.Tests
{
    using Excel = Microsoft.Office.Interop.Excel;

    // One at a time with the other tests: the messages are read from the console.
    [Collection("Launcher")]
    public class ExcelRibbonTests : IClassFixture<ExcelFixture>
    {
        /// <summary>
        /// Each row is a code and a text. With the header in row 1, the second requirement lands in
        /// row 3.
        /// </summary>
        private static readonly string[][] Requirements =
        {
            new[] { "REQ-1", "The system shall log every login." },
            new[] { "REQ-2", "The pump shall stop within 2 seconds." }
        };

        private readonly ExcelFixture excel;

        public ExcelRibbonTests(ExcelFixture excel)
        {
            this.excel = excel;
            excel.NewRibbon();
        }

        /// <summary>
        /// The column names must match the sheet's headers. Passing null for the quality level
        /// column writes a setup that does not load.
        /// </summary>
        private void SaveSetup(string workbook, string qualityLevelColumn = "Quality level")
        {
            new WorkBookConfiguration
            {
                CodeColumn = "Id",
                DescriptionColumn = "Text",
                QualityLevelColumn = qualityLevelColumn,
                NumericQualityColumn = "Numeric quality",
                QualitySummaryColumn = "Quality summary",
                QualityDateColumn = "Quality date",
                AuthorColumn = "Author",
                CreationDateColumn = "Created",
                ModificationColumn = "Modified"
            }.SaveConfigurationToFile(excel.EqaFile(workbook));
        }

        [Fact]
        public void AuthoringASelectedRowFeedsTheSheetAndIsRefusedWithoutTheSesServer()
        {
            SaveSetup("authoring.xlsx");
            excel.Open("authoring.xlsx", Requirements);
            ((Excel.Range)excel.Sheet.Cells[3, 2]).Select();

            // The selected row is row 3, but the candidates below come from every row.
            string said = excel.Click("btnAuthoring");

            // Without the server, the ribbon reports the failed connection and the launcher is
            // cancelled, yet the candidates were already collected.
            Assert.Contains("The connection with the SES server could not be made (port 16555 at 127.0.0.1)", said);
            Assert.True(excel.Launcher.IsCancel);
            var candidates = excel.Launcher.BlockRequirementsCandidate;
            string book = Path.Combine(excel.Folder, "authoring.xlsx");
            Assert.Equal("The pump shall stop within 2 seconds.", candidates["file:///" + book + ";Sheet1;REQ-2"].Item2);
            Assert.Equal(new[] { "REQ-1", "REQ-2" }, candidates.Values.Select(candidate => candidate.Item1).ToArray());
            // The refused run writes nothing into the row.
            Assert.Null(excel.Sheet.Cells[3, 3].Value);
        }

        [Fact]
        public void SetupReadsTheColumnsBackFromTheEqaFile()
        {
            excel.Open("setup.xlsx", Requirements);
            // The setup is saved after opening, so the ribbon has not read it yet, and authoring
            // is refused until Setup reads it.
            SaveSetup("setup.xlsx");
            Assert.Contains("The columns of this sheet are not set up for authoring.", excel.Click("btnAuthoring"));

            string said = excel.Click("btnSetup");

            Assert.Contains("A column setup (.eqa) exists for this workbook", said);
            Assert.Contains("The columns have been set up successfully.", said);
            Assert.DoesNotContain("not set up", excel.Click("btnAuthoring"));
        }

        [Fact]
        public void AnEqaFileWithoutQualityLevelColumnIsNotLoaded()
        {
            // Saved before opening, so the failure to load shows up while the workbook opens.
            SaveSetup("broken.xlsx", qualityLevelColumn: null);

            // Capture collects the messages printed while the workbook opens.
            string said = ExcelFixture.Capture(() => excel.Open("broken.xlsx", Requirements));

            Assert.Contains("The column setup (.eqa) of this workbook could not be loaded.", said);
            Assert.Contains("The columns of this sheet are not set up for authoring.", excel.Click("btnAuthoring"));
            // With no setup loaded, no candidates are collected.
            Assert.Empty(excel.Launcher.BlockRequirementsCandidate);
        }

        [Fact]
        public void SetupFromAnEqaFileThatDoesNotLoadIsNotDone()
        {
            excel.Open("badsetup.xlsx", Requirements);
            // The broken setup is saved after opening, so only pressing Setup tries to load it.
            SaveSetup("badsetup.xlsx", qualityLevelColumn: null);

            string said = excel.Click("btnSetup");

            Assert.Contains("The column setup (.eqa) of this workbook could not be loaded.", said);
            Assert.DoesNotContain("The columns have been set up successfully.", said);
            Assert.Contains("The columns of this sheet are not set up for authoring.", excel.Click("btnAuthoring"));
        }

        [Fact]
        public void AColumnOfTheSetupMissingFromTheSheetNeedsSetupAgain()
        {
            SaveSetup("renamed.xlsx");
            excel.Open("renamed.xlsx", Requirements);
            // Renaming a header after the setup was saved leaves a setup column missing from the
            // sheet.
            excel.Sheet.Cells[1, 3] = "Level";

            Assert.Contains("The columns of this sheet are not set up for authoring.", excel.Click("btnAuthoring"));
        }

        [Fact]
        public void AuthoringNeedsASavedWorkbook()
        {
            // A new book that has never been saved has no file path, and authoring refuses it.
            excel.Application.Open(string.Empty, "Book2");

            Assert.Contains("The workbook to be authored must be saved at least one time!", excel.Click("btnAuthoring"));
        }

        [Fact]
        public void RightClickOnOneCellOffersBothAuthoringEntries()
        {
            excel.Open("menu.xlsx", Requirements);
            ((Excel.Range)excel.Sheet.Cells[2, 2]).Select();
            excel.Application.RightClick();
            // Right-clicking twice still shows each authoring entry only once, placed above Cut.
            excel.Application.RightClick();

            var captions = excel.Application.CommandBars["Cell"].Controls.Cast<CommandBarControl>().Select(control => control.Caption).ToArray();
            Assert.Equal(new[] { "Authoring...", "Authoring on this cell...", "Cut" }, captions.Take(3).ToArray());
            Assert.Equal(2, captions.Count(caption => caption.StartsWith("Authoring")));

            ((Excel.Range)excel.Sheet.Cells).Select();
            // With the whole sheet selected, no authoring entry is added, and Cut comes first.
            excel.Application.RightClick();
            Assert.Equal("Cut", excel.Application.CommandBars["Cell"].Controls.Cast<CommandBarControl>().First().Caption);
        }

        [Fact]
        public void QualityLevelCellsGetAConditionalFormatPerLevel()
        {
            excel.Open("formats.xlsx", Requirements);
            // The level names are set on the launcher first, because the conditions compare the
            // cell against them.
            excel.Launcher.metricValueNameHigh = "High";
            excel.Launcher.metricValueNameMedium = "Medium";
            excel.Launcher.metricValueNameLow = "Low";
            // The method is private, so the test calls it through reflection with a row and a
            // column.
            MethodInfo setFormat = excel.Ribbon.GetType().GetMethod("SetLevelConditionalFormatInCell", BindingFlags.NonPublic | BindingFlags.Instance);

            setFormat.Invoke(excel.Ribbon, new object[] { 3, 3 });
            // Row 1 is the header row and gets no conditions.
            setFormat.Invoke(excel.Ribbon, new object[] { 1, 3 });

            var conditions = ((Excel.FormatConditions)excel.Sheet.Cells[3, 3].FormatConditions).Cast<Excel.FormatCondition>().ToArray();
            Assert.Equal(new object[] { "High", "Medium", "Low" }, conditions.Select(condition => condition.Formula1).ToArray());
            Assert.All(conditions, condition => Assert.Equal(Excel.XlFormatConditionOperator.xlEqual, condition.Operator));
            // Each level gets its own fixed font and fill colour, all matched by an equal-to
            // condition.
            Assert.Equal(new[] { 0x006100, 0x06009C, 0x06009C }, conditions.Select(condition => (int)condition.Font.Color).ToArray());
            Assert.Equal(new[] { 0xCEEFC6, 0x99FFFF, 0xCEC7FF }, conditions.Select(condition => (int)condition.Interior.Color).ToArray());
            Assert.Equal(0, excel.Sheet.Cells[1, 3].FormatConditions.Count);
        }
    }
}
