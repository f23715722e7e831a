using System;
using System.Windows.Controls;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;

namespace KnowledgeManager.PL.PatternGroups
{
    /// <summary>
    /// The parts of the pattern-group grid its hosts reach (as the pattern grid gives its own), and the pick
    /// made inside the grid.
    /// </summary>
    public partial class PatternsGroupsDatagrid
    {
        public DataGrid PatternsGroupsWPFDataGridProperty
        {
            get { return PatternsGroupsWPFDataGrid; }
        }

        public DataGridTextColumn IdentifierColumnProperty
        {
            get { return IdentifierColumn; }
        }

        public AnimatedGridSplitter AnimatedSplitterProperty
        {
            get { return AnimatedSplitter; }
        }

        /// <summary>
        /// A group picked inside the grid: a double click on it or Return.
        /// </summary>
        public event EventHandler SelectedPatternInForm
        {
            add
            {
                DoubleClickMenuItem += value;
                EnterItem += value;
            }
            remove
            {
                DoubleClickMenuItem -= value;
                EnterItem -= value;
            }
        }
    }
}
