/*
 * Exercises the add-dictionary import both from the data layer and from the screen. The data tests
 * fill a DictionaryTagDataTable from a file with InsertDictionaryTagToDataTable and pass it to
 * AddDictionariesToKnowledgeBase. That call returns success and, through its out parameter, the
 * path of a report file the tests read. The two trailing flags given to both calls decide whether
 * terms that already exist also receive the semantic. The screen tests host the
 * AddDictionaryByFile control in a shown form and drive its filter toggle and its grid of listed
 * files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology.AddDictionaryByFile;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The add-dictionary screen's import: each listed file's terms into the engine with the file's term tag and semantic;
    /// the screen's search panel hidden and shown again.
    /// </summary>
    public class DictionaryImportTests
    {
        [Fact]
        public void FileTermsAreAddedAndExistingTermsGetTheSemanticOnlyWhenForced()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            SemanticItem hydraulics = engine.AddSemanticItem("Hydraulics", null);
            Term pump = engine.AddTerm("pump", component);
            string file = Path.GetTempFileName();
            // The file holds a new word twice, a blank line and an existing term. The import must
            // add one term, skip the blank line and report pump as existing. The expected term
            // name is lower case even though the file writes Valve.
            File.WriteAllLines(file, new[] { "Valve", "", "pump", "Valve" });
            // The table is passed by ref as null, and the insert call creates it.
            DictionaryTagDataSet.DictionaryTagDataTable table = null;
            dataStore.DictionaryTag.InsertDictionaryTagToDataTable(ref table, file, component, hydraulics, engine.EnglishLanguage, false, false);

            Assert.True(dataStore.DictionaryTag.AddDictionariesToKnowledgeBase(table, out string report, "Import", false, false));
            // Single proves that the repeated line produced only one term.
            Term valve = engine.Term("valve", false, false).Values.Single();
            Assert.Equal("valve", valve.Name);
            Assert.Same(component, valve.Kind);
            Assert.Contains(hydraulics, valve.Clusters);
            // Without the flags, the existing term gets no clusters at all and the report lists it
            // as existed.
            Assert.Null(pump.Clusters);
            Assert.Contains("existed: pump", File.ReadAllText(report));

            // Only the rows are cleared, so the same table object is reused for the second,
            // flagged run.
            table.Rows.Clear();
            dataStore.DictionaryTag.InsertDictionaryTagToDataTable(ref table, file, component, hydraulics, engine.EnglishLanguage, true, true);
            Assert.True(dataStore.DictionaryTag.AddDictionariesToKnowledgeBase(table, out report, "Import", true, true));
            // With both flags true, the term that already existed receives the semantic too.
            Assert.Contains(hydraulics, pump.Clusters);
        }

        [Fact]
        public void MissingFileIsReportedAndTheImportFails()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            DictionaryTagDataSet.DictionaryTagDataTable table = null;
            // The path points into the temp folder at a file the test never creates. Tag, semantic
            // and language are null.
            dataStore.DictionaryTag.InsertDictionaryTagToDataTable(ref table, Path.Combine(Path.GetTempPath(), "no-such-dictionary.txt"), null, null, null, false, false);

            Assert.False(dataStore.DictionaryTag.AddDictionariesToKnowledgeBase(table, out string report, "Import", false, false));
            // Even on failure a report path is returned, and its file states that the source was
            // not read.
            Assert.Contains("not read", File.ReadAllText(report));
        }

        [Fact]
        public void TheSearchPanelIsHiddenAndShownAgain()
        {
            using (Form host = new Form())
            using (AddDictionaryByFile screen = new AddDictionaryByFile())
            {
                host.Controls.Add(screen);
                host.Show();
                // Find searches nested children, so the group box is found wherever it sits in the
                // screen's layout.
                Control search = screen.Controls.Find("searchDictionaryGroupBox", true)[0];

                // Each call flips the panel, and FilterShown follows the group box's Visible state
                // both times.
                screen.ExpandOrCollapseFilter();
                Assert.False(search.Visible);
                Assert.False(screen.FilterShown);

                screen.ExpandOrCollapseFilter();
                Assert.True(search.Visible);
                Assert.True(screen.FilterShown);
            }
        }

        [Fact]
        public void DeletingSeveralListedFilesRemovesExactlyTheSelectedOnes()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            string[] files = Enumerable.Range(0, 4).Select(i => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt")).ToArray();
            foreach (string file in files)
            {
                File.WriteAllText(file, "valve");
            }
            using (Form host = new Form())
            using (AddDictionaryByFile screen = new AddDictionaryByFile())
            {
                host.Controls.Add(screen);
                host.Show();
                Assert.True(screen.Init(dataStore, null));
                foreach (string file in files)
                {
                    // Each file is typed into the text box and added with the button, in array
                    // order, which gives one grid row per file.
                    screen.Controls.Find("dictionaryTextBox", true)[0].Text = file;
                    ((Button)screen.Controls.Find("addDictionaryButton", true)[0]).PerformClick();
                }
                DataGridView grid = (DataGridView)screen.Controls.Find("dictionaryDataGridView", true)[0];
                Assert.Equal(4, grid.RowCount);

                // The third row is picked first, then the first one.
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                grid.Rows[0].Selected = true;
                // The context menu item deletes every selected row at once. The rows that remain
                // keep their order: files[1], then files[3].
                grid.ContextMenuStrip.Items["deleteDictionaryToolStripMenuItem"].PerformClick();

                Assert.Equal(2, grid.RowCount);
                Assert.Equal(files[1], grid.Rows[0].Cells["DictionarySourceColumn"].Value);
                Assert.Equal(files[3], grid.Rows[1].Cells["DictionarySourceColumn"].Value);
            }
        }
    }
}
