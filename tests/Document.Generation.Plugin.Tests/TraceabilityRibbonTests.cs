/*
 * Checks what each button of the traceability ribbon inserts into the active Word document: the
 * type, tag, title and placeholder of the content controls it adds. A tag is a list of fields
 * joined by ($TRC_SEP$), starting with a kind, a role and a report type. The tests match tags by
 * prefix, suffix and inner field. xUnit creates a new instance per test but shares one
 * WordFixture, so the constructor opens a fresh document and clears the tabular option each time.
 */
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Document.Generation.Plugin.Tests
{
    public class TraceabilityRibbonTests : IClassFixture<WordFixture>
    {
        /// <summary>
        /// Separator between the fields of a content-control tag; the tests compare tags piece by
        /// piece around it.
        /// </summary>
        private const string Sep = "($TRC_SEP$)";
        private readonly WordFixture word;

        public TraceabilityRibbonTests(WordFixture word)
        {
            this.word = word;
            word.NewDocument();
            // Resets the checkbox that TableOptionPutsTitleAboveThePlaceholder ticks, since the
            // ribbon outlives each test.
            word.Control<RibbonCheckBox>("chckBoxTabular").Checked = false;
        }

        [Fact]
        public void ProjectNameInsertsTaggedPlaceholder()
        {
            // Click returns every content control in the new document, so Single checks that the
            // button added exactly one.
            var control = Assert.Single(word.Click("btnProjectName2"));

            Assert.Equal(Word.WdContentControlType.wdContentControlRichText, control.Type);
            Assert.StartsWith("Artifact" + Sep + "Name" + Sep + "Traceability Project Report Type" + Sep, control.Tag);
            Assert.Equal("Traceability Project Name", control.Title);
            Assert.Equal("Traceability Project Name", control.Placeholder);
        }

        [Fact]
        public void SourceAndTargetFieldsCarryTheirMarker()
        {
            word.Click("btnModuleSourceServer");
            // Moves the selection one step right, off the first control, before the target button
            // is clicked.
            word.Application.Selection.MoveRight();
            var controls = word.Click("brnModuleTargetServer");

            Assert.Equal(2, controls.Length);
            Assert.StartsWith("Meta" + Sep + "Value" + Sep + "Server" + Sep, controls[0].Tag);
            // The last tag field is a parameter index: 0 marks the source server and 1 marks the
            // target server.
            Assert.EndsWith(Sep + "($TRC_PARM$)0", controls[0].Tag);
            Assert.Equal("Source.Server Name", controls[0].Title);
            Assert.EndsWith(Sep + "($TRC_PARM$)1", controls[1].Tag);
            Assert.Equal("Target.Server Name", controls[1].Title);
        }

        [Fact]
        public void TableOptionPutsTitleAboveThePlaceholder()
        {
            // With the tabular option on, the insert builds a table with the title in row 1 and
            // the placeholder in row 2.
            word.Control<RibbonCheckBox>("chckBoxTabular").Checked = true;

            var control = Assert.Single(word.Click("btnModuleTraces2"));

            // Single also proves the insert created exactly one table.
            Word.Table table = word.Application.ActiveDocument.Tables.Cast<Word.Table>().Single();
            Assert.Equal("Total Traces", table.Rows[1].Cells[1].Range.Text);
            Assert.Contains(Sep + "TotalTraces" + Sep, control.Tag);
            // Checks that the control's range lies wholly inside the first cell of row 2.
            Assert.True(control.Range.Start >= table.Rows[2].Cells[1].Range.Start && control.Range.End <= table.Rows[2].Cells[1].Range.End);
        }

        [Fact]
        public void IteratorWrapsSelectionInRepeatingSection()
        {
            var section = Assert.Single(word.Click("btnProjectIterator"));

            // The iterator is a repeating-section control, not a rich-text one like the plain
            // fields.
            Assert.Equal(Word.WdContentControlType.wdContentControlRepeatingSection, section.Type);
            Assert.StartsWith("PrintBlock" + Sep + "AllContent" + Sep + "Traceability Project Report Type" + Sep, section.Tag);
            Assert.Equal("Project Iterator", section.Title);
        }

        [Fact]
        public void IteratorInsideAnotherIteratorIsRefused()
        {
            word.Click("btnProjectIterator");

            // Clicked with the selection where the project iterator left it; the count staying at
            // one shows the module iterator added nothing.
            var controls = word.Click("btnModule");

            Assert.Single(controls);
            Assert.Equal("Project Iterator", controls[0].Title);
        }

        [Fact]
        public void MatrixAddsItsFourFixedControlsAfterTheMain()
        {
            var controls = word.Click("btnTraceMatrix");

            // The main matrix control comes first, followed by four controls whose tags are their
            // fixed names.
            Assert.Equal(5, controls.Length);
            Assert.StartsWith("Matrix" + Sep + "Matrix Element" + Sep + "Traceability Trace Element Details Report Type" + Sep, controls[0].Tag);
            Assert.EndsWith(Sep + "State", controls[0].Tag);
            Assert.Equal(new[] { "Matrix List Title", "Matrix List Content", "Matrix Trace Title", "Matrix Trace Content" },
                controls.Skip(1).Select(control => control.Tag).ToArray());
            // Index 3 is the third fixed control, Matrix Trace Title, which carries this
            // placeholder text.
            Assert.Equal("[TITOLO MATRICE]", controls[3].Placeholder);
        }

        [Fact]
        public void InsertWithoutOpenDocumentIsReportedNotThrown()
        {
            // With no active document the insert cannot run. PerformClick returning normally shows
            // the add-in handled the failure, and no document is opened for it.
            word.Application.ActiveDocument = null;

            word.Control<RibbonButton>("btnProjectName2").PerformClick();

            Assert.Null(word.Application.ActiveDocument);
        }
    }
}
