/*
 * Extends the DevExpress grid TableView so that a Ctrl-click on a column header toggles the
 * selection of every visible cell in that column, and records which columns are currently toggled
 * on. Clicks without Ctrl go straight to the base handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue
{
    public class CustomTableView : TableView
    {
        private List<ColumnBase> _selectedColumns;

        public List<ColumnBase> SelectedColumns
        {
            get { return _selectedColumns; }
            set { _selectedColumns = value; }
        }

        public Boolean HasOneColumnSelected { get; set; }

        protected override void OnColumnHeaderClick(ColumnBase column, Boolean isShift, Boolean isCtrl)
        {
            if (isCtrl)
            {
                // The list is created on the first Ctrl-click, so SelectedColumns stays null until
                // then unless it is assigned from outside.
                if (_selectedColumns == null)
                {
                    _selectedColumns = new List<ColumnBase>();
                }
                // A second Ctrl-click on a column already in the list clears its cells and removes
                // it. Begin/EndSelection wrap the per-row changes into one batch.
                if (_selectedColumns.Contains(column))
                {
                    BeginSelection();
                    // Only visible rows are touched: with 3 visible rows, indices 0, 1 and 2
                    // change.
                    for (Int32 i = 0; i < Grid.VisibleRowCount; i++)
                    {
                        UnselectCell(i, column as GridColumn);
                    }
                    EndSelection();
                    _selectedColumns.Remove(column);
                }
                else
                {
                    BeginSelection();
                    for (Int32 i = 0; i < Grid.VisibleRowCount; i++)
                    {
                        SelectCell(i, column as GridColumn);
                    }
                    EndSelection();
                    _selectedColumns.Add(column);
                }
            }
            // The base handler runs after the toggle on every click, including Ctrl-clicks.
            base.OnColumnHeaderClick(column, isShift, isCtrl);
        }
    }

}
