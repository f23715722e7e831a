/*
 * Provides a modal Windows Forms dialog that edits one clarifier rule bit (its kind, term, term
 * tag, semantic restriction, position and deny flag) and the substitute sub-rules attached to it.
 * Init either takes an existing bit or inserts a blank one through dataStore.ClarifierRules,
 * copies its values into the controls, and loads the sub-rules into a sorted DataView that the
 * grid reads through its CellValueNeeded handler. Changing the kind runs the private Refresh,
 * which clears the selections that kind does not use and enables only the matching pickers. OK
 * runs the control validators, then the store's validate and update calls, and closes with
 * DialogResult.OK only when the update succeeds. Adding or deleting sub-rules goes through the
 * data store and the repository right away and then reloads the grid, while Cancel on an insert
 * deletes the bit again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.ClarifierRulesDAL;
using Cake.Utilities;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using Clipboard = System.Windows.Forms.Clipboard;
using DialogResult = System.Windows.Forms.DialogResult;
using SortOrder = System.Windows.Forms.SortOrder;
using Extensions = KnowledgeManager.PL.Base.Extensions_Base;

namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    public class TaggingRulesElement : KnowledgeManagerBaseForm
    {
        #region Events

        /// <summary>
        /// InitializeComponent has to run first, because the calls after it walk the control tree
        /// and the grid it creates. InitializeComponent also assigns error texts from resources to
        /// the type, term, term tag, semantic and position controls. The two base helpers then
        /// process the whole control collection, and the validators below later read their
        /// per-control messages from localizedErrorMessages.
        /// </summary>
        public TaggingRulesElement()
        {
            InitializeComponent();

            subRulesDataGridView.InitializeForKnowledgeManager(true);
            LoadLocalizedErrorMessagesForControlCollection(Controls);
            ClearErrorMessagesForControlCollection(Controls);

            // Right-aligns the Id header to match the MiddleRight cell style that the designer
            // gives idColumn.
            idColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Returns false when the base Init fails or when any step below throws; the exception is
        /// logged and not rethrown. With a null taggingRuleElement, a blank bit is inserted under
        /// taggingRule and becomes the edited element. The caller's isInsert flag, not this null
        /// check, decides whether Cancel deletes that bit later.
        /// </summary>
        public bool Init(DataStore dataStore, ClarifierRule_BIT taggingRuleElement, ClarifierRule taggingRule, bool isInsert)
        {
            bool init = base.Init(dataStore);

            if (init)
            {
                try
                {
                    // Saves the label's designer text as a format string before anything rewrites
                    // the label. Refresh formats from this copy, so the placeholder survives
                    // repeated refreshes. It is set before the combo gets its data source, because
                    // binding can raise SelectedIndexChanged, which reaches Refresh.
                    this.numTaggingRulesBitSubsRulesFormat = rulesNumberLabel.Text;
                    this.isInsert = isInsert;
                    this.editingTaggingRuleElement = taggingRuleElement;
                    
                    // The designer sets ValueMember to Id and DisplayMember to Name, so
                    // SelectedValue holds a type id that the code later unboxes as a
                    // ClarifierRuleBitKind.
                    typeComboBox.DataSource = dataStore.ClarifierRules.GetClarifierRuleTypes();

                    if (editingTaggingRuleElement == null)
                    {
                        this.editingTaggingRuleElement = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(taggingRule);
                    }

                    if (editingTaggingRuleElement != null)
                    {
                        // Assigning SelectedValue can raise SelectedIndexChanged and so run
                        // Refresh, which clears the selections the kind does not use. The term,
                        // tag and semantic are therefore assigned after the kind. The Refresh at
                        // the end of the grid load then clears again any of them the kind leaves
                        // out.
                        typeComboBox.SelectedValue = editingTaggingRuleElement.Type;
                        this.SelectedTerm = editingTaggingRuleElement.Term;
                        this.SelectedTermTag = editingTaggingRuleElement.Term_Tag;
                        this.SelectedSemantic = editingTaggingRuleElement.SemanticItemRestriction;
                        // NumericUpDown.Value throws when the stored position lies outside
                        // Minimum..Maximum; the catch below turns that into a false result from
                        // Init.
                        this.positionNumericUpDown.Value = editingTaggingRuleElement.Position;
                        this.denyCheckBox.Checked = editingTaggingRuleElement.Deny;
                    }

                    // Passes the caller's argument rather than editingTaggingRuleElement. The load
                    // ends in Refresh, which applies the kind's enable and clear rules to the
                    // values just copied in.
                    LoadTaggingRulesBitSubsRulesDataGridView(taggingRuleElement);
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    init = false;
                }
            }

            return init;
        }

        private void taggingRulesBitSubsRulesDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortDataGrid(e.ColumnIndex);
        }

        /// <summary>
        /// Runs for each visible cell and fills it from the view. A cell is served only when the
        /// row is inside the view's current count and the grid column's DataPropertyName names a
        /// column of the view's table. For example, idColumn maps to Substitute_Rule and
        /// ruleNameColumn to SubstituteRuleName. ruleImageColumn has no DataPropertyName, so it
        /// keeps the image the designer gave it.
        /// </summary>
        private void taggingRulesBitSubsRulesDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < taggingRulesBitSubsRulesDataView.Count &&
                    !string.IsNullOrEmpty(subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName) &&
                    taggingRulesBitSubsRulesDataView.Table.Columns[subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = GetResultValue(e.RowIndex,
                        taggingRulesBitSubsRulesDataView.Table.Columns[subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Cancel();
        }

        private void addRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddStemmingRules();
        }

        private void addRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddStemmingRule();
        }

        private void deleteRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteStemmingRules();
        }

        private void selectTermButton_Click(object sender, EventArgs e)
        {
            SelectTerm(true);
        }

        /// <summary>
        /// The term, term tag and semantic text boxes are read-only, and clicking or entering one
        /// (including by Tab) opens the same picker as its search button. A value can therefore
        /// only come from the selection dialog or be removed with the matching clear button.
        /// </summary>
        private void termTextBox_Click(object sender, EventArgs e)
        {
            SelectTerm(true);
        }

        private void termTextBox_Enter(object sender, EventArgs e)
        {
            SelectTerm(true);
        }

        private void cancelTermButton_Click(object sender, EventArgs e)
        {
            SelectTerm(false);
        }

        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void selectSemanticButton_Click(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void cancelSemanticButton_Click(object sender, EventArgs e)
        {
            SelectSemantic(false);
        }

        private void semanticTextBox_Enter(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void semanticTextBox_Click(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        /// <summary>
        /// A kind change reruns the type rules at once. Switching away from a kind and back loses
        /// any selection the other kind cleared.
        /// </summary>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void subRulesDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Column index 1 is idColumn, the second column added to the grid. Index stays fixed
            // even when the user reorders columns, because only DisplayIndex changes.
            subRulesDataGridView.SetSelectedInDataGridView(taggingRulesBitSubsRulesDataView, 1, e.KeyChar);
        }

        private void ruleContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Only Delete depends on the selection; the other menu items stay enabled with no rows
            // selected.
            bool enabled = subRulesDataGridView.SelectedRows != null && subRulesDataGridView.SelectedRows.Count > 0;

            deleteRulesToolStripMenuItem.Enabled = enabled;
        }

        private void TaggingRulesBitSubsRule_Load(object sender, EventArgs e)
        {
            // Uses the label's current text as the format, whereas Refresh formats from the copy
            // saved in Init.
            rulesNumberLabel.Text = string.Format(
               rulesNumberLabel.Text,
                subRulesDataGridView.RowCount.ToCounterFormattedLabel());
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            subRulesDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            subRulesDataGridView.ClearSelection();
        }

        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (subRulesDataGridView.SelectedRows != null && subRulesDataGridView.SelectedRows.Count > 0)
                {
                    // GetClipboardContent copies the selected cells. Clipboard access can fail
                    // with ExternalException when another process holds the clipboard; only that
                    // exception is caught here and logged.
                    Clipboard.SetDataObject(subRulesDataGridView.GetClipboardContent());
                }
            }
            catch (ExternalException ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls this class's private Refresh, which hides Control.Refresh inside the class. It
            // reformats the count label and reapplies the kind rules, but does not reload
            // sub-rules from the data store.
            Refresh();
        }

        private void subRulesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            subRulesDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        #endregion Events

        #region Members

        /// <summary>
        /// Format text taken from rulesNumberLabel in Init and used by Refresh to show the row
        /// count.
        /// </summary>
        private string numTaggingRulesBitSubsRulesFormat;

        /// <summary>
        /// Sorted view over the sub-rule table. Grid row i is view row i in sort order, not table
        /// row i, so every row index used by the grid, deletion and selection goes through this
        /// view. It is replaced on each load and passed by ref to the sort helper.
        /// </summary>
        private System.Data.DataView taggingRulesBitSubsRulesDataView;

        private DataGridViewColumn currentColumn = null;
        private SortOrder currentSort = SortOrder.None;
        /// <summary>
        /// Persists across reloads so that a grid reload keeps the user's last sort; while it is
        /// null or empty the load falls back to the rule name column, ascending.
        /// </summary>
        private string resultSortExpresion = null;

        /// <summary>
        /// In this class it is only passed by ref to the sort helper.
        /// </summary>
        private CAKEElement myTagginRuleElement = null;

        /// <summary>
        /// Backing fields for the selected items; Accept reads these directly, while the validators
        /// check the text boxes that the property setters keep in step with them.
        /// </summary>
        private Term selectedTerm;
        private Term_Tag selectedTermTag;
        private SemanticItem selectedSemantic;

        /// <summary>
        /// The bit being edited, either passed to Init or inserted there. Sub-rules are added to
        /// it, and Cancel sets it back to null after deleting it on an insert.
        /// </summary>
        private ClarifierRule_BIT editingTaggingRuleElement;
        private bool isInsert;

        #endregion Members

        #region Properties

        public ClarifierRule_BIT EditingTaggingRuleElement
        {
            get
            {
                return editingTaggingRuleElement;
            }
        }
        
        /// <summary>
        /// Unboxes SelectedValue through int, so it needs a selected item whose value is a boxed
        /// int; a null SelectedValue throws here.
        /// </summary>
        private Cake.Engine.Enums.ClarifierRuleBitKind SelectedClarifierRuleElementKind
        {
            get
            {
                return (Cake.Engine.Enums.ClarifierRuleBitKind)(int)typeComboBox.SelectedValue;
            }
        }

        /// <summary>
        /// The setter is the one place that keeps termTextBox in step with the field: null empties
        /// the box, otherwise it shows the formatted normalized name. Validation tests the box
        /// text, so bypassing the setter would desynchronize the two.
        /// </summary>
        private Term SelectedTerm
        {
            get
            {
                return selectedTerm;
            }
            set
            {
                selectedTerm = value;
                if (selectedTerm != null)
                {
                    termTextBox.Text = selectedTerm.NormalizedName.GetFormattedTerm();
                }
                else
                {
                    termTextBox.Text = string.Empty;
                }
            }
        }

        private Term_Tag SelectedTermTag
        {
            get
            {
                return selectedTermTag;
            }
            set
            {
                selectedTermTag = value;
                if (selectedTermTag != null)
                {
                    termTagTextBox.Text = selectedTermTag.Description.GetFormattedTermTag();
                }
                else
                {
                    termTagTextBox.Text = string.Empty;
                }
            }
        }

        private SemanticItem SelectedSemantic
        {
            get
            {
                return selectedSemantic;
            }
            set
            {
                selectedSemantic = value;
                if (selectedSemantic != null)
                {
                    semanticTextBox.Text = selectedSemantic.Name.GetFormattedSemantic();;
                }
                else
                {
                    semanticTextBox.Text = string.Empty;
                }
            }
        }
        #endregion Properties

        #region Private Methods

        /// <summary>
        /// RowCount is dropped to 0 first, so the grid stops asking for cells of the old view
        /// before it is replaced. When the store returns no table, the grid stays empty and the
        /// previous view object is kept. On the first load the sort becomes "SubstituteRuleName
        /// ASC" with an ascending glyph on ruleNameColumn; later loads reuse whatever sort
        /// expression is stored.
        /// </summary>
        private void LoadTaggingRulesBitSubsRulesDataGridView(ClarifierRule_BIT taggingRule)
        {
            subRulesDataGridView.RowCount = 0;

            ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable newTable = this.dataStore.ClarifierRules.GetClarifierRulesBitSubsRulesForDataGridViewFromClarifierRuleBit(taggingRule);
            if (newTable != null)
            {
                if (string.IsNullOrEmpty(this.resultSortExpresion))
                {
                    this.resultSortExpresion = this.ruleNameColumn.DataPropertyName + " ASC";
                    this.currentColumn = this.ruleNameColumn;
                    this.currentSort = SortOrder.Ascending;
                    this.currentColumn.HeaderCell.SortGlyphDirection = this.currentSort;
                }

                this.taggingRulesBitSubsRulesDataView =
                   new System.Data.DataView(
                        newTable,
                        string.Empty,
                        this.resultSortExpresion,
                        System.Data.DataViewRowState.CurrentRows);

                // Setting RowCount to the view count decides how many rows the grid shows and so
                // which row indexes CellValueNeeded will ask for.
                subRulesDataGridView.RowCount = this.taggingRulesBitSubsRulesDataView.Count;
            }

            // Refreshes the count label from the new RowCount and reapplies the kind rules.
            Refresh();
        }

        /// <summary>
        /// Returns an empty string when there is no view, no column, or the row index is past the
        /// view's end. As a side effect, every cell request repaints its row's background from the
        /// sub-rule's State. Columns are matched by reference against the typed table's columns, so
        /// only the two mapped columns yield text. For example, a row whose Substitute_Rule is 42
        /// gives "42" for the Id column, and a null SubstituteRuleName gives "".
        /// </summary>
        private string GetResultValue(int tableRow, System.Data.DataColumn column)
        {
            string ret = string.Empty;

            if (this.taggingRulesBitSubsRulesDataView != null && column != null && this.taggingRulesBitSubsRulesDataView.Count > tableRow)
            {
                ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable rulesTable = (ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable)
                    this.taggingRulesBitSubsRulesDataView.Table;

                ClarifierRulesDataSet.ClarifierRulesBitSubsRulesRow row = (ClarifierRulesDataSet.ClarifierRulesBitSubsRulesRow)
                    this.taggingRulesBitSubsRulesDataView[tableRow].Row;

                subRulesDataGridView.ChangeBackGroundColor(tableRow, Extensions.GetColorFromState(row.ClarifierRulesBitSubsRules.State));

                if (column == rulesTable.Substitute_RuleColumn)
                {

                    ret = row.Substitute_Rule.ToString();
                }
                else if (column == rulesTable.SubstituteRuleNameColumn)
                {
                    if (row.IsSubstituteRuleNameNull())
                    {
                        ret = string.Empty;
                    }
                    else
                    {
                        ret = row.SubstituteRuleName;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The helper receives the view, the current column, the sort order and the sort expression
        /// by reference. The expression it leaves in resultSortExpresion is what the next grid load
        /// uses.
        /// </summary>
        private void SortDataGrid(int columnIndex)
        {
            bool result
                = subRulesDataGridView.ColumnHeaderMouseClicked(
                    columnIndex,
                    ref this.taggingRulesBitSubsRulesDataView,
                    "ClarifierRulesBitSubsRules",
                    ref this.currentColumn,
                    ref this.currentSort,
                    this,
                    ref this.resultSortExpresion,
                    ref this.myTagginRuleElement);
        }

        /// <summary>
        /// Called right after a reload, so the search runs against the new view; the sub-rule is
        /// passed as a CAKEElement together with the table name the rows are typed by.
        /// </summary>
        private void SetSelected(Clarifier_Rules_BIT_Subs_Rule newSubRule)
        {
            subRulesDataGridView.SetSelectedRow(
                this.taggingRulesBitSubsRulesDataView,
                (Cake.Engine.CAKEElement)newSubRule,
                "ClarifierRulesBitSubsRules");
        }

        /// <summary>
        /// With select true, opens the term picker modally with this form as owner; only
        /// DialogResult.OK replaces the selection, so cancelling the picker keeps the current term.
        /// With select false, clears the term. Failures are logged and reported in a message box,
        /// and the finally block restores the cursor on every path.
        /// </summary>
        private void SelectTerm(bool select)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.Terminology.SelectTerm selectTermWindow = new KnowledgeManager.PL.Terminology.SelectTerm();
                    selectTermWindow.Init(dataStore, null, null, false, false, false, false, false, null, false, false, null, false);
                    if (selectTermWindow.ShowDialog(this) == DialogResult.OK)
                    {
                        SelectedTerm = selectTermWindow.Term;
                    }
                    selectTermWindow.Dispose();
                }
                else
                {
                    SelectedTerm = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(
                    this,
                    Resources.CANNOT_SELECT_TERM,
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern for term tags. This picker's ShowDialog result is compared with true, so
        /// anything but an explicit true leaves the current tag unchanged.
        /// </summary>
        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow selectTermTag = new KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow();
                    selectTermTag.Init(dataStore, false, false, false, false, false, false, true, false, null, false);
                    if (selectTermTag.ShowDialog() == true)
                    {
                        SelectedTermTag = selectTermTag.Term_Tag;
                    }
                    selectTermTag = null;
                }
                else
                {
                    SelectedTermTag = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(
                    this,
                    Resources.CANNOT_SELECT_TERM_TAG,
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern for the semantic restriction: only a true dialog result replaces it, and
        /// select false clears it.
        /// </summary>
        private void SelectSemantic(bool select)
        {
            try
            {
                if (select)
                {
                    SelectSemanticWindow selectSemanticWindow = new SelectSemanticWindow();
                    selectSemanticWindow.Init(dataStore, false, false, false, true, true, false, false, true, false, null, false, false, false, null, null, false);
                    if (selectSemanticWindow.ShowDialog() == true)
                    {
                        SelectedSemantic = selectSemanticWindow.Semantic;
                    }
                    selectSemanticWindow = null;
                }
                else
                {
                    SelectedSemantic = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(
                    this,
                    Resources.CANNOT_SELECT_SEMANTIC,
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
        /// Shows the row count, then enforces which selections each kind allows. Semantic: term and
        /// tag. Term: term only. TermTag: tag only. NotSemantic: semantic only. NotSemanticTagTerm:
        /// tag and semantic. Tagger: term and tag. Selections outside the kind's set are cleared,
        /// and only the allowed pickers stay enabled. Any other kind, such as Undefined, clears
        /// nothing but disables all three pickers.
        /// </summary>
        private void Refresh()
        {
            rulesNumberLabel.Text = string.Format(
                this.numTaggingRulesBitSubsRulesFormat,
                subRulesDataGridView.RowCount.ToCounterFormattedLabel());

            // Unboxes the combo value straight to the enum, so a selected value is required; the
            // SelectedIndexChanged handler does not catch an exception thrown here.
            Cake.Engine.Enums.ClarifierRuleBitKind type = (Cake.Engine.Enums.ClarifierRuleBitKind)typeComboBox.SelectedValue;
            switch (type)
            {
                case Cake.Engine.Enums.ClarifierRuleBitKind.Semantic:
                    SelectedSemantic = null;
                    break;
                case Cake.Engine.Enums.ClarifierRuleBitKind.Term:
                    SelectedTermTag = null;
                    SelectedSemantic = null;
                    break;
                case Cake.Engine.Enums.ClarifierRuleBitKind.TermTag:
                    SelectedTerm = null;
                    SelectedSemantic = null;
                    break;
                case Cake.Engine.Enums.ClarifierRuleBitKind.NotSemantic:
                    SelectedTerm = null;
                    SelectedTermTag = null;
                    break;
                case Cake.Engine.Enums.ClarifierRuleBitKind.NotSemanticTagTerm:
                    SelectedTerm = null;
                    break;
                case Cake.Engine.Enums.ClarifierRuleBitKind.Tagger:
                    SelectedSemantic = null;
                    break;
            }

            SelectTermEnabled(type == Cake.Engine.Enums.ClarifierRuleBitKind.Semantic ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.Term    ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.Tagger);
            SelectTermTagEnabled(type == Cake.Engine.Enums.ClarifierRuleBitKind.Semantic ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.TermTag ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemanticTagTerm ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.Tagger);
            SelectSemanticEnabled(type == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemantic ||
                type == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemanticTagTerm);
        }

        private void SelectTermEnabled(bool enabled)
        {
            termTextBox.Enabled = enabled;
            selectTermButton.Enabled = enabled;
            cancelTermButton.Enabled = enabled;
        }

        private void SelectTermTagEnabled(bool enabled)
        {
            termTagTextBox.Enabled = enabled;
            selectTermTagButton.Enabled = enabled;
            cancelTermTagButton.Enabled = enabled;
        }

        private void SelectSemanticEnabled(bool enabled)
        {
            semanticTextBox.Enabled = enabled;
            selectSemanticButton.Enabled = enabled;
            cancelSemanticButton.Enabled = enabled;
        }

        /// <summary>
        /// Clears all five error icons first, so icons from an earlier attempt do not linger. The
        /// &amp;&amp; chain stops at the first failing validator, so only that control gets an
        /// icon. For example, kind Term with no term fails in the term check, and the tag, semantic
        /// and position checks do not run.
        /// </summary>
        private bool ValidateControls()
        {
            bool ret = false;

            errorProvider1.SetError(this.typeComboBox, string.Empty);
            errorProvider1.SetError(this.termTextBox, string.Empty);
            errorProvider1.SetError(this.termTagTextBox, string.Empty);
            errorProvider1.SetError(this.semanticTextBox, string.Empty);
            errorProvider1.SetError(this.positionNumericUpDown, string.Empty);

            ret = typeComboBox_Validating() &&
                termTextBox_Validating() &&
                termTagTextBox_Validating() &&
                semanticTextBox_Validating() &&
                positionNumericUpDown_Validating();

            return ret;
        }

        /// <summary>
        /// Fails only when the selected kind is Undefined. The message comes from
        /// localizedErrorMessages, and no icon is shown when that dictionary has no entry for the
        /// control.
        /// </summary>
        private bool typeComboBox_Validating()
        {
            bool ret = true;

            if ((typeComboBox.SelectedValue == null) || (typeComboBox.SelectedValue.ToString().Length > 0))
            {
                Cake.Engine.Enums.ClarifierRuleBitKind clarifierRuleElementKind = this.SelectedClarifierRuleElementKind;
                if (clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.Undefined)
                {
                    ret = false;
                }
            }

            if (!ret)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.typeComboBox, out message))
                {
                    this.errorProvider1.SetError(this.typeComboBox, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.typeComboBox, string.Empty);
            }

            return ret;
        }

        /// <summary>
        /// Term is required for Semantic and Term. For Tagger, either a term or a term tag
        /// satisfies this check; for example, a Tagger with only a tag passes. With no type value
        /// or an Undefined kind, it returns false without setting an icon on the term box.
        /// </summary>
        private bool termTextBox_Validating()
        {
            bool ret = true;

            if ((typeComboBox.SelectedValue != null && typeComboBox.SelectedValue.ToString().Length > 0))
            {
                Cake.Engine.Enums.ClarifierRuleBitKind clarifierRuleElementKind = this.SelectedClarifierRuleElementKind;
                if (clarifierRuleElementKind != Cake.Engine.Enums.ClarifierRuleBitKind.Undefined)
                {
                    if (clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.Semantic || clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.Term)
                    {
                        if (string.IsNullOrWhiteSpace(termTextBox.Text))
                        {
                            ret = false;
                        }
                    }
                    if (clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.Tagger)
                    {
                        if (string.IsNullOrWhiteSpace(termTextBox.Text) && string.IsNullOrWhiteSpace(termTagTextBox.Text))
                        {
                            ret = false;
                        }
                    }
                    if (!ret)
                    {
                        string message = null;
                        if (this.localizedErrorMessages.TryGetValue(this.termTextBox, out message))
                        {
                            this.errorProvider1.SetError(this.termTextBox, message);
                        }
                    }
                    else
                    {
                        errorProvider1.SetError(this.termTextBox, string.Empty);
                    }
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Term tag is required for Semantic, TermTag and NotSemanticTagTerm. Tagger's tag is
        /// optional here because the term check already accepts a tag in place of a term.
        /// </summary>
        private bool termTagTextBox_Validating()
        {
            bool ret = true;

            if (typeComboBox.SelectedValue != null && typeComboBox.SelectedValue.ToString().Length > 0)
            {
                Cake.Engine.Enums.ClarifierRuleBitKind clarifierRuleElementKind = this.SelectedClarifierRuleElementKind;
                if (clarifierRuleElementKind != Cake.Engine.Enums.ClarifierRuleBitKind.Undefined)
                {
                    if (clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.Semantic || clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.TermTag || clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemanticTagTerm)
                    {
                        if (string.IsNullOrWhiteSpace(termTagTextBox.Text))
                        {
                            ret = false;
                        }
                    }

                    if (!ret)
                    {
                        string message = null;
                        if (this.localizedErrorMessages.TryGetValue(this.termTagTextBox, out message))
                        {
                            this.errorProvider1.SetError(this.termTagTextBox, message);
                        }
                    }
                    else
                    {
                        this.errorProvider1.SetError(this.termTagTextBox, string.Empty);
                    }
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Semantic is required for NotSemantic and NotSemanticTagTerm; every other defined kind
        /// passes this check.
        /// </summary>
        private bool semanticTextBox_Validating()
        {
            bool ret = true;

            if ((typeComboBox.SelectedValue != null) && (typeComboBox.SelectedValue.ToString().Length > 0))
            {
                Cake.Engine.Enums.ClarifierRuleBitKind clarifierRuleElementKind = this.SelectedClarifierRuleElementKind;
                if (clarifierRuleElementKind != Cake.Engine.Enums.ClarifierRuleBitKind.Undefined)
                {
                    if (clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemanticTagTerm || clarifierRuleElementKind == Cake.Engine.Enums.ClarifierRuleBitKind.NotSemantic)
                    {
                        if (string.IsNullOrWhiteSpace(semanticTextBox.Text))
                        {
                            ret = false;
                        }
                    }
                    if (!ret)
                    {
                        string message = null;
                        if (this.localizedErrorMessages.TryGetValue(this.semanticTextBox, out message))
                        {
                            this.errorProvider1.SetError(this.semanticTextBox, message);
                        }
                    }
                    else
                    {
                        this.errorProvider1.SetError(this.termTagTextBox, string.Empty);
                    }
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Compares the value with the control's own Minimum and Maximum, which the designer sets.
        /// </summary>
        private bool positionNumericUpDown_Validating()
        {
            bool ret = true;

            if (this.positionNumericUpDown.Value < this.positionNumericUpDown.Minimum ||
                this.positionNumericUpDown.Value > this.positionNumericUpDown.Maximum)
            {
                ret = false;
            }

            if (!ret)
            {
                string message = null;
                if (this.localizedErrorMessages.TryGetValue(this.positionNumericUpDown, out message))
                {
                    this.errorProvider1.SetError(this.positionNumericUpDown, message);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.typeComboBox, string.Empty);
            }

            return ret;
        }

        /// <summary>
        /// Runs three gates in order: the control validators, then the store's
        /// ValidateClarifierRuleBit, then UpdateClarifierRuleBit. Only a successful update sets
        /// DialogResult.OK, which closes the modal dialog. A false result from the store's
        /// validation shows no message here and leaves the dialog open. The finally block always
        /// runs Refresh, which reapplies the kind rules to the controls.
        /// </summary>
        private void Accept()
        {
            bool accepted = false;
            
            try
            {
                if (ValidateControls())
                {
                    Cursor = Cursors.WaitCursor;

                    Cake.Engine.Enums.ClarifierRuleBitKind type = this.SelectedClarifierRuleElementKind;
                    // Passes the backing fields rather than text box contents, and the position as
                    // the NumericUpDown's decimal value.
                    if (this.dataStore.ClarifierRules.ValidateClarifierRuleBit(this.editingTaggingRuleElement, type, this.selectedTerm, this.selectedTermTag, this.selectedSemantic, this.positionNumericUpDown.Value, this.denyCheckBox.Checked))
                    {
                        accepted = this.dataStore.ClarifierRules.UpdateClarifierRuleBit(this.editingTaggingRuleElement, type, this.selectedTerm, this.selectedTermTag, this.selectedSemantic, this.positionNumericUpDown.Value, this.denyCheckBox.Checked);
                        if (!accepted)
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show(
                                this,
                                Resources.CANNOT_EDIT_TAGGING_RULE_ELEMENT,
                                Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    if (accepted)
                    {
                        Cursor = Cursors.Default;
                        this.DialogResult = DialogResult.OK;
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(
                    this,
                    Resources.CANNOT_EDIT_TAGGING_RULE_ELEMENT,
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor = Cursors.Default;

                Refresh();
            }
        }

        /// <summary>
        /// In edit mode this only sets DialogResult.Cancel; it makes no call to revert sub-rules
        /// added or deleted earlier in the dialog. In insert mode it deletes the edited bit through
        /// the repository and clears the reference only when the delete succeeds, otherwise it
        /// shows a message. With no edited bit left, it does nothing.
        /// </summary>
        protected override void Cancel()
        {
            if (!this.isInsert)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (this.editingTaggingRuleElement != null)
                {
                    if (ClarifierRulesRepository.DeleteClarifierRuleBit(this.editingTaggingRuleElement))
                    {
                        this.editingTaggingRuleElement = null;
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        MessageBox.Show(
                            this,
                            Resources.CANNOT_DELETE_1_STEMMING_RULE,
                            Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Enables the grid when asked; false leaves the grid's Enabled state as it is.
        /// </summary>
        private void RefreshTaggingRulesElements(bool enabled)
        {
            bool end = false;
            bool hasData = false;

            try
            {
                if (enabled)
                {
                    this.subRulesDataGridView.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                end = false;
                hasData = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (end || hasData)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Lets the user pick several rules and adds them one at a time, stopping at the first one
        /// that fails. Earlier additions are not undone here, and the reload and selection happen
        /// only when every rule was added. For example, with three picked rules and a failure on
        /// the second, the first stays added, the loop ends and the error message appears. A
        /// cancelled picker shows nothing, and an empty pick shows the error. After success, the
        /// first new sub-rule is selected.
        /// </summary>
        private void AddStemmingRules()
        {
            bool accept = false;
            bool terminateAction = false;

            Clarifier_Rules_BIT_Subs_Rule newSubRule = null;
            Clarifier_Rules_BIT_Subs_Rule lastNewSubRule = null;

            try
            {
                KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow selectRuleWindow = new KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow();
                selectRuleWindow.Init(this.dataStore, true, false, true, false);
                if (selectRuleWindow.ShowDialog() == true)
                {
                    if (selectRuleWindow.StemmingRules != null && selectRuleWindow.StemmingRules.Count > 0)
                    {
                        int index = 0;
                        accept = true;
                        while (accept && index < selectRuleWindow.StemmingRules.Count)
                        {
                            accept = AddSubRule(selectRuleWindow.StemmingRules[index], out newSubRule);
                            if (accept)
                            {
                                if (lastNewSubRule == null)
                                {
                                    lastNewSubRule = newSubRule;
                                }
                                index++;
                            }
                        }
                    }
                    else
                    {
                        accept = false;
                    }
                }
                else
                {
                    terminateAction = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                accept = false;
            }

            if (!terminateAction)
            {
                if (accept)
                {
                    LoadTaggingRulesBitSubsRulesDataGridView(this.editingTaggingRuleElement);
                    SetSelected(lastNewSubRule);
                }
                else
                {
                    MessageBox.Show(
                        FindForm(),
                        Resources.CANNOT_INSERT_STEMMING_RULE,
                        Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Single-rule variant: a cancelled picker ends quietly. A false result or an exception
        /// shows the insert error; on success the grid reloads and selects the new sub-rule.
        /// </summary>
        private void AddStemmingRule()
        {
            bool accept = false;
            bool terminateAction = false;

            Clarifier_Rules_BIT_Subs_Rule newSubRule = null;

            try
            {
                KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow selectRuleWindow = new KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow();
                selectRuleWindow.Init(this.dataStore, false, false, false, false);
                if (selectRuleWindow.ShowDialog() == true)
                {
                    accept = AddSubRule(selectRuleWindow.StemmingRule, out newSubRule);
                }
                else
                {
                    terminateAction = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }

            if (!terminateAction)
            {
                if (!accept)
                {
                    MessageBox.Show(
                        FindForm(),
                        Resources.CANNOT_INSERT_STEMMING_RULE,
                        Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    LoadTaggingRulesBitSubsRulesDataGridView(this.editingTaggingRuleElement);
                    SetSelected(newSubRule);
                }
            }
        }

        /// <summary>
        /// Attaches the rule to the edited bit, so Init must have set editingTaggingRuleElement
        /// first.
        /// </summary>
        private bool AddSubRule(Rule stemmingRule, out Clarifier_Rules_BIT_Subs_Rule newSubRule)
        {
            newSubRule = null;

            return dataStore.ClarifierRules.AddSubRuleToClarifierRuleBit(this.editingTaggingRuleElement, stemmingRule, out newSubRule);
        }

        /// <summary>
        /// Picks singular or plural texts from the selection count; for example, 3 selected rows
        /// format both the question and the success text with 3. Declining the question, or having
        /// nothing selected, sets hasData, which suppresses the error message. A failed delete or
        /// an exception leaves hasData false, and the error text is shown while rows are still
        /// selected. The grid reloads only after every delete succeeds.
        /// </summary>
        private void DeleteStemmingRules()
        {
            bool end = false;
            bool hasData = false;

            string confirmMessage = null;
            string okMessage = null;

            try
            {
                if (subRulesDataGridView.SelectedRows != null && subRulesDataGridView.SelectedRows.Count > 0)
                {
                    if (subRulesDataGridView.SelectedRows.Count == 1)
                    {
                        confirmMessage = Resources.DELETE_1_STEMMING_RULE_QUESTION;
                        okMessage = Resources.DELETE_1_STEMMING_RULE_OK;
                    }
                    else
                    {
                        confirmMessage = string.Format(Resources.DELETE_N_STEMMING_RULES_QUESTION_FORMAT, subRulesDataGridView.SelectedRows.Count);
                        okMessage = string.Format(Resources.DELETE_N_STEMMING_RULES_OK_FORMAT, subRulesDataGridView.SelectedRows.Count);
                    }

                    if (MessageBox.Show(FindForm(), confirmMessage,
                                                    Program.AssemblyTitle,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;

                        // Grid row indexes equal view indexes, because rows are served from the
                        // view in order. Sorting them ascending makes the deletes run in view
                        // order.
                        List<int> selectecIndexes = subRulesDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index).Select(gridRow => gridRow.Index).ToList();
                        end = DeleteStemmingRules(selectecIndexes);
                    }
                    else
                    {
                        hasData = true;
                    }
                }
                else
                {
                    hasData = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                end = false;
                hasData = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (end && !string.IsNullOrEmpty(okMessage))
            {
                LoadTaggingRulesBitSubsRulesDataGridView(this.editingTaggingRuleElement);

                MessageBox.Show(
                    FindForm(),
                    okMessage,
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string errorMessage = null;
                if (subRulesDataGridView.SelectedRows != null && subRulesDataGridView.SelectedRows.Count > 0)
                {
                    if (subRulesDataGridView.SelectedRows.Count == 1)
                    {
                        errorMessage = Resources.CANNOT_DELETE_1_STEMMING_RULE;
                    }
                    else
                    {
                        errorMessage = string.Format(Resources.CANNOT_DELETE_N_STEMMING_RULES_FORMAT, subRulesDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    hasData = true;
                }

                if (!hasData && !string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(
                        FindForm(),
                        errorMessage,
                        Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty list. Otherwise it deletes in list order and stops at
        /// the first failure, keeping the earlier deletes; for example, [0, 2, 5] with a failure on
        /// 5 deletes two rows and returns false. The progress bar is sized to the list count,
        /// advances once per success, and is finalized on both outcomes.
        /// </summary>
        private bool DeleteStemmingRules(List<int> selectedIndexes)
        {
            bool ret = false;

            if (selectedIndexes != null && selectedIndexes.Count > 0)
            {
                ret = true;
                int index = 0;
                InitProgressNeeded_Internal(selectedIndexes.Count);
                while (ret && index < selectedIndexes.Count)
                {
                    // Reads each row through the view at the moment of its delete, mapping the
                    // stored index back to the sub-rule entity.
                    Clarifier_Rules_BIT_Subs_Rule stemmingRule = ((ClarifierRulesDataSet.ClarifierRulesBitSubsRulesRow)taggingRulesBitSubsRulesDataView[selectedIndexes[index]].Row).ClarifierRulesBitSubsRules;

                    ret = ClarifierRulesRepository.DeleteClarifierRuleBitSubRule(stemmingRule);

                    if (ret)
                    {
                        index++;

                        NextProgressBarValueNeeded_Internal();
                    }
                }

                FinalizeProgressBarValueNeeded_Internal();
            }

            return ret;
        }

        private void optionalRulesGroupBox_Enter(object sender, EventArgs e)
        {

        }

        #endregion Private Methods

        #region Designer

        /// <summary>
        /// Holds components such as the context menu so that Dispose releases them with the form.
        /// </summary>
        private IContainer components = null;
        private Button okButton;
        private Button cancelButton;
        private GroupBox taggingRuleElementsFiltersGroupBox;
        private Label enabledLabel;
        private CheckBox enabledCheckBox;
        private TextBox descriptionTextBox;
        private Label descriptionLabel;
        private GroupBox taggingRulesElementsGroupBox;
        private Label termTagLabel;
        private Label termLabel;
        private Label positionLabel;
        private Label typeLabel;
        private ContextMenuStrip ruleContextMenuStrip;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem deleteRulesToolStripMenuItem;
        private GroupBox optionalRulesGroupBox;
        private Label rulesNumberLabel;
        private DataGridView subRulesDataGridView;
        private Label denyLabel;
        private CheckBox denyCheckBox;
        private TextBox termTagTextBox;
        private TextBox termTextBox;
        private NumericUpDown positionNumericUpDown;
        private Button cancelTermTagButton;
        private Button selectTermTagButton;
        private Button cancelTermButton;
        private Button selectTermButton;
        private ComboBox typeComboBox;
        private Button cancelSemanticButton;
        private Button selectSemanticButton;
        private TextBox semanticTextBox;
        private Label semanticLabel;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem addRulesToolStripMenuItem;
        /// <summary>
        /// Has no DataPropertyName, so CellValueNeeded leaves it alone and it shows its designer
        /// image.
        /// </summary>
        private DataGridViewImageColumn ruleImageColumn;
        private DataGridViewTextBoxColumn idColumn;
        /// <summary>
        /// Bound to SubstituteRuleName; it is the default sort column on the first load, and
        /// CellValueNeeded maps it to the name text.
        /// </summary>
        private DataGridViewTextBoxColumn ruleNameColumn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler used above. errorProvider1 is not
        /// declared in this class, so it comes from the base form. The combo is a DropDownList, so
        /// the user can only pick a listed type. The cancel button returns Cancel and skips
        /// validation, the form's Accept and Cancel buttons are OK and Cancel, and the grid is
        /// read-only with full-row selection and the rule context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggingRulesElement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.taggingRuleElementsFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.enabledLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.taggingRulesElementsGroupBox = new System.Windows.Forms.GroupBox();
            this.cancelSemanticButton = new System.Windows.Forms.Button();
            this.selectSemanticButton = new System.Windows.Forms.Button();
            this.semanticLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.cancelTermButton = new System.Windows.Forms.Button();
            this.selectTermButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.termTextBox = new System.Windows.Forms.TextBox();
            this.positionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.denyLabel = new System.Windows.Forms.Label();
            this.denyCheckBox = new System.Windows.Forms.CheckBox();
            this.optionalRulesGroupBox = new System.Windows.Forms.GroupBox();
            this.rulesNumberLabel = new System.Windows.Forms.Label();
            this.subRulesDataGridView = new System.Windows.Forms.DataGridView();
            this.ruleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteRulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.termLabel = new System.Windows.Forms.Label();
            this.positionLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.semanticTextBox = new System.Windows.Forms.TextBox();
            this.ruleImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ruleNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.taggingRuleElementsFiltersGroupBox.SuspendLayout();
            this.taggingRulesElementsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionNumericUpDown)).BeginInit();
            this.optionalRulesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subRulesDataGridView)).BeginInit();
            this.ruleContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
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
            // taggingRuleElementsFiltersGroupBox
            // 
            resources.ApplyResources(this.taggingRuleElementsFiltersGroupBox, "taggingRuleElementsFiltersGroupBox");
            this.taggingRuleElementsFiltersGroupBox.Controls.Add(this.enabledLabel);
            this.taggingRuleElementsFiltersGroupBox.Controls.Add(this.enabledCheckBox);
            this.taggingRuleElementsFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.taggingRuleElementsFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.taggingRuleElementsFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.taggingRuleElementsFiltersGroupBox.Name = "taggingRuleElementsFiltersGroupBox";
            this.taggingRuleElementsFiltersGroupBox.TabStop = false;
            // 
            // enabledLabel
            // 
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            this.enabledLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enabledLabel.Name = "enabledLabel";
            // 
            // enabledCheckBox
            // 
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // taggingRulesElementsGroupBox
            // 
            resources.ApplyResources(this.taggingRulesElementsGroupBox, "taggingRulesElementsGroupBox");
            this.taggingRulesElementsGroupBox.Controls.Add(this.cancelSemanticButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.selectSemanticButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.semanticLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.typeComboBox);
            this.taggingRulesElementsGroupBox.Controls.Add(this.cancelTermTagButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.selectTermTagButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.cancelTermButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.selectTermButton);
            this.taggingRulesElementsGroupBox.Controls.Add(this.termTagTextBox);
            this.taggingRulesElementsGroupBox.Controls.Add(this.termTextBox);
            this.taggingRulesElementsGroupBox.Controls.Add(this.positionNumericUpDown);
            this.taggingRulesElementsGroupBox.Controls.Add(this.denyLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.denyCheckBox);
            this.taggingRulesElementsGroupBox.Controls.Add(this.optionalRulesGroupBox);
            this.taggingRulesElementsGroupBox.Controls.Add(this.termTagLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.termLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.positionLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.typeLabel);
            this.taggingRulesElementsGroupBox.Controls.Add(this.semanticTextBox);
            this.taggingRulesElementsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.taggingRulesElementsGroupBox.Name = "taggingRulesElementsGroupBox";
            this.taggingRulesElementsGroupBox.TabStop = false;
            // 
            // cancelSemanticButton
            // 
            resources.ApplyResources(this.cancelSemanticButton, "cancelSemanticButton");
            this.errorProvider1.SetIconAlignment(this.cancelSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelSemanticButton.IconAlignment"))));
            this.cancelSemanticButton.Name = "cancelSemanticButton";
            this.cancelSemanticButton.UseVisualStyleBackColor = true;
            this.cancelSemanticButton.Click += new System.EventHandler(this.cancelSemanticButton_Click);
            // 
            // selectSemanticButton
            // 
            resources.ApplyResources(this.selectSemanticButton, "selectSemanticButton");
            this.errorProvider1.SetIconAlignment(this.selectSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectSemanticButton.IconAlignment"))));
            this.selectSemanticButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.selectSemanticButton.Name = "selectSemanticButton";
            this.selectSemanticButton.UseVisualStyleBackColor = true;
            this.selectSemanticButton.Click += new System.EventHandler(this.selectSemanticButton_Click);
            // 
            // semanticLabel
            // 
            resources.ApplyResources(this.semanticLabel, "semanticLabel");
            this.semanticLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.semanticLabel.Name = "semanticLabel";
            // 
            // typeComboBox
            // 
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.DisplayMember = "Name";
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.typeComboBox, resources.GetString("typeComboBox.Error"));
            this.typeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.typeComboBox, ((int)(resources.GetObject("typeComboBox.IconPadding"))));
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.ValueMember = "Id";
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            this.selectTermTagButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
            // 
            // cancelTermButton
            // 
            resources.ApplyResources(this.cancelTermButton, "cancelTermButton");
            this.errorProvider1.SetIconAlignment(this.cancelTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermButton.IconAlignment"))));
            this.cancelTermButton.Name = "cancelTermButton";
            this.cancelTermButton.UseVisualStyleBackColor = true;
            this.cancelTermButton.Click += new System.EventHandler(this.cancelTermButton_Click);
            // 
            // selectTermButton
            // 
            resources.ApplyResources(this.selectTermButton, "selectTermButton");
            this.errorProvider1.SetIconAlignment(this.selectTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermButton.IconAlignment"))));
            this.selectTermButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.selectTermButton.Name = "selectTermButton";
            this.selectTermButton.UseVisualStyleBackColor = true;
            this.selectTermButton.Click += new System.EventHandler(this.selectTermButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // termTextBox
            // 
            resources.ApplyResources(this.termTextBox, "termTextBox");
            this.termTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTextBox, resources.GetString("termTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.termTextBox, ((int)(resources.GetObject("termTextBox.IconPadding"))));
            this.termTextBox.Name = "termTextBox";
            this.termTextBox.ReadOnly = true;
            this.termTextBox.Click += new System.EventHandler(this.termTextBox_Click);
            this.termTextBox.Enter += new System.EventHandler(this.termTextBox_Enter);
            // 
            // positionNumericUpDown
            // 
            this.errorProvider1.SetError(this.positionNumericUpDown, resources.GetString("positionNumericUpDown.Error"));
            this.errorProvider1.SetIconPadding(this.positionNumericUpDown, ((int)(resources.GetObject("positionNumericUpDown.IconPadding"))));
            resources.ApplyResources(this.positionNumericUpDown, "positionNumericUpDown");
            this.positionNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.positionNumericUpDown.Name = "positionNumericUpDown";
            // 
            // denyLabel
            // 
            resources.ApplyResources(this.denyLabel, "denyLabel");
            this.denyLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.denyLabel.Name = "denyLabel";
            // 
            // denyCheckBox
            // 
            resources.ApplyResources(this.denyCheckBox, "denyCheckBox");
            this.denyCheckBox.Name = "denyCheckBox";
            this.denyCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionalRulesGroupBox
            // 
            resources.ApplyResources(this.optionalRulesGroupBox, "optionalRulesGroupBox");
            this.optionalRulesGroupBox.Controls.Add(this.rulesNumberLabel);
            this.optionalRulesGroupBox.Controls.Add(this.subRulesDataGridView);
            this.optionalRulesGroupBox.Name = "optionalRulesGroupBox";
            this.optionalRulesGroupBox.TabStop = false;
            this.optionalRulesGroupBox.Enter += new System.EventHandler(this.optionalRulesGroupBox_Enter);
            // 
            // rulesNumberLabel
            // 
            resources.ApplyResources(this.rulesNumberLabel, "rulesNumberLabel");
            this.rulesNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rulesNumberLabel.Name = "rulesNumberLabel";
            // 
            // subRulesDataGridView
            // 
            this.subRulesDataGridView.AllowUserToAddRows = false;
            this.subRulesDataGridView.AllowUserToDeleteRows = false;
            this.subRulesDataGridView.AllowUserToOrderColumns = true;
            this.subRulesDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.subRulesDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.subRulesDataGridView, "subRulesDataGridView");
            this.subRulesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.subRulesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.subRulesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.subRulesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subRulesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.subRulesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.subRulesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ruleImageColumn,
            this.idColumn,
            this.ruleNameColumn});
            this.subRulesDataGridView.ContextMenuStrip = this.ruleContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.subRulesDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.subRulesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.subRulesDataGridView.Name = "subRulesDataGridView";
            this.subRulesDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subRulesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.subRulesDataGridView.RowHeadersVisible = false;
            this.subRulesDataGridView.RowTemplate.Height = 18;
            this.subRulesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.subRulesDataGridView.ShowCellErrors = false;
            this.subRulesDataGridView.ShowEditingIcon = false;
            this.subRulesDataGridView.ShowRowErrors = false;
            this.subRulesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.subRulesDataGridView_CellMouseDown);
            this.subRulesDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.taggingRulesBitSubsRulesDataGridView_CellValueNeeded);
            this.subRulesDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.taggingRulesBitSubsRulesDataGridView_ColumnHeaderMouseClick);
            this.subRulesDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.subRulesDataGridView_KeyPress);
            // 
            // ruleContextMenuStrip
            // 
            this.ruleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRulesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteRulesToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.ruleContextMenuStrip.Name = "ruleContextMenuStrip";
            resources.ApplyResources(this.ruleContextMenuStrip, "ruleContextMenuStrip");
            this.ruleContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ruleContextMenuStrip_Opening);
            // 
            // addRulesToolStripMenuItem
            // 
            this.addRulesToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Add;
            this.addRulesToolStripMenuItem.Name = "addRulesToolStripMenuItem";
            resources.ApplyResources(this.addRulesToolStripMenuItem, "addRulesToolStripMenuItem");
            this.addRulesToolStripMenuItem.Click += new System.EventHandler(this.addRulesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // deleteRulesToolStripMenuItem
            // 
            this.deleteRulesToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteRulesToolStripMenuItem.Name = "deleteRulesToolStripMenuItem";
            resources.ApplyResources(this.deleteRulesToolStripMenuItem, "deleteRulesToolStripMenuItem");
            this.deleteRulesToolStripMenuItem.Click += new System.EventHandler(this.deleteRulesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.unselect_all32;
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
            this.copyRowDataToClipboardToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.CopyImage;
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
            this.refreshToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.termTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.termTagLabel.Name = "termTagLabel";
            // 
            // termLabel
            // 
            resources.ApplyResources(this.termLabel, "termLabel");
            this.termLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.termLabel.Name = "termLabel";
            // 
            // positionLabel
            // 
            resources.ApplyResources(this.positionLabel, "positionLabel");
            this.positionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.positionLabel.Name = "positionLabel";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.typeLabel.Name = "typeLabel";
            // 
            // semanticTextBox
            // 
            resources.ApplyResources(this.semanticTextBox, "semanticTextBox");
            this.semanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.semanticTextBox, resources.GetString("semanticTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.semanticTextBox, ((int)(resources.GetObject("semanticTextBox.IconPadding"))));
            this.semanticTextBox.Name = "semanticTextBox";
            this.semanticTextBox.ReadOnly = true;
            this.semanticTextBox.Click += new System.EventHandler(this.semanticTextBox_Click);
            this.semanticTextBox.Enter += new System.EventHandler(this.semanticTextBox_Enter);
            // 
            // ruleImageColumn
            // 
            this.ruleImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.ruleImageColumn, "ruleImageColumn");
            this.ruleImageColumn.Image = ((System.Drawing.Image)(resources.GetObject("ruleImageColumn.Image")));
            this.ruleImageColumn.Name = "ruleImageColumn";
            this.ruleImageColumn.ReadOnly = true;
            // 
            // idColumn
            // 
            this.idColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.idColumn.DataPropertyName = "Substitute_Rule";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.idColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.idColumn, "idColumn");
            this.idColumn.Name = "idColumn";
            this.idColumn.ReadOnly = true;
            // 
            // ruleNameColumn
            // 
            this.ruleNameColumn.DataPropertyName = "SubstituteRuleName";
            resources.ApplyResources(this.ruleNameColumn, "ruleNameColumn");
            this.ruleNameColumn.Name = "ruleNameColumn";
            this.ruleNameColumn.ReadOnly = true;
            // 
            // TaggingRulesElement
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.taggingRulesElementsGroupBox);
            this.Controls.Add(this.taggingRuleElementsFiltersGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaggingRulesElement";
            this.Load += new System.EventHandler(this.TaggingRulesBitSubsRule_Load);
            this.Controls.SetChildIndex(this.taggingRuleElementsFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.taggingRulesElementsGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.taggingRuleElementsFiltersGroupBox.ResumeLayout(false);
            this.taggingRuleElementsFiltersGroupBox.PerformLayout();
            this.taggingRulesElementsGroupBox.ResumeLayout(false);
            this.taggingRulesElementsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionNumericUpDown)).EndInit();
            this.optionalRulesGroupBox.ResumeLayout(false);
            this.optionalRulesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subRulesDataGridView)).EndInit();
            this.ruleContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
