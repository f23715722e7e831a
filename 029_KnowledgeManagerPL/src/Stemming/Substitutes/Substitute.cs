/*
 * Edits one stemming substitute in a modal Windows Forms dialog: its text, complete flag, source
 * and target number and gender/person, its linked rule and affix, and the list of terms excepted
 * from it. The five-argument Init loads the combo boxes from the data store, creates a blank
 * substitute when none is passed, fills the fields, and locks the rule or affix controls the
 * caller fixed. The exceptions grid holds no rows itself; a DataView kept in a field supplies the
 * row count and each cell's text, and the sort fields keep that view's order across reloads.
 * Accept validates, checks for a duplicate and writes the substitute back, while Cancel deletes
 * the substitute again in insert mode. An Init overload must run before the form is shown, since
 * the data store and the count label format are set there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cake.Engine;
using Cake.RBS.Compiler;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Stemming.Rules;
using KnowledgeManager.PL.Stemming.Affixes;
using Cake.ConnectionFactory;

namespace KnowledgeManager.PL.Stemming.Substitutes
{
    /// <summary>
    /// Dialog form for one substitute; every data access goes through the dataStore that the base
    /// class Init stores, so no other method here works before Init has succeeded.
    /// </summary>
    public class Substitute : KnowledgeManagerBaseForm
    {
        #region Fields

        /// <summary>
        /// Designer text of substitutesNumberLabel, captured in Init and used as the String.Format
        /// pattern for the row count; Refresh throws if it is still null.
        /// </summary>
        private string numExceptionFormat;

        /// <summary>
        /// Key handed to the shared column-header sort helper so it can tell this grid's sort from
        /// other grids.
        /// </summary>
        private const string SUBSTITUTE_KEY = "SubstituteExceptions";

        /// <summary>
        /// Column whose header currently shows the sort glyph; set to termColumn on the first load
        /// and passed by reference to the sort helper.
        /// </summary>
        private DataGridViewColumn subsCurrentColumn;
        /// <summary>
        /// Direction shown on subsCurrentColumn; kept in step with resultSortExpresion.
        /// </summary>
        private SortOrder subsCurrentSort;
        /// <summary>
        /// Sort expression for exceptionDataView, such as "TermName ASC"; it stays set after the
        /// first load, so a reload keeps the user's chosen order.
        /// </summary>
        private string resultSortExpresion;
        /// <summary>
        /// Element handed by reference to the grid helpers when sorting or selecting, so they can
        /// track the row to keep selected.
        /// </summary>
        private Cake.Engine.CAKEElement substituteException;

        /// <summary>
        /// Substitute being edited; passed in, or created blank by Init, and set to null again once
        /// Cancel deletes it.
        /// </summary>
        private Cake.Engine.Substitute editingSubstitute;
        /// <summary>
        /// True when the dialog was opened to create a substitute; Cancel then deletes
        /// editingSubstitute instead of just closing.
        /// </summary>
        private bool isInsert;

        /// <summary>
        /// Affix type table read from the store in Init.
        /// </summary>
        private SubstitutesDataSet.AffixTypeDataTable types;

        /// <summary>
        /// View over the exceptions table that backs the grid: its Count becomes the grid's
        /// RowCount and its row order maps grid row indexes to data rows.
        /// </summary>
        private DataView exceptionDataView;

        /// <summary>
        /// Rule to save with the substitute; set only through SelectedRule so the textbox stays in
        /// step.
        /// </summary>
        private Cake.Engine.Rule selectedRule;
        /// <summary>
        /// Affix to save with the substitute; set only through SelectedAffix so the textbox and
        /// type combo stay in step.
        /// </summary>
        private Cake.Engine.Affix selectedAffix;

        #endregion

        #region Properties

        /// <summary>
        /// The substitute this dialog edited or created; null after a successful Cancel in insert
        /// mode.
        /// </summary>
        public Cake.Engine.Substitute EditingSubstitute
        {
            get
            {
                return this.editingSubstitute;
            }
        }

        /// <summary>
        /// The setter copies the rule name into the read-only rule textbox, or clears it for null;
        /// ValidateRuleDescriptionTextBox later checks that text, so a rule counts as chosen only
        /// while the textbox is non-empty.
        /// </summary>
        private Cake.Engine.Rule SelectedRule
        {
            get
            {
                return this.selectedRule;
            }

            set
            {
                this.selectedRule = value;
                if (this.selectedRule != null)
                {
                    this.ruleDescriptionTextBox.Text = this.selectedRule.Name;
                }
                else
                {
                    this.ruleDescriptionTextBox.Text = String.Empty;
                }
            }
        }

        /// <summary>
        /// The setter shows the affix text and selects its type by value; for null it clears the
        /// text and falls back to the first entry of the type combo, which must then hold at least
        /// one item.
        /// </summary>
        private Cake.Engine.Affix SelectedAffix
        {
            get
            {
                return this.selectedAffix;
            }

            set
            {
                this.selectedAffix = value;
                if (this.selectedAffix != null)
                {
                    this.affixesTextBox.Text = this.selectedAffix.Item;
                    this.affixTypeComboBox.SelectedValue = this.selectedAffix.Type;
                }
                else
                {
                    this.affixesTextBox.Text = String.Empty;
                    this.affixTypeComboBox.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because the grid setup and the error message loading
        /// below walk controls it creates.
        /// </summary>
        public Substitute()
            : base()
        {
            this.InitializeComponent();

            // Initialize data grids.
            Cake.Utilities.DataGridViewExtensions.InitializeForKnowledgeManager(this.exceptionsDataGridView, true);
            // Reads each control's localized error text into localizedErrorMessages, which the
            // Validate methods look up; the following call clears the error icons the designer
            // set.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        #endregion

        #region Init

        /// <summary>
        /// Overload with no fixed rule or affix; the shorter overloads all forward to the
        /// five-argument Init with null for what the caller does not fix.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.Substitute substitute, bool isInsert)
        {
            return this.Init(dataStore, substitute, isInsert, null, null);
        }

        /// <summary>
        /// Fixes the rule: its controls are disabled, and in insert mode it becomes the selected
        /// rule.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.Substitute substitute, bool isInsert, Cake.Engine.Rule originalRule)
        {
            return this.Init(dataStore, substitute, isInsert, originalRule, null);
        }

        /// <summary>
        /// Fixes the affix: its controls are disabled, and in insert mode it becomes the selected
        /// affix.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.Substitute substitute, bool isInsert, Cake.Engine.Affix originalAffix)
        {
            return this.Init(dataStore, substitute, isInsert, null, originalAffix);
        }

        /// <summary>
        /// Main setup. isInsert decides both where the rule and affix shown come from and what
        /// Cancel does later; a non-null originalRule or originalAffix locks the matching controls
        /// in either mode.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.Substitute substitute, bool isInsert, Cake.Engine.Rule originalRule, Cake.Engine.Affix originalAffix)
        {
            // If the base Init fails, none of the steps below run and false is returned as is.
            bool loaded = this.Init(dataStore);
            if (loaded)
            {
                try
                {
                    // Save assistant's operation type
                    this.isInsert = isInsert;

                    // Save the edited element reference.
                    this.editingSubstitute = substitute;

                    // Save the number format for the substitute exceptions group box label.
                    this.numExceptionFormat = this.substitutesNumberLabel.Text;

                    // Fill the combo boxes.
                    this.affixTypeComboBox.DataSource = dataStore.Substitutes.GetAffixTypesForComboBox();
                    // DisplayMember and ValueMember replace the designer's member names, so the
                    // "Name" and "Id" columns of the store's list are what is shown and matched.
                    this.affixTypeComboBox.DisplayMember = "Name";
                    this.affixTypeComboBox.ValueMember = "Id";

                    this.sourceNumberComboBox.DataSource = dataStore.Substitutes.GetNumberTypesForComboBox();
                    this.sourceNumberComboBox.DisplayMember = "Name";
                    this.sourceNumberComboBox.ValueMember = "Id";
                    // Selecting value 0 gives a default; the substitute's own values are applied
                    // further down and replace it.
                    this.sourceNumberComboBox.SelectedValue = 0;

                    this.sourceGendePersonComboBox.DataSource = dataStore.Substitutes.GetPersonTypesForComboBox();
                    this.sourceGendePersonComboBox.DisplayMember = "Name";
                    this.sourceGendePersonComboBox.ValueMember = "Id";
                    this.sourceGendePersonComboBox.SelectedValue = 0;

                    this.targetNumberComboBox.DataSource = dataStore.Substitutes.GetNumberTypesForComboBox();
                    this.targetNumberComboBox.DisplayMember = "Name";
                    this.targetNumberComboBox.ValueMember = "Id";
                    this.targetNumberComboBox.SelectedValue = 0;

                    this.targetGendePersonComboBox.DataSource = dataStore.Substitutes.GetPersonTypesForComboBox();
                    this.targetGendePersonComboBox.DisplayMember = "Name";
                    this.targetGendePersonComboBox.ValueMember = "Id";
                    this.targetGendePersonComboBox.SelectedValue = 0;

                    // Affix types kept in the types field.
                    this.types = dataStore.Substitutes.GetAffixTypes();

                    // With no substitute passed, a blank one is created in the store at once; that
                    // is why Cancel must delete it in insert mode.
                    if (this.editingSubstitute == null)
                    {
                        this.editingSubstitute = dataStore.Substitutes.InsertBlankSubstitute(null, null);
                    }

                    if (this.editingSubstitute != null)
                    {
                        // Insert mode shows the rule and affix the caller passed, either of which
                        // may be null; edit mode shows those already stored on the substitute.
                        if (isInsert)
                        {
                            this.SelectedRule = originalRule;
                            this.SelectedAffix = originalAffix;
                        }
                        else
                        {
                            this.SelectedRule = this.editingSubstitute.Rule;
                            this.SelectedAffix = this.editingSubstitute.Affix;
                        }

                        // Locking does not depend on isInsert, so an edit opened with a fixed rule
                        // cannot change that rule.
                        if (originalRule != null)
                        {
                            this.ruleDescriptionTextBox.Enabled = false;
                            this.selectRuleButton.Enabled = false;
                            this.cancelRuleButton.Enabled = false;
                        }

                        if (originalAffix != null)
                        {
                            this.affixesTextBox.Enabled = false;
                            this.selectAffixButton.Enabled = false;
                            this.cancelAffixButton.Enabled = false;
                            this.affixTypeComboBox.Enabled = false;
                        }

                        // Fill the edit fields
                        this.substituteNameTextBox.Text = this.editingSubstitute.Substitute;
                        // The combo values below are chosen by value, so each stored number must
                        // match an Id in its list; with no match the combo's previous selection is
                        // not guaranteed to hold.
                        this.completeCheckBox.Checked = this.editingSubstitute.Complete;

                        this.sourceNumberComboBox.SelectedValue = this.editingSubstitute.Source_Number;
                        this.sourceGendePersonComboBox.SelectedValue = this.editingSubstitute.Source_Gender_Person;

                        this.targetNumberComboBox.SelectedValue = this.editingSubstitute.Target_Number;
                        this.targetGendePersonComboBox.SelectedValue = this.editingSubstitute.Target_Gender_Person;
                    }
                    else
                    {
                        // Reached when no substitute exists even after the blank insert; the
                        // caller's rule is still shown and locked.
                        if (originalRule != null)
                        {
                            this.SelectedRule = originalRule;

                            this.ruleDescriptionTextBox.Enabled = false;
                            this.selectRuleButton.Enabled = false;
                            this.cancelRuleButton.Enabled = false;
                        }

                        if (originalAffix != null && this.editingSubstitute != null)
                        {
                            this.SelectedAffix = originalAffix;

                            this.affixesTextBox.Enabled = false;
                            this.selectAffixButton.Enabled = false;
                            this.cancelAffixButton.Enabled = false;
                            this.affixTypeComboBox.SelectedValue = originalAffix.Type;
                            this.affixTypeComboBox.Enabled = false;
                        }
                    }

                    // Load exceptions
                    this.LoadSubstituteExceptionsDataGridView(this.editingSubstitute);


                }
                catch (Exception ex)
                {
                    // Any failure while filling the form is logged and turns the result to false,
                    // so the caller learns that the dialog is not usable.
                    LogV15.GetInstance().WriteException(ex);
                    loaded = false;
                }
            }
            return loaded;
        }

        /// <summary>
        /// Lighter setup that only runs the base Init and fills the grid; editingSubstitute and
        /// isInsert stay unset, and the combo boxes are not loaded.
        /// </summary>
        public bool Init(DataStore dataStore, Cake.Engine.Substitute substitute)
        {
            bool result = this.Init(dataStore);
            if (result)
            {
                // Save the number format for the substitute exceptions group box label.
                this.numExceptionFormat = this.substitutesNumberLabel.Text;

                // Uses the loader without a substitute, so the grid lists exceptions from the
                // store's general query rather than one substitute's.
                this.LoadSubstituteExceptionsDataGridView();
            }
            return result;
        }

        #endregion

        #region Event handlers
        #endregion
        #region Substitute filters
        /// <summary>
        /// Opens the rule picker; the matching cancel handler clears the rule instead.
        /// </summary>
        private void selectRuleButton_Click(System.Object sender, System.EventArgs e)
        {
            this.SelectRule(true);
        }
        private void cancelRuleButton_Click(System.Object sender, System.EventArgs e)
        {
            this.SelectRule(false);
        }
        /// <summary>
        /// The read-only rule textbox acts as a picker: a click opens the rule dialog.
        /// </summary>
        private void ruleDescriptionTextBox_Click(System.Object sender, System.EventArgs e)
        {
            this.SelectRule(true);
        }
        /// <summary>
        /// Enter fires on keyboard focus as well, so tabbing into the rule textbox also opens the
        /// dialog.
        /// </summary>
        private void ruleDescriptionTextBox_Enter(System.Object sender, System.EventArgs e)
        {
            this.SelectRule(true);
        }

        #endregion

        #region Substitute exceptions

        private void addExceptionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.AddSustituteException();
        }

        private void deleteExceptionsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.DeleteSustituteException();
        }

        /// <summary>
        /// Any header click hands the column index to SortDataGrid, which rebuilds the view's
        /// order.
        /// </summary>
        private void exceptionsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SortDataGrid(e.ColumnIndex);
        }

        #endregion

        #region Assistant

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        /// <summary>
        /// The designer gives cancelButton CausesValidation false and DialogResult Cancel, so this
        /// runs without field validation.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        #endregion

        #region Substitute exceptions DataGridView
        /// <summary>
        /// Reloads from the store for the substitute being edited, keeping the current sort
        /// expression.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.LoadSubstituteExceptionsDataGridView(this.editingSubstitute);
        }

        /// <summary>
        /// Supplies each cell's text on request from the grid; exceptions are logged and the cell
        /// stays empty instead of breaking painting.
        /// </summary>
        private void exceptionsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The cell is filled only when the column and row are inside the view and the grid
                // column's DataPropertyName names an existing table column; for example termColumn
                // maps to "TermName".
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < this.exceptionDataView.Count && !String.IsNullOrEmpty(this.exceptionsDataGridView.Columns[e.ColumnIndex].DataPropertyName) && this.exceptionDataView.Table.Columns[this.exceptionsDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = this.GetResultValue(e.RowIndex, this.exceptionDataView.Table.Columns[this.exceptionsDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Delete is offered only while the view has at least one row; the other menu items stay
        /// enabled.
        /// </summary>
        private void exceptionsMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool exceptions = this.exceptionDataView != null && this.exceptionDataView.Count > 0;

            this.deleteExceptionsToolStripMenuItem.Enabled = exceptions;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.exceptionsDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.exceptionsDataGridView.ClearSelection();
        }

        /// <summary>
        /// Copies the selected rows in the grid's clipboard format.
        /// </summary>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.exceptionsDataGridView.SelectedRows != null && this.exceptionsDataGridView.SelectedRows.Count > 0)
                {
                    // SetDataObject throws ExternalException when the clipboard cannot be opened;
                    // that case is logged and the copy is dropped.
                    Clipboard.SetDataObject(this.exceptionsDataGridView.GetClipboardContent());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void exceptionsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // If selected rows and right button and no cell under mouse, clear selection
            DataGridViewExtensions.CheckRightClickWithSelection(this.exceptionsDataGridView, e.Button, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Key presses go to the shared grid helper with this view and column index 0.
        /// </summary>
        private void exceptionsDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Call common method to set selected one
            DataGridViewExtensions.SetSelectedInDataGridView(this.exceptionsDataGridView, this.exceptionDataView, 0, e.KeyChar);
        }

        #endregion

        #region Load Controls Methods

        /// <summary>
        /// Loads all the substitute exceptions into the exceptions data grid view
        /// </summary>
        private void LoadSubstituteExceptionsDataGridView()
        {
            // First we clear the results.
            this.exceptionsDataGridView.RowCount = 0;

            // Update the results.
            Cake.DomainReuser.BLL.SubstituteExceptionsDataSet.SubstituteExceptionsDataTable dataTable = this.dataStore.SubstituteException.GetSubstituteExceptionsForDataGridView();
            // A null table leaves the grid at zero rows while the previous view stays in the
            // field.
            if (dataTable != null)
            {
                // On the first load no sort exists yet, so it becomes the term column ascending:
                // "TermName" + " ASC" gives "TermName ASC", and the header glyph is set to match.
                if (string.IsNullOrEmpty(resultSortExpresion))
                {
                    resultSortExpresion = this.termColumn.DataPropertyName + " ASC";
                    subsCurrentColumn = this.termColumn;
                    subsCurrentSort = SortOrder.Ascending;
                    this.subsCurrentColumn.HeaderCell.SortGlyphDirection = this.subsCurrentSort;
                }

                // Empty filter, the kept sort, and CurrentRows so rows marked deleted in the table
                // are not shown.
                this.exceptionDataView = new DataView(dataTable, String.Empty, this.resultSortExpresion, DataViewRowState.CurrentRows);
                // The grid's row count follows the view; the cells are filled later through
                // CellValueNeeded.
                this.exceptionsDataGridView.RowCount = this.exceptionDataView.Count;
            }
            // Also rewrites the count label from the new RowCount.
            this.Refresh();
        }

        /// <summary>
        /// Loads the exceptions of the given substitute into the exceptions data grid view
        /// </summary>
        private void LoadSubstituteExceptionsDataGridView(Cake.Engine.Substitute substitute)
        {
            // First we clear the results.
            this.exceptionsDataGridView.RowCount = 0;

            // Update the results.
            Cake.DomainReuser.BLL.SubstituteExceptionsDataSet.SubstituteExceptionsDataTable dataTable = this.dataStore.SubstituteException.GetSubstituteExceptionsForDataGridView(substitute);

            // A null table leaves the grid at zero rows while the previous view stays in the
            // field.
            if (dataTable != null)
            {
                if (string.IsNullOrEmpty(resultSortExpresion))
                {
                    resultSortExpresion = this.termColumn.DataPropertyName + " ASC";
                    subsCurrentColumn = this.termColumn;
                    subsCurrentSort = SortOrder.Ascending;
                    this.subsCurrentColumn.HeaderCell.SortGlyphDirection = this.subsCurrentSort;
                }

                // Rebuilt on every load, so a grid row index always refers to the newest view.
                this.exceptionDataView = new DataView(dataTable, String.Empty, this.resultSortExpresion, DataViewRowState.CurrentRows);
                this.exceptionsDataGridView.RowCount = this.exceptionDataView.Count;
            }
            this.Refresh();
        }

        /// <summary>
        /// Returns the text that must be shown on the cell that belongs to the column with a concrete index and row tableRow.
        /// </summary>
        /// <remarks>
        /// If the term tag has no name, the result is a special <c>NONE_TAG</c> string value. If the name is null, the result is a special <c>NONE_TERM</c> string value.
        /// </remarks>
        /// <param name="tableRow">The row where the value is located.</param>
        /// <param name="column">The column where the value is located.</param>
        /// <returns>The text that must be shown on the cell that belongs to the column with a concrete index and row tableRow. If the name is null, the result is a special <c>NONE_TERM</c> string value.</returns>
        private string GetResultValue(int tableRow, DataColumn column)
        {
            // Empty text is returned when the view is missing, the column is null or the row lies
            // past the view's end.
            string result = string.Empty;

            if (this.exceptionDataView != null && column != null && this.exceptionDataView.Count > tableRow)
            {
                // The view's table and row are cast to the typed data set classes so their typed
                // columns and properties can be used.
                SubstituteExceptionsDataSet.SubstituteExceptionsDataTable exceptions = (SubstituteExceptionsDataSet.SubstituteExceptionsDataTable)this.exceptionDataView.Table;
                // The row index is a position in the sorted view, not in the table, so sorting
                // changes which data row a grid row shows.
                SubstituteExceptionsDataSet.SubstituteExceptionsRow row = (SubstituteExceptionsDataSet.SubstituteExceptionsRow)this.exceptionDataView[tableRow].Row;

                // Color state grid row
                this.exceptionsDataGridView.ChangeBackGroundColor(tableRow, Extensions_Base.GetColorFromState(row.SubstituteExceptions.State));

                // Columns are matched by reference against the typed table's column objects, not
                // by name.
                if (column == exceptions.IdColumn)
                {
                    result = row.Id.ToString();
                }
                else if (column == exceptions.TermTagNameColumn)
                {
                    // A null or whitespace-only tag name shows the NONE_TAG resource text instead
                    // of a blank cell.
                    if (row.IsTermTagNameNull() || string.IsNullOrWhiteSpace(row.TermTagName))
                    {
                        result = Properties.Resources.NONE_TAG;
                    }
                    else
                    {
                        result = row.TermTagName;
                    }
                }
                else if (column == exceptions.TermNameColumn)
                {
                    // A null or whitespace-only term name shows the NONE_TERM resource text.
                    if (row.IsTermNameNull() || string.IsNullOrWhiteSpace(row.TermName))
                    {
                        result = Properties.Resources.NONE_TERM;
                    }
                    else
                    {
                        result = row.TermName;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Auxiliar methods

        /// <summary>
        /// The helper receives the view, column, order, expression and selected element by
        /// reference, so after the call all of them can describe the new sort; the wait cursor
        /// covers the reorder.
        /// </summary>
        private void SortDataGrid(int columnIndex)
        {
            this.Cursor = Cursors.WaitCursor;
            this.exceptionsDataGridView.ColumnHeaderMouseClicked(columnIndex, ref this.exceptionDataView, SUBSTITUTE_KEY, ref this.subsCurrentColumn, ref this.subsCurrentSort, this, ref this.resultSortExpresion, ref this.substituteException);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks the grid helper to select the row of the given element in the current view, keeping
        /// the current sort expression.
        /// </summary>
        private void SetSelected(Cake.Engine.CAKEElement selectedElement)
        {
            this.exceptionsDataGridView.LoadResults(ref this.exceptionDataView, selectedElement, this.resultSortExpresion, ref this.substituteException, "Exception");
        }

        /// <summary>
        /// Refresh the dataGrid and some tag labels.
        /// </summary>
        private new void Refresh()
        {
            base.Refresh();
            this.substitutesNumberLabel.Text = String.Format(this.numExceptionFormat, this.exceptionsDataGridView.RowCount.ToCounterFormattedLabel());
        }

        #region Substitute management

        /// <summary>
        /// Accept the modifications made by the user on the edition form.
        /// </summary>
        private void Accept()
        {
            // Becomes true only when the store reports that the update worked; the dialog closes
            // with OK only then.
            bool wellDone = false;

            try
            {
                // ValidateChildren runs the form's own validation first; the checks after it run
                // in order and the first false stops the rest, so only that control gets its error
                // icon.
                if (
                    this.ValidateChildren() &&
                    this.ValidateRuleDescriptionTextBox() &&
                    this.ValidateSourceNumberComboBox() &&
                    this.ValidateSourceGenderPersonComboBox() &&
                    this.ValidateTargetNumberComboBox() &&
                    this.ValidateTargetGenderPersonComboBox() &&
                    this.ValidateSubstituteAffixText()
                   )
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The combo values are read as text and parsed to bytes; the validators
                    // already rejected negative values, and a value above 255 would throw and end
                    // in the catch below.
                    byte sourceGendePerson = byte.Parse(this.sourceGendePersonComboBox.SelectedValue.ToString());
                    byte targetGendePerson = byte.Parse(this.targetGendePersonComboBox.SelectedValue.ToString());
                    byte sourceNumber = byte.Parse(this.sourceNumberComboBox.SelectedValue.ToString());
                    byte targetNumber = byte.Parse(this.targetNumberComboBox.SelectedValue.ToString());

                    // Requires an affix, except when the engine needs the Japanese tokenizer,
                    // where a substitute may be saved with no affix.
                    if (!string.IsNullOrWhiteSpace(this.affixesTextBox.Text) || this.dataStore.Engine.NeedsJapaneseTokenizer)
                    {
                        if (!string.IsNullOrWhiteSpace(this.substituteNameTextBox.Text))
                        {
                            // Only surrounding spaces are cut; an empty or whitespace-only name is
                            // passed on as it is.
                            this.substituteNameTextBox.Text = this.substituteNameTextBox.Text.Trim();
                        }

                        // Hay que validar que los cambios que se han hecho al update no estén ya en la BBDD
                        if (this.dataStore.Substitutes.ValidateSubstitutes(this.editingSubstitute, this.substituteNameTextBox.Text, this.SelectedAffix, this.SelectedRule, this.completeCheckBox.Checked, sourceGendePerson, sourceNumber, targetGendePerson, targetNumber))
                        {
                            // The same values just checked for a duplicate are written; a false
                            // result shows the cannot-edit message and leaves the dialog open.
                            wellDone = this.dataStore.Substitutes.UpdateSubstitutes(this.editingSubstitute, this.substituteNameTextBox.Text, this.SelectedAffix, this.SelectedRule, this.completeCheckBox.Checked, sourceGendePerson, sourceNumber, targetGendePerson, targetNumber);
                            if (!wellDone)
                            {
                                this.Cursor = Cursors.Default;
                                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.SUBSTITUTE_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // Setting DialogResult to OK closes the modal dialog.
                        if (wellDone)
                        {
                            this.Cursor = Cursors.Default;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.AFFIX_NOT_SELECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                // Restores the cursor on every path that did not throw, including a failed
                // validation.
                this.Cursor = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                // Any exception, including a combo value that is not a boxed int in the
                // validators, ends here with a log entry and the cannot-edit message.
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Cancel the modifications made by the user in the edition form.
        /// </summary>
        protected override void Cancel()
        {
            // In edit mode nothing is written; the dialog just closes with Cancel.
            if (!this.isInsert)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (this.editingSubstitute != null)
            {
                // Delete the created 
                if (this.dataStore.Substitutes.DeleteSubstitute(this.editingSubstitute))
                {
                    // Cleared so EditingSubstitute no longer points at the deleted record.
                    this.editingSubstitute = null;
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // The delete failed, so the substitute is kept and the user is told.
                    MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_1_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// true opens the rule picker and takes its rule; false clears the rule. A cancelled picker
        /// leaves the rule unchanged.
        /// </summary>
        private void SelectRule(bool select)
        {
            try
            {
                if (select)
                {
                    //We are going to search for the stemming rule in order to extract the id to the substitutes.
                    SelectRuleWindow selectRuleWindow = new SelectRuleWindow();
                    // The picker is set up with this form's data store.
                    selectRuleWindow.Init(this.dataStore, false, false, true, false);

                    // Only a true dialog result takes the rule; false or no result keeps the old
                    // one.
                    if (selectRuleWindow.ShowDialog() == true)
                    {
                        this.SelectedRule = selectRuleWindow.StemmingRule;
                    }
                }
                else
                {
                    this.SelectedRule = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_SELECT_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The cursor is reset whether the picker succeeded, was cancelled or threw.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the affix, which also resets the type combo to its first entry.
        /// </summary>
        private void cancelAffixButton_Click(object sender, EventArgs e)
        {
            this.SelectAffix(false);
        }
        /// <summary>
        /// The designer also wires the affix textbox's Click and Enter to this handler, so focusing
        /// that read-only box opens the picker.
        /// </summary>
        private void selectAffixButton_Click(object sender, EventArgs e)
        {
            this.SelectAffix(true);
        }

        /// <summary>
        /// true opens the affix picker and takes its affix; false clears it. A cancelled picker
        /// leaves the affix as it was.
        /// </summary>
        private void SelectAffix(bool select)
        {
            try
            {
                if (select)
                {
                    //We are going to search for the affix in order to assign it to the substitute.
                    SelectAffixWindow selectAffixWindow = new SelectAffixWindow();
                    // The picker is set up with this form's data store.
                    selectAffixWindow.Init(this.dataStore, false, true, false);

                    if (selectAffixWindow.ShowDialog() == true)
                    {
                        // Through the property, so the textbox and type combo follow the new
                        // affix.
                        this.SelectedAffix = selectAffixWindow.SelectedAffix;
                    }
                }
                else
                {
                    this.SelectedAffix = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_SELECT_AFFIX, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the term picker and adds the chosen term as an exception of the edited substitute;
        /// failures are logged and shown as the cannot-insert message.
        /// </summary>
        private void AddSustituteException()
        {
            try
            {
                SelectTerm st = new SelectTerm();
                // The picker is set up with this form's data store.
                st.Init(this.dataStore, null, null, false, false, false, false, false, null, false, false, null, false);

                // Subscribe to progress events
                st.InitProgressNeeded += this.InitProgressNeeded_Internal;
                // The picker's progress and status requests are forwarded to this form's own
                // progress handlers for as long as it runs.
                st.NextProgressBarValueNeeded += this.NextProgressBarValueNeeded_Internal;
                st.FinalizeProgressBarValueNeeded += this.FinalizeProgressBarValueNeeded_Internal;
                st.SetStatusNeeded += this.SetStatusNeeded_Internal;

                // Only an OK result adds a term; any other result changes nothing.
                if (st.ShowDialog(this) == DialogResult.OK)
                {
                    this.AddTerm(st.Term);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this.FindForm(), KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_SUBSTITUTE_EXCEPTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The store fills exception through the ref argument; on success the grid is reloaded
        /// first so the new row exists in the view, and then that row is selected.
        /// </summary>
        private void AddTerm(Cake.Engine.Term term)
        {
            Cake.Engine.S_Exception exception = null;

            if (this.dataStore.SubstituteException.AddExceptiontoSubstitute(this.editingSubstitute, term, ref exception))
            {
                this.LoadSubstituteExceptionsDataGridView(this.editingSubstitute);
                this.SetSelected(exception);
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected exceptions, then reloads and reports
        /// success, or reports failure only when rows were selected and the user did not back out.
        /// </summary>
        private void DeleteSustituteException()
        {
            bool deleted = false;
            bool hasNoSelection = false;
            string successMessage = null;

            try
            {
                if (this.exceptionsDataGridView.SelectedRows != null && this.exceptionsDataGridView.SelectedRows.Count > 0)
                {
                    string message;

                    // Message choice depends on the count: one selected row uses the single-item
                    // texts, more use the format texts with the count, for example 3.
                    if (this.exceptionsDataGridView.SelectedRows.Count == 1)
                    {
                        message = Properties.Resources.DELETE_1_STEMMING_RULE_QUESTION;
                        successMessage = Properties.Resources.DELETE_1_STEMMING_RULE_OK;
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.DELETE_N_STEMMING_RULES_QUESTION_FORMAT, this.exceptionsDataGridView.SelectedRows.Count);
                        successMessage = string.Format(Properties.Resources.DELETE_N_STEMMING_RULES_OK_FORMAT, this.exceptionsDataGridView.SelectedRows.Count);
                    }

                    // Only OK goes on to delete; Cancel is handled like having no selection, so no
                    // error is shown afterwards.
                    DialogResult dr = MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (dr == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // Grid row indexes in ascending order; they are read as positions in
                        // exceptionDataView by the overload below.
                        List<int> selectedIndexes = (from gridRow in this.exceptionsDataGridView.SelectedRows.Cast<DataGridViewRow>()
                                                     orderby gridRow.Index ascending
                                                     select gridRow.Index).ToList<int>();

                        deleted = this.DeleteSustituteException(selectedIndexes);
                    }
                    else
                    {
                        hasNoSelection = true;
                    }
                }
                else
                {
                    // Nothing selected: no question, no delete and no message.
                    hasNoSelection = true;
                }
            }
            catch (Exception ex)
            {
                // An exception counts as a failed delete with a selection, so the failure message
                // below can still appear.
                LogV15.GetInstance().WriteException(ex);
                deleted = false;
                hasNoSelection = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Success message only after a real delete; the grid is reloaded first so it no longer
            // shows the removed rows.
            if (deleted && !String.IsNullOrEmpty(successMessage))
            {
                this.LoadSubstituteExceptionsDataGridView(this.editingSubstitute);
                MessageBox.Show(this.FindForm(), successMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string message = null;

                // The failure text uses the selection count at this moment, for example one row
                // gives the single-item message.
                if (this.exceptionsDataGridView.SelectedRows != null && this.exceptionsDataGridView.SelectedRows.Count > 0)
                {
                    if (this.exceptionsDataGridView.SelectedRows.Count == 1)
                    {
                        message = KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_1_STEMMING_RULE;
                    }
                    else
                    {
                        message = string.Format(KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_N_STEMMING_RULES_FORMAT, this.exceptionsDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    hasNoSelection = true;
                }

                // Shown only when rows are selected, the user did not cancel, and a message was
                // chosen.
                if (!hasNoSelection && !string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Deletes the exceptions at the given view positions one by one and returns true only if
        /// all of them went; an empty or null list returns false.
        /// </summary>
        private bool DeleteSustituteException(List<int> selectedIndexes)
        {
            bool deleted = false;
            if (selectedIndexes != null && selectedIndexes.Count > 0)
            {
                // Starts true so the loop runs; each delete result replaces it.
                deleted = true;

                // Init increase status
                int counter = 0;
                this.InitProgressNeeded_Internal(selectedIndexes.Count);

                // Stops at the first failure, and earlier deletes are not undone. With 3 indexes
                // and a failure on the second, counter stays 1, one exception is gone, and false
                // is returned.
                while (deleted && counter < selectedIndexes.Count)
                {
                    // Each index is read as a position in exceptionDataView to reach the
                    // S_Exception stored on that row.
                    Cake.Engine.S_Exception exception = ((SubstituteExceptionsDataSet.SubstituteExceptionsRow)this.exceptionDataView[selectedIndexes[counter]].Row).SubstituteExceptions;

                    deleted = this.dataStore.SubstituteException.DeleteException(exception);
                    if (deleted)
                    {
                        counter++;
                        // Increment status
                        this.NextProgressBarValueNeeded_Internal();
                    }
                }
                // Finalize status
                this.FinalizeProgressBarValueNeeded_Internal();
            }
            // The progress bar is finished in both cases before the result is returned.
            return deleted;
        }

        #endregion

        #endregion

        #region Assistant validation methods

        /// <summary>
        /// Validate that the substituteNameTextBox texbox is not empty.
        /// </summary>
        /// <returns>Returns <c>true</c> is the texbox content is valid.</returns>
        private bool ValidateSubstituteNameTextBox()
        {
            // Fails on empty text and on text made only of whitespace; on failure it shows the
            // control's localized message if one exists and returns false either way.
            bool wellValidate = !(this.substituteNameTextBox.Text.Length == 0 || this.substituteNameTextBox.Text.Trim().Length == 0);

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.substituteNameTextBox, out message))
                {
                    this.errorProvider1.SetError(this.substituteNameTextBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.substituteNameTextBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// Same rule for the rule textbox, whose text the SelectedRule setter writes, so with no
        /// rule chosen the check fails.
        /// </summary>
        private bool ValidateRuleDescriptionTextBox()
        {
            // An empty text and a whitespace-only text are both rejected.
            bool wellValidate = !(this.ruleDescriptionTextBox.Text.Length == 0 || this.ruleDescriptionTextBox.Text.Trim().Length == 0);

            if (!wellValidate)
            {
                string message = null;
                // A control without a localized message gets no error icon, yet the check still
                // fails.
                if (this.localizedErrorMessages.TryGetValue(this.ruleDescriptionTextBox, out message))
                {
                    this.errorProvider1.SetError(this.ruleDescriptionTextBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.ruleDescriptionTextBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// Only a negative value fails, so 0 passes; the cast needs SelectedValue to hold a boxed
        /// int, and any other type throws.
        /// </summary>
        private bool ValidateSourceNumberComboBox()
        {
            bool wellValidate = !((int)this.sourceNumberComboBox.SelectedValue < 0);

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.sourceNumberComboBox, out message))
                {
                    this.errorProvider1.SetError(this.sourceNumberComboBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.sourceNumberComboBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// Same rule as the source number check: negative fails, 0 and up pass.
        /// </summary>
        private bool ValidateSourceGenderPersonComboBox()
        {
            bool wellValidate = !((int)this.sourceGendePersonComboBox.SelectedValue < 0);

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.sourceGendePersonComboBox, out message))
                {
                    this.errorProvider1.SetError(this.sourceGendePersonComboBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.sourceGendePersonComboBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// Same rule as the source number check: negative fails, 0 and up pass.
        /// </summary>
        private bool ValidateTargetNumberComboBox()
        {
            bool wellValidate = !((int)this.targetNumberComboBox.SelectedValue < 0);

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.targetNumberComboBox, out message))
                {
                    this.errorProvider1.SetError(this.targetNumberComboBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.targetNumberComboBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// Same rule as the source number check: negative fails, 0 and up pass.
        /// </summary>
        private bool ValidateTargetGenderPersonComboBox()
        {
            bool wellValidate = !((int)this.targetGendePersonComboBox.SelectedValue < 0);

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.targetGendePersonComboBox, out message))
                {
                    this.errorProvider1.SetError(this.targetGendePersonComboBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.targetGendePersonComboBox, string.Empty);
            }

            return wellValidate;
        }

        /// <summary>
        /// An empty affix fails unless the engine needs the Japanese tokenizer, which makes the
        /// check always pass.
        /// </summary>
        private bool ValidateSubstituteAffixText()
        {
            bool wellValidate = !(this.affixesTextBox.Text.Length == 0 || this.affixesTextBox.Text.Trim().Length == 0);

            // This override runs after the text check, so a whitespace-only affix passes when the
            // engine needs the Japanese tokenizer.
            if (this.dataStore.Engine.NeedsJapaneseTokenizer)
            {
                wellValidate = true;
            }

            if (!wellValidate)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.affixesTextBox, out message))
                {
                    this.errorProvider1.SetError(this.affixesTextBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.affixesTextBox, string.Empty);
            }

            return wellValidate;
        }

        #endregion

        #region VS generated code

        /// <summary>
        /// SISTEMA GENERADO: limpia los recursos que se están utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on an explicit dispose, then lets
            // the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container owning designer components such as the context menu; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox exceptionsGroupBox;
        /// <summary>
        /// Read-only grid of the substitute's exceptions; its two columns are bound by
        /// DataPropertyName to TermName and TermTagName, which CellValueNeeded resolves.
        /// </summary>
        private System.Windows.Forms.DataGridView exceptionsDataGridView;
        private System.Windows.Forms.GroupBox substituteFiltersGroupBox;
        private System.Windows.Forms.ComboBox targetNumberComboBox;
        private System.Windows.Forms.ComboBox sourceNumberComboBox;
        private System.Windows.Forms.ComboBox targetGendePersonComboBox;
        private System.Windows.Forms.ComboBox sourceGendePersonComboBox;
        internal System.Windows.Forms.Label sourceGendePersonLabel;
        internal System.Windows.Forms.Label sourceNumberLabel;
        internal System.Windows.Forms.Label targetNumberLabel;
        internal System.Windows.Forms.Label targetGendePersonLabel;
        internal System.Windows.Forms.GroupBox substituteAffixGroupBox;
        internal System.Windows.Forms.Label substituteAffixLabel;
        internal System.Windows.Forms.Label substituteAffixTypeLabel;
        private System.Windows.Forms.Label completeLabel;
        private System.Windows.Forms.Label affixLabel;
        /// <summary>
        /// Substitute text; Accept trims it before the duplicate check and the update.
        /// </summary>
        private System.Windows.Forms.TextBox substituteNameTextBox;
        private System.Windows.Forms.ContextMenuStrip exceptionsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addExceptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator substitutesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteExceptionsToolStripMenuItem;
        private Button okButton;
        private Button cancelButton;
        internal CheckBox completeCheckBox;
        private ComboBox affixTypeComboBox;
        /// <summary>
        /// Its designer text is the count format saved in Init and filled by Refresh.
        /// </summary>
        private Label substitutesNumberLabel;
        private DataGridViewTextBoxColumn termColumn;
        private DataGridViewTextBoxColumn termTagColumn;
        private Button cancelRuleButton;
        private Button selectRuleButton;
        internal System.Windows.Forms.Label substituteDescriptionLabel;
        /// <summary>
        /// Read-only picker: clicking or entering it opens the rule dialog.
        /// </summary>
        internal System.Windows.Forms.TextBox ruleDescriptionTextBox;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private Button cancelAffixButton;
        private Button selectAffixButton;
        /// <summary>
        /// Read-only picker: clicking or entering it opens the affix dialog.
        /// </summary>
        internal System.Windows.Forms.TextBox affixesTextBox;

        /// <summary>
        /// Creates and lays out the controls, applies localized resources and wires every event
        /// handler used above; the grid forbids user edits, and the cancel button skips validation
        /// and closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Substitute));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.exceptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.substitutesNumberLabel = new System.Windows.Forms.Label();
            this.exceptionsDataGridView = new System.Windows.Forms.DataGridView();
            this.termColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.termTagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exceptionsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addExceptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.substitutesToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteExceptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.substituteFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.cancelRuleButton = new System.Windows.Forms.Button();
            this.selectRuleButton = new System.Windows.Forms.Button();
            this.substituteAffixGroupBox = new System.Windows.Forms.GroupBox();
            this.affixesTextBox = new System.Windows.Forms.TextBox();
            this.cancelAffixButton = new System.Windows.Forms.Button();
            this.selectAffixButton = new System.Windows.Forms.Button();
            this.affixTypeComboBox = new System.Windows.Forms.ComboBox();
            this.substituteAffixLabel = new System.Windows.Forms.Label();
            this.substituteAffixTypeLabel = new System.Windows.Forms.Label();
            this.substituteDescriptionLabel = new System.Windows.Forms.Label();
            this.ruleDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.targetNumberComboBox = new System.Windows.Forms.ComboBox();
            this.sourceNumberComboBox = new System.Windows.Forms.ComboBox();
            this.targetGendePersonComboBox = new System.Windows.Forms.ComboBox();
            this.sourceGendePersonComboBox = new System.Windows.Forms.ComboBox();
            this.sourceGendePersonLabel = new System.Windows.Forms.Label();
            this.sourceNumberLabel = new System.Windows.Forms.Label();
            this.targetNumberLabel = new System.Windows.Forms.Label();
            this.targetGendePersonLabel = new System.Windows.Forms.Label();
            this.completeCheckBox = new System.Windows.Forms.CheckBox();
            this.completeLabel = new System.Windows.Forms.Label();
            this.affixLabel = new System.Windows.Forms.Label();
            this.substituteNameTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.exceptionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).BeginInit();
            this.exceptionsMenuStrip.SuspendLayout();
            this.substituteFiltersGroupBox.SuspendLayout();
            this.substituteAffixGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // exceptionsGroupBox
            // 
            resources.ApplyResources(this.exceptionsGroupBox, "exceptionsGroupBox");
            this.exceptionsGroupBox.Controls.Add(this.substitutesNumberLabel);
            this.exceptionsGroupBox.Controls.Add(this.exceptionsDataGridView);
            this.exceptionsGroupBox.Name = "exceptionsGroupBox";
            this.exceptionsGroupBox.TabStop = false;
            // 
            // substitutesNumberLabel
            // 
            resources.ApplyResources(this.substitutesNumberLabel, "substitutesNumberLabel");
            this.substitutesNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substitutesNumberLabel.Name = "substitutesNumberLabel";
            // 
            // exceptionsDataGridView
            // 
            this.exceptionsDataGridView.AllowUserToAddRows = false;
            this.exceptionsDataGridView.AllowUserToDeleteRows = false;
            this.exceptionsDataGridView.AllowUserToOrderColumns = true;
            this.exceptionsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.exceptionsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.exceptionsDataGridView, "exceptionsDataGridView");
            this.exceptionsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.exceptionsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.exceptionsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.exceptionsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exceptionsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.exceptionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.exceptionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.termColumn,
            this.termTagColumn});
            this.exceptionsDataGridView.ContextMenuStrip = this.exceptionsMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.exceptionsDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.exceptionsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.exceptionsDataGridView.Name = "exceptionsDataGridView";
            this.exceptionsDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exceptionsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.exceptionsDataGridView.RowHeadersVisible = false;
            this.exceptionsDataGridView.RowTemplate.Height = 18;
            this.exceptionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.exceptionsDataGridView.ShowCellErrors = false;
            this.exceptionsDataGridView.ShowEditingIcon = false;
            this.exceptionsDataGridView.ShowRowErrors = false;
            this.exceptionsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.exceptionsDataGridView_CellMouseDown);
            this.exceptionsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.exceptionsDataGridView_CellValueNeeded);
            this.exceptionsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.exceptionsDataGridView_ColumnHeaderMouseClick);
            this.exceptionsDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.exceptionsDataGridView_KeyPress);
            // 
            // termColumn
            // 
            this.termColumn.DataPropertyName = "TermName";
            resources.ApplyResources(this.termColumn, "termColumn");
            this.termColumn.Name = "termColumn";
            this.termColumn.ReadOnly = true;
            // 
            // termTagColumn
            // 
            this.termTagColumn.DataPropertyName = "TermTagName";
            resources.ApplyResources(this.termTagColumn, "termTagColumn");
            this.termTagColumn.Name = "termTagColumn";
            this.termTagColumn.ReadOnly = true;
            // 
            // exceptionsMenuStrip
            // 
            this.exceptionsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addExceptionToolStripMenuItem,
            this.substitutesToolStripMenuItem,
            this.deleteExceptionsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.exceptionsMenuStrip.Name = "exceptionsMenuStrip1";
            resources.ApplyResources(this.exceptionsMenuStrip, "exceptionsMenuStrip");
            this.exceptionsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.exceptionsMenuStrip_Opening);
            // 
            // addExceptionToolStripMenuItem
            // 
            this.addExceptionToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Add;
            this.addExceptionToolStripMenuItem.Name = "addExceptionToolStripMenuItem";
            resources.ApplyResources(this.addExceptionToolStripMenuItem, "addExceptionToolStripMenuItem");
            this.addExceptionToolStripMenuItem.Click += new System.EventHandler(this.addExceptionToolStripMenuItem_Click);
            // 
            // substitutesToolStripMenuItem
            // 
            this.substitutesToolStripMenuItem.Name = "substitutesToolStripMenuItem";
            resources.ApplyResources(this.substitutesToolStripMenuItem, "substitutesToolStripMenuItem");
            // 
            // deleteExceptionsToolStripMenuItem
            // 
            this.deleteExceptionsToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Delete;
            this.deleteExceptionsToolStripMenuItem.Name = "deleteExceptionsToolStripMenuItem";
            resources.ApplyResources(this.deleteExceptionsToolStripMenuItem, "deleteExceptionsToolStripMenuItem");
            this.deleteExceptionsToolStripMenuItem.Click += new System.EventHandler(this.deleteExceptionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.select_all32;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.unselect_all32;
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            this.copyRowDataToClipboardToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRowDataToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // substituteFiltersGroupBox
            // 
            resources.ApplyResources(this.substituteFiltersGroupBox, "substituteFiltersGroupBox");
            this.substituteFiltersGroupBox.Controls.Add(this.cancelRuleButton);
            this.substituteFiltersGroupBox.Controls.Add(this.selectRuleButton);
            this.substituteFiltersGroupBox.Controls.Add(this.substituteAffixGroupBox);
            this.substituteFiltersGroupBox.Controls.Add(this.substituteDescriptionLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.ruleDescriptionTextBox);
            this.substituteFiltersGroupBox.Controls.Add(this.targetNumberComboBox);
            this.substituteFiltersGroupBox.Controls.Add(this.sourceNumberComboBox);
            this.substituteFiltersGroupBox.Controls.Add(this.targetGendePersonComboBox);
            this.substituteFiltersGroupBox.Controls.Add(this.sourceGendePersonComboBox);
            this.substituteFiltersGroupBox.Controls.Add(this.sourceGendePersonLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.sourceNumberLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.targetNumberLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.targetGendePersonLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.completeCheckBox);
            this.substituteFiltersGroupBox.Controls.Add(this.completeLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.affixLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.substituteNameTextBox);
            this.substituteFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substituteFiltersGroupBox.Name = "substituteFiltersGroupBox";
            this.substituteFiltersGroupBox.TabStop = false;
            // 
            // cancelRuleButton
            // 
            resources.ApplyResources(this.cancelRuleButton, "cancelRuleButton");
            this.errorProvider1.SetIconAlignment(this.cancelRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelRuleButton.IconAlignment"))));
            this.cancelRuleButton.Name = "cancelRuleButton";
            this.cancelRuleButton.UseVisualStyleBackColor = true;
            this.cancelRuleButton.Click += new System.EventHandler(this.cancelRuleButton_Click);
            // 
            // selectRuleButton
            // 
            resources.ApplyResources(this.selectRuleButton, "selectRuleButton");
            this.errorProvider1.SetIconAlignment(this.selectRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectRuleButton.IconAlignment"))));
            this.selectRuleButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.selectRuleButton.Name = "selectRuleButton";
            this.selectRuleButton.UseVisualStyleBackColor = true;
            this.selectRuleButton.Click += new System.EventHandler(this.selectRuleButton_Click);
            // 
            // substituteAffixGroupBox
            // 
            resources.ApplyResources(this.substituteAffixGroupBox, "substituteAffixGroupBox");
            this.substituteAffixGroupBox.Controls.Add(this.affixesTextBox);
            this.substituteAffixGroupBox.Controls.Add(this.cancelAffixButton);
            this.substituteAffixGroupBox.Controls.Add(this.selectAffixButton);
            this.substituteAffixGroupBox.Controls.Add(this.affixTypeComboBox);
            this.substituteAffixGroupBox.Controls.Add(this.substituteAffixLabel);
            this.substituteAffixGroupBox.Controls.Add(this.substituteAffixTypeLabel);
            this.substituteAffixGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substituteAffixGroupBox.Name = "substituteAffixGroupBox";
            this.substituteAffixGroupBox.TabStop = false;
            // 
            // affixesTextBox
            // 
            resources.ApplyResources(this.affixesTextBox, "affixesTextBox");
            this.affixesTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.affixesTextBox, resources.GetString("affixesTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.affixesTextBox, ((int)(resources.GetObject("affixesTextBox.IconPadding"))));
            this.affixesTextBox.Name = "affixesTextBox";
            this.affixesTextBox.ReadOnly = true;
            this.affixesTextBox.Click += new System.EventHandler(this.selectAffixButton_Click);
            this.affixesTextBox.Enter += new System.EventHandler(this.selectAffixButton_Click);
            // 
            // cancelAffixButton
            // 
            resources.ApplyResources(this.cancelAffixButton, "cancelAffixButton");
            this.errorProvider1.SetIconAlignment(this.cancelAffixButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelAffixButton.IconAlignment"))));
            this.cancelAffixButton.Name = "cancelAffixButton";
            this.cancelAffixButton.UseVisualStyleBackColor = true;
            this.cancelAffixButton.Click += new System.EventHandler(this.cancelAffixButton_Click);
            // 
            // selectAffixButton
            // 
            resources.ApplyResources(this.selectAffixButton, "selectAffixButton");
            this.errorProvider1.SetIconAlignment(this.selectAffixButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectAffixButton.IconAlignment"))));
            this.selectAffixButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.selectAffixButton.Name = "selectAffixButton";
            this.selectAffixButton.UseVisualStyleBackColor = true;
            this.selectAffixButton.Click += new System.EventHandler(this.selectAffixButton_Click);
            // 
            // affixTypeComboBox
            // 
            resources.ApplyResources(this.affixTypeComboBox, "affixTypeComboBox");
            this.affixTypeComboBox.DisplayMember = "IdTypeAffix";
            this.affixTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.affixTypeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.affixTypeComboBox, ((int)(resources.GetObject("affixTypeComboBox.IconPadding"))));
            this.affixTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("affixTypeComboBox.Items"),
            resources.GetString("affixTypeComboBox.Items1")});
            this.affixTypeComboBox.Name = "affixTypeComboBox";
            this.affixTypeComboBox.ValueMember = "TypeAffix";
            // 
            // substituteAffixLabel
            // 
            resources.ApplyResources(this.substituteAffixLabel, "substituteAffixLabel");
            this.substituteAffixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substituteAffixLabel.Name = "substituteAffixLabel";
            // 
            // substituteAffixTypeLabel
            // 
            resources.ApplyResources(this.substituteAffixTypeLabel, "substituteAffixTypeLabel");
            this.substituteAffixTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substituteAffixTypeLabel.Name = "substituteAffixTypeLabel";
            // 
            // substituteDescriptionLabel
            // 
            resources.ApplyResources(this.substituteDescriptionLabel, "substituteDescriptionLabel");
            this.substituteDescriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.substituteDescriptionLabel.Name = "substituteDescriptionLabel";
            // 
            // ruleDescriptionTextBox
            // 
            resources.ApplyResources(this.ruleDescriptionTextBox, "ruleDescriptionTextBox");
            this.ruleDescriptionTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.ruleDescriptionTextBox, resources.GetString("ruleDescriptionTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.ruleDescriptionTextBox, ((int)(resources.GetObject("ruleDescriptionTextBox.IconPadding"))));
            this.ruleDescriptionTextBox.Name = "ruleDescriptionTextBox";
            this.ruleDescriptionTextBox.ReadOnly = true;
            this.ruleDescriptionTextBox.Click += new System.EventHandler(this.ruleDescriptionTextBox_Click);
            this.ruleDescriptionTextBox.Enter += new System.EventHandler(this.ruleDescriptionTextBox_Enter);
            // 
            // targetNumberComboBox
            // 
            this.targetNumberComboBox.DisplayMember = "IdTargetNumber";
            this.targetNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.targetNumberComboBox, resources.GetString("targetNumberComboBox.Error"));
            this.targetNumberComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.targetNumberComboBox, ((int)(resources.GetObject("targetNumberComboBox.IconPadding"))));
            resources.ApplyResources(this.targetNumberComboBox, "targetNumberComboBox");
            this.targetNumberComboBox.Name = "targetNumberComboBox";
            this.targetNumberComboBox.ValueMember = "TargetNumber";
            // 
            // sourceNumberComboBox
            // 
            this.sourceNumberComboBox.DisplayMember = "IdSourceNumber";
            this.sourceNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.sourceNumberComboBox, resources.GetString("sourceNumberComboBox.Error"));
            this.sourceNumberComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.sourceNumberComboBox, ((int)(resources.GetObject("sourceNumberComboBox.IconPadding"))));
            resources.ApplyResources(this.sourceNumberComboBox, "sourceNumberComboBox");
            this.sourceNumberComboBox.Name = "sourceNumberComboBox";
            this.sourceNumberComboBox.ValueMember = "SourceNumber";
            // 
            // targetGendePersonComboBox
            // 
            resources.ApplyResources(this.targetGendePersonComboBox, "targetGendePersonComboBox");
            this.targetGendePersonComboBox.DisplayMember = "IdTargetGenrePerson";
            this.targetGendePersonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.targetGendePersonComboBox, resources.GetString("targetGendePersonComboBox.Error"));
            this.targetGendePersonComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.targetGendePersonComboBox, ((int)(resources.GetObject("targetGendePersonComboBox.IconPadding"))));
            this.targetGendePersonComboBox.Name = "targetGendePersonComboBox";
            this.targetGendePersonComboBox.ValueMember = "TargetGenderPerson";
            // 
            // sourceGendePersonComboBox
            // 
            resources.ApplyResources(this.sourceGendePersonComboBox, "sourceGendePersonComboBox");
            this.sourceGendePersonComboBox.DisplayMember = "IdSourceGenrePerson";
            this.sourceGendePersonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.sourceGendePersonComboBox, resources.GetString("sourceGendePersonComboBox.Error"));
            this.sourceGendePersonComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.sourceGendePersonComboBox, ((int)(resources.GetObject("sourceGendePersonComboBox.IconPadding"))));
            this.sourceGendePersonComboBox.Name = "sourceGendePersonComboBox";
            this.sourceGendePersonComboBox.ValueMember = "SourceGenderPerson";
            // 
            // sourceGendePersonLabel
            // 
            resources.ApplyResources(this.sourceGendePersonLabel, "sourceGendePersonLabel");
            this.sourceGendePersonLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.sourceGendePersonLabel.Name = "sourceGendePersonLabel";
            // 
            // sourceNumberLabel
            // 
            resources.ApplyResources(this.sourceNumberLabel, "sourceNumberLabel");
            this.sourceNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.sourceNumberLabel.Name = "sourceNumberLabel";
            // 
            // targetNumberLabel
            // 
            resources.ApplyResources(this.targetNumberLabel, "targetNumberLabel");
            this.targetNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.targetNumberLabel.Name = "targetNumberLabel";
            // 
            // targetGendePersonLabel
            // 
            resources.ApplyResources(this.targetGendePersonLabel, "targetGendePersonLabel");
            this.targetGendePersonLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.targetGendePersonLabel.Name = "targetGendePersonLabel";
            // 
            // completeCheckBox
            // 
            resources.ApplyResources(this.completeCheckBox, "completeCheckBox");
            this.completeCheckBox.Name = "completeCheckBox";
            // 
            // completeLabel
            // 
            resources.ApplyResources(this.completeLabel, "completeLabel");
            this.completeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.completeLabel.Name = "completeLabel";
            // 
            // affixLabel
            // 
            resources.ApplyResources(this.affixLabel, "affixLabel");
            this.affixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.affixLabel.Name = "affixLabel";
            // 
            // substituteNameTextBox
            // 
            resources.ApplyResources(this.substituteNameTextBox, "substituteNameTextBox");
            this.substituteNameTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.substituteNameTextBox, resources.GetString("substituteNameTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.substituteNameTextBox, ((int)(resources.GetObject("substituteNameTextBox.IconPadding"))));
            this.substituteNameTextBox.Name = "substituteNameTextBox";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // Substitute
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.exceptionsGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.substituteFiltersGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Substitute";
            this.Controls.SetChildIndex(this.substituteFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.exceptionsGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.exceptionsGroupBox.ResumeLayout(false);
            this.exceptionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsDataGridView)).EndInit();
            this.exceptionsMenuStrip.ResumeLayout(false);
            this.substituteFiltersGroupBox.ResumeLayout(false);
            this.substituteFiltersGroupBox.PerformLayout();
            this.substituteAffixGroupBox.ResumeLayout(false);
            this.substituteAffixGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
