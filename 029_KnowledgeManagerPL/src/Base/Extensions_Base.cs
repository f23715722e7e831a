/*
 * Shared extension helpers for the WinForms and WPF screens. They tear down control trees, delete
 * pages from a tab control or the cells of a table layout, and shift rows or columns within it.
 * They also format counts, probabilities and pattern terms as text, map element states and slot
 * restriction types to colours and icons, and keep the checkbox selection flags of element
 * collections in sync. FastClear and TabPagesFastClear call each other while walking nested
 * controls. The checkbox helpers act only on the SelectedCakeElement flag of each element.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer.PatternsTree;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities;
using KnowledgeManager.PL.Patterns.Wizard;
using KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.TokenEditorComboBox;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Interactivity;

namespace KnowledgeManager.PL.Base
{
    public static class Extensions_Base
    {
        #region Constant Variables

        /// <summary>
        /// Display suffixes and wrappers added around a term by the GetXxxFormat methods below. For
        /// example, "word" becomes "word *", "word ?", "¬ word", "¶ word ¶" or "word +".
        /// </summary>
        private const string OPTIONAL_AND_REPETITIVE_FORMAT = "{0} *";
        private const string OPTIONAL_FORMAT = "{0} ?";
        private const string OPPOSITE_FORMAT = "¬ {0}";
        private const string WILDCARD_FORMAT = "¶ {0} ¶";
        private const string REPETITIVE_FORMAT = "{0} +";

        #endregion

        #region Methods

        #region BuildGenericContainer

        public static IGenericContainer BuildGenericContainer(this CAKEElement cakeElement)
        {
            // Stays null for a null element, so callers get null rather than an exception.
            IGenericContainer genericContainer = null;

            if (cakeElement != null)
            {
                genericContainer = new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer(cakeElement);
            }

            return genericContainer;
        }

        #endregion

        #region FastClear

        public static void FastClear(this System.Windows.Forms.Control.ControlCollection controlCollection)
        {
            // A read-only collection is left untouched, because Remove would throw on it.
            if (controlCollection != null && !controlCollection.IsReadOnly)
            {
                try
                {
                    // Removed controls are collected here and disposed only after the collection
                    // is empty, so disposal does not disturb the removal loop.
                    List<System.Windows.Forms.Control> itemsToDispose = new List<System.Windows.Forms.Control>(controlCollection.Count);

                    // Always takes index 0 until the collection is empty, which avoids changing a
                    // collection while enumerating it.
                    while (controlCollection.Count > 0)
                    {
                        System.Windows.Forms.Control control = controlCollection[0];

                        // Controls of the two engine and indexer types skip the suspend, the
                        // recursive clearing and the early dispose below. They are still removed
                        // and added to the dispose list.
                        if (control != null &&
                            control.GetType() != typeof(Cake.Engine.CAKEEngine) &&
                            control.GetType() != typeof(Cake.Indexer.Indexer))
                        {
                            control.SuspendLayout();

                            // A tab control goes through TabPagesFastClear, which also detaches
                            // and disposes it. A DataGridView's child controls are not walked. Any
                            // other control with children is cleared recursively first.
                            if (control.GetType() == typeof(System.Windows.Forms.TabControl) &&
                                control.Controls.Count > 0)
                            {
                                TabPagesFastClear((System.Windows.Forms.TabControl)control);
                            }
                            else if (control.GetType() != typeof(System.Windows.Forms.DataGridView) &&
                                control.Controls.Count > 0)
                            {
                                FastClear(control.Controls);
                            }

                            // These types are disposed right away, before removal. Every non-null
                            // control, these included, is disposed again in the loop after
                            // removal.
                            if (control.GetType().IsSubclassOf(typeof(SlotRestriction)))
                            {
                                ((SlotRestriction)control).Dispose();
                            }
                            else if (control.GetType() == typeof(SemanticAndTermTag))
                            {
                                ((SemanticAndTermTag)control).Dispose();
                            }
                            else if (control.GetType() == typeof(SlotAdvancedSetupTableLayoutPanel))
                            {
                                ((SlotAdvancedSetupTableLayoutPanel)control).Dispose();
                            }
                            else if (control.CanCastObjectToType(typeof(SyntaxSetupBase), true))
                            {
                                control.Dispose();
                            }
                        }

                        // Removing a control that is no longer in the collection, such as one
                        // already detached by TabPagesFastClear, leaves the collection unchanged.
                        controlCollection.Remove(control);

                        if (control != null)
                        {
                            itemsToDispose.Add(control);
                        }
                    }

                    foreach (System.Windows.Forms.Control controlToDispose in itemsToDispose)
                    {
                        controlToDispose.Dispose();
                    }

                    itemsToDispose.Clear();
                    itemsToDispose = null;

                    // A final Clear, in case anything remains after the loop.
                    controlCollection.Clear();
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, so the collection can be left partly
                    // cleared and some removed controls not disposed.
                    LogV15.GetInstance().WriteException(ex);
                }
            }
        }

        /// <summary>
        /// Detaches the tab control from its parent, removes and disposes every page, then disposes
        /// the tab control itself. A null control, or one with no pages, is left as is.
        /// </summary>
        public static void TabPagesFastClear(this System.Windows.Forms.TabControl tabControl)
        {
            if (tabControl != null && tabControl.TabPages.Count > 0)
            {
                System.Windows.Forms.Control parentControl = tabControl.Parent;

                if (parentControl != null)
                {
                    // The parent's layout stays suspended while the tab control is taken out, and
                    // resumes only after everything is disposed. This avoids a relayout for each
                    // removal.
                    parentControl.SuspendLayout();

                    parentControl.Controls.Remove(tabControl);
                }

                List<System.Windows.Forms.TabPage> tabPages = new List<System.Windows.Forms.TabPage>(tabControl.TabPages.Count);

                // This layout is never resumed, because the tab control is disposed below.
                tabControl.SuspendLayout();

                // Pages are moved to a list before disposal, so the page collection is never
                // changed while it is enumerated.
                while (tabControl.TabPages.Count > 0)
                {
                    tabPages.Add(tabControl.TabPages[0]);

                    tabControl.TabPages.RemoveAt(0);
                }

                foreach (System.Windows.Forms.TabPage tabPage in tabPages)
                {
                    tabPage.Dispose();
                }

                tabPages.Clear();
                tabPages = null;

                tabControl.Dispose();

                if (parentControl != null)
                {
                    parentControl.ResumeLayout();
                }
            }
        }

        #endregion

        #region From Integer and Double to String

        private static string IntegerFormat
        {
            get
            {
                // A custom numeric format with group separators and at least one digit. For
                // example, 1234567 gives "1,234,567", 0 gives "0" and -1500 gives "-1,500". The
                // separator follows the current culture.
                return "#,###,###,###,###,###,###,###,###,####,##0";
            }
        }

        private static string ProbabilityFormat
        {
            get
            {
                // Always six decimals, with rounding. For example, 0.5 gives "0.500000" and
                // 0.1234567 gives "0.123457".
                return "0.000000";
            }
        }

        public static string ToCorpusFormat(this long corpusNumber)
        {
            return corpusNumber.ToString(IntegerFormat);
        }

        public static string ToProbabilityFormat(this double probability)
        {
            return probability.ToString(ProbabilityFormat);
        }

        #endregion

        #region EnsureVisualText

        /// <summary>
        /// Ensures the visual text.
        /// </summary>
        /// <param name="inputText">The input text.</param>
        /// <returns>
        /// The new text to be shown.
        /// </returns>
        internal static string EnsureVisualText(this string inputText)
        {
            //Fixes the problem of the '&' character on Labels.
            if (!string.IsNullOrWhiteSpace(inputText))
            {
                // Only a text that is exactly "&" is doubled, so a label shows the ampersand
                // instead of treating it as a mnemonic prefix. A text like "a&b" is returned
                // unchanged.
                if (string.Compare(inputText, "&", true) == 0 ||
                    string.Compare(inputText, "&", true) == 0)
                {
                    inputText = "&&";
                }

                // The same doubling for the quoted form "\"&\"". Null or whitespace input is
                // returned as given.
                if (string.Compare(inputText, "\"&\"", true) == 0 ||
                    string.Compare(inputText, "\"&\"", true) == 0)
                {
                    inputText = "\"&&\"";
                }
            }

            return inputText;
        }

        #endregion

        #region Extension Methods for TableLayout

        /// <summary>
        /// Move the columns on the left to the right based on the column index (onlu one column at a time).
        /// </summary>
        /// <param name="tableLayoutPanel">Name of the tableLayoutPanel.</param>
        /// <param name="columnIndex">Index of the column to start moving onwards.</param>
        /// <param name="shift">The shift to do to the columns on the right (-1 moves the control to the nearest left and viceversa).</param>
        /// <param name="includeColumnIndex">if set to <c>true</c> [include column index].</param>
        public static void MoveColumns(this TableLayoutPanel tableLayoutPanel, int columnIndex, int shift, bool includeColumnIndex)
        {
            // The guard needs columnIndex and shift to be below ColumnCount. No columns are added,
            // so a shift that pushes a control past the last column is passed straight to
            // SetCellPosition.
            if (tableLayoutPanel != null &&
                tableLayoutPanel.ColumnCount > columnIndex &&
                tableLayoutPanel.ColumnCount > shift)
            {
                foreach (Control control in tableLayoutPanel.Controls)
                {
                    TableLayoutPanelCellPosition tableLayoutPanelCellPosition = tableLayoutPanel.GetCellPosition(control);

                    // Example: with columnIndex 2, shift 1 and includeColumnIndex false, controls
                    // in column 3 and beyond move one column right and column 2 stays put. With
                    // true, column 2 moves as well.
                    if ((tableLayoutPanelCellPosition.Column > columnIndex && !includeColumnIndex) ||
                        (tableLayoutPanelCellPosition.Column >= columnIndex && includeColumnIndex))
                    {
                        tableLayoutPanelCellPosition.Column = tableLayoutPanelCellPosition.Column + shift;

                        // GetCellPosition returns a struct copy, so the changed position only
                        // takes effect through SetCellPosition.
                        tableLayoutPanel.SetCellPosition(control, tableLayoutPanelCellPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Move the rows below to the bottom based on the row index (onlu one row at a time).
        /// </summary>
        /// <param name="tableLayoutPanel">Name of the tableLayoutPanel.</param>
        /// <param name="rowIndex">Index of the row to start moving onwards.</param>
        /// <param name="shift">The shift to do to the rows below (-1 moves the control to the nearest top and viceversa).</param>
        /// <param name="includeRowIndex">if set to <c>true</c> [include row index]</param>
        public static void MoveRows(this TableLayoutPanel tableLayoutPanel, int rowIndex, int shift, bool includeRowIndex)
        {
            // The row counterpart of MoveColumns, with the same guard. For example, rowIndex 1,
            // shift -1 and includeRowIndex false move rows 2 and above up by one.
            if (tableLayoutPanel != null &&
                tableLayoutPanel.RowCount > rowIndex &&
                tableLayoutPanel.RowCount > shift)
            {
                foreach (Control control in tableLayoutPanel.Controls)
                {
                    TableLayoutPanelCellPosition tableLayoutPanelCellPosition = tableLayoutPanel.GetCellPosition(control);

                    if ((tableLayoutPanelCellPosition.Row >= rowIndex && includeRowIndex) ||
                        (tableLayoutPanelCellPosition.Row > rowIndex && !includeRowIndex))
                    {
                        tableLayoutPanelCellPosition.Row = tableLayoutPanelCellPosition.Row + shift;

                        tableLayoutPanel.SetCellPosition(control, tableLayoutPanelCellPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all controls in the table layout.
        /// </summary>
        /// <param name="tableLayoutPanel">Name of the tableLayoutPanel.</param>
        public static void RemoveAllControls(this TableLayoutPanel tableLayoutPanel)
        {
            if (tableLayoutPanel != null)
            {
                // Visits every cell by column and then by row. Each occupant is removed and
                // disposed, and a control spanning several cells is found only once because it is
                // gone after removal.
                for (int columnIndex = 0; columnIndex < tableLayoutPanel.ColumnCount; columnIndex++)
                {
                    for (int rowIndex = 0; rowIndex < tableLayoutPanel.RowCount; rowIndex++)
                    {
                        Control control = tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);

                        if (control != null)
                        {
                            tableLayoutPanel.Controls.Remove(control);

                            control.Dispose();
                        }
                    }
                }

                // The panel itself is disposed too, so callers must not reuse it. Setting the
                // parameter to null only clears the local copy, and the caller's reference is
                // unchanged.
                tableLayoutPanel.Dispose();
                tableLayoutPanel = null;
            }
        }

        /// <summary>
        /// Removes all controls at column index in the table layout.
        /// </summary>
        /// <param name="tableLayoutPanel">Name of the tableLayoutPanel.</param>
        /// <param name="columnIndex">Index of the column.</param>
        public static void RemoveAllControlsAtColumnIndex(this TableLayoutPanel tableLayoutPanel, int columnIndex)
        {
            // Only the upper bound is checked. Empty cells in the column are skipped, and the
            // column itself stays in the panel.
            if (tableLayoutPanel != null &&
                columnIndex < tableLayoutPanel.ColumnCount)
            {
                for (int rowIndex = 0; rowIndex < tableLayoutPanel.RowCount; rowIndex++)
                {
                    Control control = tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);

                    if (control != null)
                    {
                        tableLayoutPanel.Controls.Remove(control);

                        control.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Removes all controls at row index in the table layout.
        /// </summary>
        /// <param name="tableLayoutPanel">Name of the tableLayoutPanel.</param>
        /// <param name="rowIndex">Index of the row.</param>
        public static void RemoveAllControlsAtRowIndex(this TableLayoutPanel tableLayoutPanel, int rowIndex)
        {
            // Clears the occupants of one row and leaves the row count unchanged, with the same
            // checks as the column version.
            if (tableLayoutPanel != null &&
                rowIndex < tableLayoutPanel.RowCount)
            {
                for (int columnIndex = 0; columnIndex < tableLayoutPanel.ColumnCount; columnIndex++)
                {
                    Control control = tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);

                    if (control != null)
                    {
                        tableLayoutPanel.Controls.Remove(control);

                        control.Dispose();
                    }
                }
            }
        }

        #endregion

        #region GetColorFromState

        /// <summary>
        /// Gets the color from state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>The color from state</returns>
        public static Color GetColorFromState(this CAKEElementState state)
        {
            // Deleted, new and modified states get their own colour settings. Every other state
            // falls to the default branch and gets the loaded-from-database colour.
            Color color = Settings.Default.DBLoadedColor;

            switch (state)
            {
                case CAKEElementState.Deleted:
                    color = Settings.Default.DeletedColor;
                    break;
                case CAKEElementState.NEW:
                    color = Settings.Default.NewElementColor;
                    break;
                case CAKEElementState.Modified:
                    color = Settings.Default.UpdatedColor;
                    break;
                default:
                    color = Settings.Default.DBLoadedColor;
                    break;
            }

            return color;
        }

        #endregion

        #region GetSlotRestrictionSetupImage

        /// <summary>
        /// Gets the slot restriction setup image.
        /// </summary>
        /// <param name="slotRestrictionSetup">The slot restriction setup.</param>
        /// <param name="changeSlotRestrictionToolStripMenuItem">The change slot restriction tool strip menu item.</param>
        public static void GetSlotRestrictionSetupImage(this SlotRestrictionSetup slotRestrictionSetup, ToolStripMenuItem changeSlotRestrictionToolStripMenuItem)
        {
            if (slotRestrictionSetup != null)
            {
                // Picks the menu item's icon from the restriction type. An unlisted type, or a
                // null setup, leaves the current image in place.
                switch (slotRestrictionSetup.GetSlotRestrictionType())
                {
                    case SlotRestrictionType.Pattern:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.Pattern24;
                        break;
                    case SlotRestrictionType.SemanticCluster:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.SemanticCluster;
                        break;
                    case SlotRestrictionType.SemanticAndTermTag:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.SemanticAndTermTag;
                        break;
                    case SlotRestrictionType.Term:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.TermImage;
                        break;
                    case SlotRestrictionType.Tag:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.TermTagGreen;
                        break;
                    case SlotRestrictionType.Text:
                        changeSlotRestrictionToolStripMenuItem.Image = Resources.TextImage;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region GetFormat of the Original Term

        /// <summary>
        /// Gets the optional format.
        /// </summary>
        /// <param name="originalTerm">The original term.</param>
        /// <returns>The string</returns>
        public static string GetOptionalFormat(this string originalTerm)
        {
            // A null term is formatted as an empty string, which gives " ?". The other format
            // helpers behave the same way.
            return string.Format(OPTIONAL_FORMAT, originalTerm);
        }

        /// <summary>
        /// Gets the repetitive format.
        /// </summary>
        /// <param name="originalTerm">The original term.</param>
        /// <returns>The string</returns>
        public static string GetRepetitiveFormat(this string originalTerm)
        {
            return string.Format(REPETITIVE_FORMAT, originalTerm);
        }

        /// <summary>
        /// Gets the optional and repetitive format.
        /// </summary>
        /// <param name="originalTerm">The original term.</param>
        /// <returns>The string</returns>
        public static string GetOptionalAndRepetitiveFormat(this string originalTerm)
        {
            return string.Format(OPTIONAL_AND_REPETITIVE_FORMAT, originalTerm);
        }

        /// <summary>
        /// Gets the wildcard format.
        /// </summary>
        /// <param name="originalTerm">The original term.</param>
        /// <returns>The string</returns>
        public static string GetWildcardFormat(this string originalTerm)
        {
            return string.Format(WILDCARD_FORMAT, originalTerm);
        }

        /// <summary>
        /// Gets the opposite format.
        /// </summary>
        /// <param name="originalTerm">The original term.</param>
        /// <returns>The string</returns>
        public static string GetOppositeFormat(this string originalTerm)
        {
            return string.Format(OPPOSITE_FORMAT, originalTerm);
        }

        #endregion

        #region Extensions for TextBox Control

        /// <summary>
        /// Selects the all text.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        public static void SelectAllText(this TextBox textBox)
        {
            if (textBox != null)
            {
                // Selects from position 0 to the end of the text, then activates the box so the
                // selection is visible.
                textBox.SelectionStart = 0;
                textBox.SelectionLength = textBox.Text.Length;
                textBox.Select();
            }
        }

        /// <summary>
        /// Automatic completed TextBox based on DataTable which the TextBox's name is equal to the columnName.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <param name="autoCompletedDataTable">The auto completed data table.</param>
        /// <param name="columnName">Name of the column.</param>
        public static void AutoCompletedTextBox(this TextBox textBox, DataTable autoCompletedDataTable, string columnName)
        {
            // Does nothing for a null table. Otherwise the shared DomainReuser helper builds the
            // suggestions from the named column.
            if (autoCompletedDataTable != null)
            {
                Cake.DomainReuser.BLL.Extensions.AutoCompletedDataTable(textBox, autoCompletedDataTable, columnName);
            }
        }

        #endregion
        #region Extension for DataGridView Checkbox

        /// <summary>
        /// Gets the checkbox value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sender">The sender.</param>
        /// <param name="datagrid">The datagrid.</param>
        public static void GetCheckboxValue<T>(object sender, System.Windows.Controls.DataGrid datagrid) where T : CAKEElement
        {
            // The sender is cast directly to a WPF DataGridCell. The row holding the clicked cell
            // is selected first, so the checkbox change below applies to it.
            System.Windows.Controls.DataGridCell dataGridCell = (System.Windows.Controls.DataGridCell)sender;
            if (dataGridCell != null)
            {
                changeSelectedItem(dataGridCell, datagrid);
            }
            if (dataGridCell != null && dataGridCell.Content is System.Windows.Controls.CheckBox)
            {
                // Passes the opposite of the checkbox's current IsChecked value as the new flag
                // for every selected row.
                CheckedMenuItem_Click<T>(!((System.Windows.Controls.CheckBox)dataGridCell.Content).IsChecked.Value, datagrid);
            }
        }

        private static void changeSelectedItem(System.Windows.Controls.DataGridCell cell, System.Windows.Controls.DataGrid datagrid)
        {
            if (cell != null && datagrid != null)
            {
                // Walks up from the cell to its row container. If no row is found, the grid's
                // selection is left as it was.
                System.Windows.Controls.DataGridRow row = System.Windows.Controls.DataGridRow.GetRowContainingElement(cell);
                if(row != null)
                {
                    datagrid.SelectedItem = row.Item;
                }
            }
        }
        
        public static void CheckedMenuItem_Click<T>(bool check, System.Windows.Controls.DataGrid datagrid) where T : CAKEElement
        {
            if (datagrid != null && 
                datagrid.SelectedItems != null && datagrid.SelectedItems.Count > 0)
            {
                // Every selected row item is cast to T and given the same flag, so a multi-row
                // selection changes all of its rows together.
                foreach (object item in datagrid.SelectedItems)
                {
                    ((T)item).SelectedCakeElement = check;
                }
            }
        }

        /// <summary>
        /// Collects each element whose SelectedCakeElement flag is true. The result is an empty set
        /// for a null or empty dictionary, never null.
        /// </summary>
        public static HashSet<T> GetSelectedCakeElementsForCheckBox<T>(CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            HashSet<T> selectedCakeElements = new HashSet<T>();

            if (cakeElements != null && cakeElements.Values.Count > 0)
            {
                foreach (T cake in cakeElements.Values)
                {
                    if (cake.SelectedCakeElement == true)
                    {
                        selectedCakeElements.Add(cake);
                    }
                }
            }

            return selectedCakeElements;
        }

        /// <summary>
        /// Sets the flag back to true on every element in the set. Passing in the set returned by
        /// GetSelectedCakeElementsForCheckBox restores those checkmarks after the flags have been
        /// cleared.
        /// </summary>
        public static void RecuperateCheckboxStatesDatagrid<T>(HashSet<T> cakeElements) where T : CAKEElement
        {
            if (cakeElements != null)
            {
                foreach (T cake in cakeElements)
                {
                    cake.SelectedCakeElement = true;
                }
            }
        }

        /// <summary>
        /// Clears the properties checkbox in data grid.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cakeElements">The cake elements.</param>
        public static void ClearPropertiesCheckboxInDataGrid<T>(CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            // Resets the flag to false on every element, so GetSelectedCakeElementsForCheckBox
            // returns an empty set afterward.
            if (cakeElements != null && cakeElements.Values.Count > 0)
            {
                foreach (T cake in cakeElements.Values)
                {
                    cake.SelectedCakeElement = false;
                }
            }
        }

        /// <summary>
        /// Checks the collection is observable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection.</param>
        public static void CheckCollectionIsObservable<T>(CakeIntegerDictionary<T> collection) where T : CAKEElement
        {
            // WorksAsObservable is written only when it differs from the wanted value. A null
            // collection is ignored.
            if (collection != null && !collection.WorksAsObservable)
            {
                collection.WorksAsObservable = true;
            }
        }

        /// <summary>
        /// Checks the collection is not observable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection.</param>
        public static void CheckCollectionIsNotObservable<T>(CakeIntegerDictionary<T> collection) where T : CAKEElement
        {
            // The opposite of CheckCollectionIsObservable: it turns the flag off only when it is
            // on.
            if (collection != null && collection.WorksAsObservable)
            {
                collection.WorksAsObservable = false;
            }
        }

        #endregion
        #endregion

    }
}
