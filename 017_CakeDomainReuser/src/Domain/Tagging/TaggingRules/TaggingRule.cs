/*
 * Runs a modal dialog that edits one clarifier rule (description, enabled flag and weight) and
 * lists the rule's elements in a read-only grid. Init must run after construction: it stores the
 * rule and insert flag, loads the rule-type lookup and builds a sorted DataView over the rule's
 * element table. The grid has no data source, so its rows are counted from that view and each
 * cell's text comes from GetResultValue. Add, edit, duplicate and delete go through dialogs or
 * repository calls and then rebuild the view. Accept validates and saves the header fields, while
 * Cancel deletes the rule again when it was created for an insert.
 */
namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.Utilities;
    using Cake.Engine.ClarifierRulesDAL;
    using System.Collections.Generic;
    using System.Linq;
    using Cake.Engine.Enums;
    using Cake.DomainReuser.Properties;
    using KnowledgeManager.PL.Base;

    public partial class TaggingRule : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Format string taken from the counter label's designer text in Init; Refresh puts the
        /// grid's row count into it and writes the result back to the label.
        /// </summary>
        private string numTaggingRulesBitFormat;

        /// <summary>
        /// Sorted view over the rule's element table, rebuilt on every load; grid row i shows view
        /// row i, so every grid index used here is also a view index.
        /// </summary>
        private System.Data.DataView taggingRulesBitDataView;

        /// <summary>
        /// Column that currently shows the sort glyph; set to positionColumn on the first load and
        /// then updated by the sort helper through ref.
        /// </summary>
        private DataGridViewColumn currentColumn;

        /// <summary>
        /// Direction of the current sort, kept together with currentColumn and resultSortExpression
        /// so they all describe the same sort.
        /// </summary>
        private SortOrder currentSort;

        /// <summary>
        /// Sort expression used when the view is built, e.g. "Position ASC" on the first load; it
        /// is kept across reloads so a refresh keeps the user's chosen order.
        /// </summary>
        private string resultSortExpression;

        /// <summary>
        /// Passed by ref to the grid's header-click sort helper and not read anywhere else in this
        /// class.
        /// </summary>
        private CAKEElement taggingRuleBit;

        /// <summary>
        /// Rule whose header fields and elements are edited; Init may replace a null rule with a
        /// newly inserted blank one, and Cancel sets it to null once that rule has been deleted.
        /// </summary>
        private ClarifierRule editingTaggingRule;

        /// <summary>
        /// When true, Cancel deletes editingTaggingRule from the repository instead of just closing
        /// the dialog.
        /// </summary>
        private bool isInsert;

        /// <summary>
        /// Rule-type rows loaded in Init; GetResultValue looks up a type Id here to show its name
        /// in the Type column.
        /// </summary>
        private ClarifierRulesDataSet.ClarifierRuleTypeDataTable types;

        /// <summary>
        /// Gets the tagging rule being edited.
        /// </summary>
        /// <value>The tagging rule.</value>
        public ClarifierRule EditingTaggingRule
        {
            // Null until Init runs, and null again after Cancel has deleted an inserted rule.
            get { return editingTaggingRule; }
        }

        /// <summary>
        /// Builds the controls, sets up the grid and loads the error messages; the dialog holds no
        /// rule until Init is called.
        /// </summary>
        public TaggingRule()
        {
            // Must come first, since every following line works on controls that
            // InitializeComponent creates.
            InitializeComponent();



            // Shared grid setup from the base library; it runs before the header tweaks below so
            // those tweaks are applied last.
            taggingRulesElementsDataGridView.InitializeForKnowledgeManager(true);
            // Id and position cells are right-aligned in the designer, so their headers are
            // right-aligned to line up with them; the deny header is aligned the same way.
            idColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            positionColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            denyColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Walks the control tree that InitializeComponent built, so it cannot move above that
            // call.
            LoadLocalizedErrorMessagesForControlCollection(Controls);
            // Clears error marks right after loading, so the dialog opens with no error icons even
            // though the designer attaches resource error strings to some controls.
            ClearErrorMessagesForControlCollection(Controls);
        }

        /// <summary>
        /// Returns false if the base Init with the data store fails or any step below throws;
        /// otherwise the form shows the rule's values and its elements. With a null taggingRule a
        /// blank rule is inserted first and becomes editingTaggingRule.
        /// </summary>
        public bool Init(DataStore dataStore, ClarifierRule taggingRule, bool isInsert)
        {
            // The base Init must succeed before anything else runs; on failure nothing on the form
            // is changed and false is returned.
            bool isInit = Init(dataStore);
            if (isInit==true)
            {
                try
                {
                    this.isInsert = isInsert;
                    editingTaggingRule = taggingRule;

                    // Must be read before the first grid load, because Refresh overwrites the
                    // label's text with the formatted count and the template would be lost.
                    numTaggingRulesBitFormat = taggingRulesElementsNumberLabel.Text;

                    // Loaded before the grid is filled, because GetResultValue needs the type rows
                    // to name the Type column.
                    types = dataStore.ClarifierRules.GetClarifierRuleTypes();
                    if (editingTaggingRule == null)
                    {
                        editingTaggingRule = dataStore.ClarifierRules.InsertBlankClarifierRule();
                    }

                    if (editingTaggingRule != null)
                    {
                        descriptionTextBox.Text = editingTaggingRule.Description;
                        enabledCheckBox.Checked = editingTaggingRule.Enabled;
                        // A weight outside the NumericUpDown's range throws here; the catch below
                        // logs it and Init returns false.
                        weightNumericUpDown.Value = editingTaggingRule.Rule_Weight;
                    }

                    // Uses the taggingRule argument as it was passed in, not the
                    // editingTaggingRule field, so a blank rule inserted above is not what gets
                    // loaded here.
                    LoadTaggingRulesBitDataGridView(taggingRule);
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    isInit = false;
                }
            }

            return isInit;
        }

        #region Ventos

        #region taggingRulesElementsDataGridView
        /// <summary>
        /// Supplies cell text when the grid asks for it: the grid column's DataPropertyName is
        /// matched to a column of the view's table by name and the text is built by GetResultValue.
        /// Requests for headers, rows past the view, or grid columns with no matching table column
        /// leave e.Value unset.
        /// </summary>
        private void taggingRulesBitDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Header cells have index -1 and the grid may ask for a row the rebuilt view no
                // longer holds; both are filtered out here before the view is indexed.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < taggingRulesBitDataView.Count
                    && !String.IsNullOrEmpty(taggingRulesElementsDataGridView.Columns[e.ColumnIndex].DataPropertyName))
                {
                    if (taggingRulesBitDataView.Table.Columns[taggingRulesElementsDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                    {
                        e.Value = GetResultValue(e.RowIndex, taggingRulesBitDataView.Table.Columns[taggingRulesElementsDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
            }
        }

        private void taggingRulesBitDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting rebuilds the view through the shared helper instead of sorting grid rows,
            // since the grid only reads from the view.
            SortDataGrid(e.ColumnIndex);
        }

        /// <summary>
        /// Double-clicking a data row edits that element; a double-click on the header row has
        /// RowIndex -1 and does nothing.
        /// </summary>
        private void taggingRulesElementsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (0 <= e.RowIndex && e.RowIndex < taggingRulesElementsDataGridView.RowCount)
                {
                    // Narrows the selection to the clicked row first, because
                    // EditTaggingRuleElement edits the lowest-indexed selected row and an older
                    // multi-selection would otherwise win.
                    taggingRulesElementsDataGridView.SetSelectedRow(e.RowIndex);
                    EditTaggingRuleElement();
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(),
                    Resources.CANNOT_EDIT_TAGGING_RULE,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        #region cancelButton
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }
        #endregion
        #region okButton
        private void okButton_Click(object sender, EventArgs e)
        {
            Accept();
        }
        #endregion
        #region addTaggingRulesElementsToolStripMenuItem
        private void addTaggingRulesElementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddTaggingRuleElement();
        }
        #endregion
        #region editTaggingRuleElementToolStripMenuItem
        private void editTaggingRuleElementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditTaggingRuleElement();
        }
        #endregion
        #region deleteTaggingRulesElementsToolStripMenuItem
        private void deleteTaggingRulesElementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteTaggingRuleElement();
        }
        #endregion
        #region duplicateTaggingRuleToolStripMenuItem
        private void duplicateTaggingRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DuplicateTaggingRuleElement();
        }
        #endregion
        #region refreshToolStripMenuItem
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloads from the repository with the current sort kept, so changes made outside this
            // grid show up.
            LoadTaggingRulesBitDataGridView(editingTaggingRule);
        }
        #endregion
        #region taggingRulesBitContextMenuStrip
        /// <summary>
        /// Runs each time the menu opens: edit, delete and duplicate are enabled only while at
        /// least one row is selected, and the other items stay enabled.
        /// </summary>
        private void taggingRulesElementsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool isSelectionEnabled = (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0);
            editTaggingRuleElementToolStripMenuItem.Enabled = isSelectionEnabled;
            deleteTaggingRulesElementsToolStripMenuItem.Enabled = isSelectionEnabled;
            duplicateTaggingRuleToolStripMenuItem.Enabled = isSelectionEnabled;
        }
        #endregion
        #region selectAllToolStripMenuItem
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            taggingRulesElementsDataGridView.SelectAll();
        }
        #endregion
        #region unselectAllToolStripMenuItem
        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            taggingRulesElementsDataGridView.ClearSelection();
        }
        #endregion
        #region copyRowDataToClipboardToolStripMenuItem
        /// <summary>
        /// Copies the selected cells in the grid's clipboard format; with no selection nothing is
        /// copied.
        /// </summary>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0)
                {
                    Clipboard.SetDataObject(taggingRulesElementsDataGridView.GetClipboardContent());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException externalException)
            {
                LogV15.GetInstance().WriteException(externalException);
            }
        }
        #endregion

        private void taggingRulesElementsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shared helper that receives the mouse button and cell of every mouse-down in the
            // grid.
            taggingRulesElementsDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void taggingRulesElementsDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes each typed character, the view and column index 0 to the shared selection
            // helper.
            taggingRulesElementsDataGridView.SetSelectedInDataGridView(taggingRulesBitDataView, 0, e.KeyChar);
        }
        #endregion

        private void taggingRulesElementsDataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // F2 opens the same edit dialog as the menu item and double-click.
            if (e.KeyCode == Keys.F2)
            {
                EditTaggingRuleElement();
            }
        }
        #region Methods
        /// <summary>
        /// Empties the grid, fetches the rule's element table again and, if it is not null, builds
        /// a new sorted view and sets the grid's row count from it; the counter label is updated
        /// either way. When the table is null the grid stays empty and the old view is kept.
        /// </summary>
        private void LoadTaggingRulesBitDataGridView(ClarifierRule editingTaggingRule)
        {
            // Dropping to zero rows first makes the grid discard cached cells before the view it
            // reads from is replaced.
            taggingRulesElementsDataGridView.RowCount = 0;
            ClarifierRulesDataSet.ClarifierRulesBitDataTable taggingRuleBitDataTable = dataStore.ClarifierRules.GetClarifierRulesBitForDataGridViewFromClarifierRule(editingTaggingRule);
            if (taggingRuleBitDataTable != null)
            {
                // Only the first load sets the default sort (Position ascending) and its header
                // glyph; later loads reuse whatever sort is stored.
                if (string.IsNullOrEmpty(resultSortExpression))
                {
                    resultSortExpression = positionColumn.DataPropertyName + " ASC";
                    currentColumn = positionColumn;
                    currentSort = SortOrder.Ascending;
                    currentColumn.HeaderCell.SortGlyphDirection = currentSort;
                }

                // CurrentRows leaves out deleted rows, so elements marked deleted in the table are
                // not counted or shown.
                taggingRulesBitDataView = new System.Data.DataView(taggingRuleBitDataTable, string.Empty, resultSortExpression, System.Data.DataViewRowState.CurrentRows);
                taggingRulesElementsDataGridView.RowCount = taggingRulesBitDataView.Count;
            }
            Refresh();
        }

        /// <summary>
        /// Builds the display text for one cell of view row tableRow and also colours that grid row
        /// from its element's state. Returns an empty string when the view or column is null or the
        /// row is past the view's end.
        /// </summary>
        private string GetResultValue(int tableRow, System.Data.DataColumn column)
        {
            string resultValue = String.Empty;
            if (taggingRulesBitDataView != null && column != null)
            {
                if (taggingRulesBitDataView.Count > tableRow)
                {
                    ClarifierRulesDataSet.ClarifierRulesBitDataTable taggingRulesDataTable = (ClarifierRulesDataSet.ClarifierRulesBitDataTable)taggingRulesBitDataView.Table;
                    ClarifierRulesDataSet.ClarifierRulesBitRow taggingRulesBitRow = (ClarifierRulesDataSet.ClarifierRulesBitRow)taggingRulesBitDataView[tableRow].Row;
                    // Colours the row on every cell request, so a row takes on a changed state the
                    // next time any of its cells is drawn.
                    taggingRulesElementsDataGridView.ChangeBackGroundColor(tableRow, taggingRulesBitRow.ClarifierRulesBit.State.GetColorFromState());

                    // The element kind decides which of the term, tag and grammatical columns
                    // apply; columns that do not apply to the kind show the NONE resource.
                    ClarifierRuleBitKind taggingRuleBitKind = (ClarifierRuleBitKind)taggingRulesBitRow.ClarifierRulesBit.Type;

                    if (column == taggingRulesDataTable.IdColumn)
                    {
                        resultValue = taggingRulesBitRow.Id.ToString();
                    }
                    else if (column == taggingRulesDataTable.TypeColumn)
                    {
                        if (taggingRulesBitRow.IsTypeNull())
                        {
                            resultValue = string.Empty;
                        }
                        else
                        {
                            // Looks up the type name by Id; for example Type 3 with no row of Id 3
                            // in types gives null here, and the fallback below shows "3".
                            resultValue = types.Cast<ClarifierRulesDataSet.ClarifierRuleTypeRow>().Where(typeRow => typeRow.Id == taggingRulesBitRow.Type).Select(typeRow => typeRow.Name).FirstOrDefault();
                            if (resultValue == null)
                            {
                                resultValue = taggingRulesBitRow.Type.ToString();
                            }
                        }
                    }
                    else if (column == taggingRulesDataTable.TermNameColumn)
                    {
                        // Terms are shown only for the two lexical evidence kinds and the lexical
                        // constraint; a term that is null there shows NONE_TERM instead of NONE.
                        if (taggingRuleBitKind == ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.NEGATIVE_LEXICAL_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.LEXICAL_CONSTRAIN)
                        {
                            if (taggingRulesBitRow.IsTermNameNull())
                            {
                                resultValue = Cake.DomainReuser.Properties.Resources.NONE_TERM;
                            }
                            else
                            {
                                resultValue = taggingRulesBitRow.TermName;
                            }
                        }
                        else
                        {
                            resultValue = Cake.DomainReuser.Properties.Resources.NONE;
                        }
                    }
                    else if (column == taggingRulesDataTable.RuleFamilyNameColumn)
                    {
                        // The tag applies to lexical evidence, semantic evidence and grammatical
                        // constraint elements; for example a SEMANTIC_EVIDENCE row shows its
                        // RuleFamilyName, or NONE_TAG if that is null.
                        if (taggingRuleBitKind == ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.NEGATIVE_LEXICAL_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.SEMANTIC_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.GRAMMATICAL_CONSTRAIN)
                        {
                            if (taggingRulesBitRow.IsRuleFamilyNameNull())
                            {
                                resultValue = Cake.DomainReuser.Properties.Resources.NONE_TAG;
                            }
                            else
                            {
                                resultValue = taggingRulesBitRow.RuleFamilyName;
                            }
                        }
                        else
                        {
                            resultValue = Cake.DomainReuser.Properties.Resources.NONE;
                        }
                    }
                    else if (column == taggingRulesDataTable.GrammaticalNameColumn)
                    {
                        // The grammatical name applies only to morpho-syntactic evidence and
                        // grammatical constraint elements, with NONE_CLUSTER for a null value.
                        if (taggingRuleBitKind == ClarifierRuleBitKind.MORPHO_SYNTACTIC_EVIDENCE || taggingRuleBitKind == ClarifierRuleBitKind.GRAMMATICAL_CONSTRAIN)
                        {
                            if (taggingRulesBitRow.IsGrammaticalNameNull())
                            {
                                resultValue = Cake.DomainReuser.Properties.Resources.NONE_CLUSTER;
                            }
                            else
                            {
                                resultValue = taggingRulesBitRow.GrammaticalName;
                            }
                        }
                        else
                        {
                            resultValue = Cake.DomainReuser.Properties.Resources.NONE;
                        }
                    }
                    else if (column == taggingRulesDataTable.PositionColumn)
                    {
                        if (taggingRulesBitRow.IsPositionNull())
                        {
                            resultValue = string.Empty;
                        }
                        else
                        {
                            resultValue = taggingRulesBitRow.Position.ToString();
                        }
                    }
                    else if (column == taggingRulesDataTable.Rule_DenyColumn)
                    {
                        if (taggingRulesBitRow.IsRule_DenyNull())
                        {
                            resultValue = string.Empty;
                        }
                        else
                        {
                            // Shows the stored value's text; the designer's deny check-box column
                            // maps "1" to checked and "0" to unchecked.
                            resultValue = taggingRulesBitRow.Rule_Deny.ToString();
                        }
                    }
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Hands the column and the sort state to the shared header-click helper, which may update
        /// the view, column, order and expression through ref; its returned flag is not used here.
        /// </summary>
        private void SortDataGrid(int columnIndex)
        {
            bool sortCompleted = taggingRulesElementsDataGridView.ColumnHeaderMouseClicked(columnIndex, ref taggingRulesBitDataView,
                "ClarifierRulesBit", ref currentColumn, ref currentSort,
                this, ref resultSortExpression, ref taggingRuleBit);
        }

        /// <summary>
        /// Selects the grid row whose element is selectedClarifierRuleBit, found through the view's
        /// "ClarifierRulesBit" column.
        /// </summary>
        private void SetSelected(ClarifierRule_BIT selectedClarifierRuleBit)
        {
            taggingRulesElementsDataGridView.SetSelectedRow(taggingRulesBitDataView, selectedClarifierRuleBit, "ClarifierRulesBit");
        }

        /// <summary>
        /// Opens the element dialog in insert mode for editingTaggingRule; on OK the grid is
        /// reloaded and the new element is selected. Any exception is logged and reported, and the
        /// cursor is reset in finally on every path.
        /// </summary>
        private void AddTaggingRuleElement()
        {
            try
            {
                TaggingRulesElement taggingRulesElement = new TaggingRulesElement();
                // The null element and true flag put the element dialog in insert mode for the
                // rule being edited.
                taggingRulesElement.Init(dataStore, null, editingTaggingRule, true);
                // The element dialog's progress and status requests are forwarded to this form's
                // own handlers.
                taggingRulesElement.InitProgressNeeded += InitProgressNeeded_Internal;
                taggingRulesElement.NextProgressBarValueNeeded += NextProgressBarValueNeeded_Internal;
                taggingRulesElement.FinalizeProgressBarValueNeeded += FinalizeProgressBarValueNeeded_Internal;
                taggingRulesElement.SetStatusNeeded += SetStatusNeeded_Internal;
                Cursor = Cursors.WaitCursor;
                if (taggingRulesElement.ShowDialog() == DialogResult.OK)
                {
                    // Reloads before selecting, so the new element has a row in the rebuilt view
                    // that SetSelected can find.
                    LoadTaggingRulesBitDataGridView(editingTaggingRule);
                    SetSelected(taggingRulesElement.EditingTaggingRuleElement);
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(),
                    Resources.CANNOT_INSERT_TAGGING_RULE,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Edits the lowest-indexed selected element as a plain edit.
        /// </summary>
        private void EditTaggingRuleElement()
        {
            EditTaggingRuleElement(false, null);
        }

        /// <summary>
        /// Opens the element dialog for the lowest-indexed selected row; with no selection nothing
        /// happens. If a duplicate is cancelled, the grid is reloaded and originalTaggingRule is
        /// selected again when it is given.
        /// </summary>
        private void EditTaggingRuleElement(bool isDuplicate, ClarifierRule_BIT originalTaggingRule)
        {
            try
            {
                if (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0)
                {
                    // Selected rows come back in selection order, so they are sorted by index and
                    // the first one is used; for example a selection of rows 5 and 2 edits row 2.
                    List<int> selectedIndexes = taggingRulesElementsDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index)
                                                                                             .Select(gridRow => gridRow.Index).ToList<int>();
                    ClarifierRule_BIT taggingRuleElement = ((ClarifierRulesDataSet.ClarifierRulesBitRow)taggingRulesBitDataView[selectedIndexes.First()].Row).ClarifierRulesBit;
                    TaggingRulesElement taggingRulesElement = new TaggingRulesElement();
                    taggingRulesElement.InitProgressNeeded += InitProgressNeeded_Internal;
                    taggingRulesElement.NextProgressBarValueNeeded += NextProgressBarValueNeeded_Internal;
                    taggingRulesElement.FinalizeProgressBarValueNeeded += FinalizeProgressBarValueNeeded_Internal;
                    taggingRulesElement.SetStatusNeeded += SetStatusNeeded_Internal;
                    // The progress handlers above are attached before Init, so any progress that
                    // Init reports reaches this form.
                    taggingRulesElement.Init(dataStore, taggingRuleElement, editingTaggingRule, isDuplicate);
                    if (taggingRulesElement.ShowDialog() == DialogResult.OK)
                    {
                        SetSelected(taggingRulesElement.EditingTaggingRuleElement);
                        LoadTaggingRulesBitDataGridView(editingTaggingRule);
                    }
                    else if (isDuplicate)
                    {
                        LoadTaggingRulesBitDataGridView(editingTaggingRule);
                        if (originalTaggingRule != null)
                        {
                            SetSelected(originalTaggingRule);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(),
                    Resources.CANNOT_EDIT_TAGGING_RULE,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Confirms and deletes every selected element, then either reloads the grid with a success
        /// message or shows a failure message. selectionError silences that failure message when
        /// nothing was selected or the user cancelled; an exception clears it so the failure is
        /// shown.
        /// </summary>
        private void DeleteTaggingRuleElement()
        {
            bool deleted = false;
            bool selectionError = false;
            string successMessage = null;

            #region Ask
            try
            {
                string deleteMessage = null;
                if (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0)
                {
                    // One selected row uses the singular messages; otherwise the count is put into
                    // the plural format strings, e.g. 3 rows gives the "N" messages with 3.
                    if (taggingRulesElementsDataGridView.SelectedRows.Count == 1)
                    {
                        deleteMessage = Resources.DELETE_1_TAGGING_RULE_QUESTION;
                        successMessage = Resources.DELETE_1_TAGGING_RULE_OK;
                    }
                    else
                    {
                        deleteMessage = string.Format(Resources.DELETE_N_TAGGING_RULES_QUESTION_FORMAT, taggingRulesElementsDataGridView.SelectedRows.Count);
                        successMessage = string.Format(Resources.DELETE_N_TAGGING_RULES_OK_FORMAT, taggingRulesElementsDataGridView.SelectedRows.Count);
                    }

                    if (MessageBox.Show(FindForm(),
                        deleteMessage,
                        Program.AssemblyTitle,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;
                        // Indexes are sorted ascending, so elements are deleted in their grid
                        // order.
                        List<int> selectedIndexes = taggingRulesElementsDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index)
                                                                                                 .Select(gridRow => gridRow.Index).ToList<int>();
                        deleted = DeleteTaggingRuleElement(selectedIndexes);
                    }
                    else
                    {
                        // Answering Cancel counts as a selection error only to suppress the
                        // failure message below.
                        selectionError = true;
                    }
                }
                else
                {
                    selectionError = true;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                deleted = false;
                // An exception leaves selectionError false, so the failure message below is shown
                // as long as rows are still selected.
                selectionError = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            #endregion
            // successMessage is set only when rows were selected, so success is shown only for a
            // real deletion.
            if (deleted && !String.IsNullOrEmpty(successMessage))
            {
                LoadTaggingRulesBitDataGridView(editingTaggingRule);
                MessageBox.Show(FindForm(),
                    successMessage,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                #region Error Messages
                string errorMessage = null;
                // The selection is read again here, so the failure message counts the rows
                // selected at this point.
                if (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0)
                {
                    if (taggingRulesElementsDataGridView.SelectedRows.Count == 1)
                    {
                        errorMessage = Resources.CANNOT_DELETE_1_TAGGING_RULE;
                    }
                    else
                    {
                        errorMessage = string.Format(Resources.CANNOT_DELETE_N_TAGGING_RULES_FORMAT, taggingRulesElementsDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    selectionError = true;
                }
                if (!selectionError && !String.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(FindForm(),
                       errorMessage,
                       Program.AssemblyTitle,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation);
                }
                #endregion
            }
        }

        /// <summary>
        /// Deletes the elements at the given view indexes one by one through the repository and
        /// stops at the first failure. Example with indexes [1, 4, 6] where the delete at 4 fails:
        /// the element at 1 is deleted, count stays 1 and false is returned. Null or empty input
        /// returns false.
        /// </summary>
        private bool DeleteTaggingRuleElement(List<int> selectedIndexes)
        {
            bool deleted = false;
            if (selectedIndexes != null && selectedIndexes.Count > 0)
            {
                deleted = true;
                int count = 0;
                // The progress bar is sized to the number of selected elements, advanced once per
                // successful delete and finalized after the loop whether or not it succeeded.
                InitProgressNeeded_Internal(selectedIndexes.Count);
                while (deleted && (count < selectedIndexes.Count))
                {
                    // The view is not rebuilt during the loop, so the indexes taken before the
                    // loop still point at the same rows.
                    ClarifierRule_BIT taggingRuleElement = ((ClarifierRulesDataSet.ClarifierRulesBitRow)taggingRulesBitDataView[selectedIndexes[count]].Row).ClarifierRulesBit;
                    deleted = ClarifierRulesRepository.DeleteClarifierRuleBit(taggingRuleElement);
                    if (deleted)
                    {
                        count++;
                        NextProgressBarValueNeeded_Internal();
                    }
                }
                FinalizeProgressBarValueNeeded_Internal();
            }
            return deleted;
        }

        /// <summary>
        /// Asks for confirmation and duplicates only the lowest-indexed selected element; on
        /// success the grid is reloaded and the copy is selected. A No answer or an empty selection
        /// shows nothing, while a failed duplicate or an exception shows the error message.
        /// </summary>
        private void DuplicateTaggingRuleElement()
        {
            bool duplicated = false;
            bool selectionError = false;
            ClarifierRule_BIT taggingRuleElement = null;
            ClarifierRule_BIT newTaggingRuleElement = null;

            #region Ask
            try
            {
                if (taggingRulesElementsDataGridView.SelectedRows != null && taggingRulesElementsDataGridView.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show(FindForm(),
                        Resources.DUPLICATE_TAGGING_RULE_ELEMENT_QUESTION,
                        Program.AssemblyTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;
                        List<int> selectedIndexes = taggingRulesElementsDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index)
                                                                                                 .Select(gridRow => gridRow.Index).ToList<int>();
                        // Passes only the first sorted index; the ref arguments return the source
                        // element and the new copy.
                        duplicated = DuplicateTaggingRuleElement(selectedIndexes.First(), ref taggingRuleElement, ref newTaggingRuleElement);
                    }
                    else
                    {
                        selectionError = true;
                    }
                }
                else
                {
                    selectionError = true;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                duplicated = false;
                selectionError = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            #endregion
            if (duplicated)
            {
                // Selection happens before the reload here, so it is looked up in the view as it
                // was before the copy was added.
                SetSelected(newTaggingRuleElement);
                LoadTaggingRulesBitDataGridView(editingTaggingRule);
            }
            else
            {
                #region Error Messages
                if (!selectionError)
                {
                    MessageBox.Show(FindForm(),
                       Resources.CANNOT_DUPLICATE_TAGGING_RULE_ELEMENT,
                       Program.AssemblyTitle,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation);
                }
                #endregion
            }
        }

        /// <summary>
        /// Duplicates the element at the given row into editingTaggingRule through the data store;
        /// the new element comes back through newTaggingRuleElement. An index outside the grid's
        /// rows returns false and leaves both ref arguments unchanged.
        /// </summary>
        private bool DuplicateTaggingRuleElement(int taggingRuleElementIndex, ref ClarifierRule_BIT taggingRuleElement, ref ClarifierRule_BIT newTaggingRuleElement)
        {
            bool duplicated = false;
            if (0 <= taggingRuleElementIndex && taggingRuleElementIndex < taggingRulesElementsDataGridView.RowCount)
            {
                taggingRuleElement = ((ClarifierRulesDataSet.ClarifierRulesBitRow)taggingRulesBitDataView[taggingRuleElementIndex].Row).ClarifierRulesBit;
                duplicated = dataStore.ClarifierRules.DuplicateClarifierRuleBit(taggingRuleElement, editingTaggingRule, ref newTaggingRuleElement);
            }
            return duplicated;
        }

        /// <summary>
        /// Refreshes this form and the tagging rule elements counter.
        /// </summary>
        private void Refresh()
        {
            // Calls to Refresh from inside this class reach this method and not the base one, so
            // the counter label is updated with every redraw asked for here.
            base.Refresh();
            // Fills the template captured in Init with the grid's row count as formatted by
            // ToCounterFormattedLabel.
            taggingRulesElementsNumberLabel.Text = string.Format(numTaggingRulesBitFormat, taggingRulesElementsDataGridView.RowCount.ToCounterFormattedLabel());
        }

        /// <summary>
        /// Returns false and shows the stored localized error when the description is empty or only
        /// whitespace, e.g. "   " trims to length 0; a valid description clears the error icon.
        /// </summary>
        private bool ValidateDescriptionTextBox()
        {
            bool hasError = false;
            hasError = descriptionTextBox.Text.Length == 0 || descriptionTextBox.Text.Trim().Length == 0;
            if (hasError)
            {
                string errorMessage = null;
                // If no localized message is stored for the control, the error is still counted
                // but no icon is shown.
                if (localizedErrorMessages.TryGetValue(descriptionTextBox, out errorMessage))
                {
                    errorProvider1.SetError(descriptionTextBox, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(descriptionTextBox, string.Empty);
            }

            return !hasError;
        }

        /// <summary>
        /// Asks the engine whether another rule already uses this weight and marks the weight
        /// control if so; returns true when the weight is not taken.
        /// </summary>
        private bool ValidateWeight()
        {
            bool hasError = false;

            // The weight is a decimal in the control and is cast to long for this check, while
            // Accept casts it to int; the control's maximum of 2147483647 keeps both casts in
            // range.
            hasError = base.engine.ClarifierRules_IsThereAnyRuleWithTheSameWeight(editingTaggingRule, (long)weightNumericUpDown.Value);

            if (hasError)
            {
                string errorMessage = null;
                if (localizedErrorMessages.TryGetValue(weightNumericUpDown, out errorMessage))
                {
                    errorProvider1.SetError(weightNumericUpDown, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(weightNumericUpDown, string.Empty);
            }

            return !hasError;
        }


        /// <summary>
        /// Validates the form, checks the rule with the data store and saves the description,
        /// weight and enabled flag; only a successful save sets DialogResult to OK, which closes
        /// the modal dialog. Failures show a message and leave the dialog open.
        /// </summary>
        private void Accept()
        {
            bool ok = false;
            try
            {
                // The checks run in order and stop at the first failure, so the engine's weight
                // query runs only once the child controls and the description are valid.
                if (ValidateChildren() && ValidateDescriptionTextBox() && ValidateWeight())
                {
                    Cursor = Cursors.WaitCursor;
                    // A false result here is reported as an already existing rule, and nothing is
                    // saved.
                    if (dataStore.ClarifierRules.ValidateClarifierRule(editingTaggingRule, (int)weightNumericUpDown.Value, descriptionTextBox.Text, enabledCheckBox.Checked))
                    {
                        ok = dataStore.ClarifierRules.UpdateClarifierRule(editingTaggingRule, (int)weightNumericUpDown.Value, descriptionTextBox.Text, enabledCheckBox.Checked);
                        if (!ok)
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show(this,
                                Resources.CANNOT_EDIT_TAGGING_RULE,
                                Program.AssemblyTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(this,
                                Resources.TAGGING_RULE_ALREADY_EXISTS,
                                Program.AssemblyTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                    }

                    if (ok)
                    {
                        Cursor = Cursors.Default;
                        DialogResult = DialogResult.OK;
                    }
                }
                // Resets the cursor on every non-throwing path, including a failed validation that
                // showed no message.
                Cursor = Cursors.Default;
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
                MessageBox.Show(this,
                                Resources.CANNOT_EDIT_TAGGING_RULE,
                                Program.AssemblyTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// For an inserted rule, deletes it from the repository and closes the dialog only if that
        /// delete succeeds; if it fails, the dialog stays open with a message. For an existing rule
        /// the dialog simply closes.
        /// </summary>
        protected override void Cancel()
        {
            if (isInsert)
            {
                if (editingTaggingRule != null)
                {
                    if (ClarifierRulesRepository.DeleteClarifierRule(editingTaggingRule) == true)
                    {
                        // Nulling the field after the delete means EditingTaggingRule no longer
                        // returns the deleted rule to the caller.
                        editingTaggingRule = null;
                        DialogResult = DialogResult.Cancel;

                    }
                    else
                    {
                        MessageBox.Show(this,
                            Resources.CANNOT_DELETE_1_TAGGING_RULE,
                              Program.AssemblyName,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }

        }
        #endregion
    }
}
