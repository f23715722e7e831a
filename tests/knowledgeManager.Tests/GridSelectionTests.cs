/*
 * Exercises the grid extension methods on a real DataGridView hosted in a form. Each test builds
 * the same four-row grid through Grid, acts on it through the extensions, and reads the selection
 * back as Element values through the DataView. The form is handed back to the test, so its using
 * block disposes the form together with the grid it contains.
 */
using System.Data;
using System.Windows.Forms;
using Cake.Utilities;
using Xunit;

// Mono's WinForms is not safe to start from parallel test threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The grid rules the screens' WinForms lists rest on (Cake.Utilities.DataGridViewExtensions): sorting by a column
    /// header keeps the selected element, typing selects the next matching row, a right click selects its row.
    /// </summary>
    public class GridSelectionTests
    {
        private static DataGridView Grid(out DataView view, out Form form)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Element", typeof(object));
            // Rows go in as pump, valve, pipe, wire, so before sorting they sit at indices 0 to 3
            // in that order. Element holds "E:" plus the name and is never a grid column, because
            // AutoGenerateColumns is off; the tests reach it through the view by its column name.
            foreach (string name in new[] { "pump", "valve", "pipe", "wire" }) table.Rows.Add(name, "E:" + name);
            view = new DataView(table);
            DataGridView grid = new DataGridView { AutoGenerateColumns = false };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", Name = "Name" });
            form = new Form();
            form.Controls.Add(grid);
            // The grid is placed in a created form and initialised before DataSource is set, so
            // the binding fills rows on a grid that is already prepared.
            form.CreateControl();
            grid.InitializeForKnowledgeManager(true);
            grid.DataSource = view;
            return grid;
        }

        [Fact]
        public void HeaderClickSortsAscendingThenDescendingAndKeepsTheSelectedElement()
        {
            DataGridView grid = Grid(out DataView view, out Form form);
            using (form)
            {
                grid.SetSelectedRow(view, (object)"E:valve", "Element");
                DataGridViewColumn column = null;
                SortOrder sort = SortOrder.None;
                string expression = string.Empty;
                object selected = null;

                // The first click on column 0 sorts Name ascending (pipe, pump, valve, wire).
                // E:valve must stay selected even though its row moves from index 1 to index 2.
                Assert.True(grid.ColumnHeaderMouseClicked(0, ref view, "Element", ref column, ref sort, form, ref expression, ref selected));
                Assert.Equal("Name ASC", expression);
                Assert.Equal("pipe", view[0]["Name"]);
                Assert.Equal("E:valve", grid.GetSelectedCakeElement<object>(view, "Element"));

                // Column and sort are carried by ref from the first click. Clicking the same
                // column again flips the sort to descending, so wire comes first, and the
                // selection is still exactly the one element.
                grid.ColumnHeaderMouseClicked(0, ref view, "Element", ref column, ref sort, form, ref expression, ref selected);
                Assert.Equal(SortOrder.Descending, sort);
                Assert.Equal("wire", view[0]["Name"]);
                Assert.Equal(new object[] { "E:valve" }, grid.GetSelectedCakeElements<object>(view, "Element"));
            }
        }

        [Fact]
        public void TypedCharacterSelectsTheNextMatchingRowWrappingRound()
        {
            DataGridView grid = Grid(out DataView view, out Form form);
            using (form)
            {
                grid.SetSelectedRow(0);
                // The selection starts on pump at row 0. Typing P finds the next name after the
                // current row that starts with that letter, pipe at 2, even though the name is
                // lower case. Typing p from there wraps round to pump at 0.
                Assert.Equal(2, grid.SetSelectedInDataGridView(view, 0, 'P'));
                Assert.Equal(0, grid.SetSelectedInDataGridView(view, 0, 'p'));
                // No name starts with x, so the call returns -1 and the selection stays on pump.
                Assert.Equal(-1, grid.SetSelectedInDataGridView(view, 0, 'x'));
                Assert.Equal("E:pump", grid.GetSelectedCakeElement<object>(view, "Element"));
            }
        }

        [Fact]
        public void RightClickSelectsOnlyItsRowAndLeftClickChangesNothing()
        {
            DataGridView grid = Grid(out DataView view, out Form form);
            using (form)
            {
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;
                // A left click at row index 3 leaves the two-row selection untouched. A right
                // click at the same row replaces it with that row alone.
                grid.CheckRightClickWithSelection(MouseButtons.Left, 3, 0);
                Assert.Equal(2, grid.SelectedRows.Count);

                grid.CheckRightClickWithSelection(MouseButtons.Right, 3, 0);
                Assert.Equal(new object[] { "E:wire" }, grid.GetSelectedCakeElements<object>(view, "Element"));
            }
        }
    }
}
