/*
 * Dialog form for creating or editing a rule. It sets the rule's description, term tag and enabled
 * flag, and lists that rule's substitutes in a hosted WPF grid. After construction, Init must be
 * called: it takes the given rule, or inserts a blank one in insert mode, wires the grid's
 * refresh, add and edit events and loads the grid. The grid view's filter keeps only substitutes
 * whose Rule is editingRule, and the add and edit handlers open a substitute dialog bound to that
 * same rule. Accept validates the input and updates the rule through dataStore.Rules, while Cancel
 * in insert mode deletes the rule again.
 */
using Cake.Engine;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Cake.Utilities;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.TermTags;
using KnowledgeManager.PL.Stemming.Substitutes;
using KnowledgeManager.PL.Extensions;
using Privara;

namespace KnowledgeManager.PL.Stemming.Rules
{
    public partial class Rule : KnowledgeManagerBaseForm
    {

        #region Private member data
        /// <summary>
        /// View returned by LoadDatasInDatagrid over the engine's substitute collection; it stays
        /// null until a load succeeds, and while null ApplyFiltersInView leaves the grid
        /// unfiltered.
        /// </summary>
        private ICollectionView mySubstitutesView;
        /// <summary>
        /// Either the rule passed to Init or a blank rule inserted there in insert mode; Cancel
        /// sets it to null after deleting it, and a null value makes the grid filter reject every
        /// substitute.
        /// </summary>
        private Cake.Engine.Rule editingRule;
        /// <summary>
        /// Decides whether Cancel only closes the dialog or also deletes editingRule from the data
        /// store.
        /// </summary>
        private bool isInsert;
        private Cake.DomainReuser.BLL.SubstitutesDataSet.NumberDataTable numbers;
        private Cake.DomainReuser.BLL.SubstitutesDataSet.PersonDataTable people;
        /// <summary>
        /// Backing field read directly by Accept and the validators' rule check; assigning it here
        /// instead of through SelectedTermTag does not touch termTagTextBox.
        /// </summary>
        private Cake.Engine.Term_Tag selectedTermTag;
        #endregion

        #region Private Properties
        /// <summary>
        /// The setter keeps termTagTextBox in step with the selection, showing DescriptionFormat or
        /// an empty string; ValidateTermTag checks that text box rather than this field.
        /// </summary>
        Cake.Engine.Term_Tag SelectedTermTag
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
                    termTagTextBox.Text = selectedTermTag.DescriptionFormat;
                }
                else
                {
                    termTagTextBox.Text = string.Empty;
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// After the dialog closes the caller reads the edited or inserted rule here; it is null
        /// after Cancel has deleted an inserted rule.
        /// </summary>
        public Cake.Engine.Rule EditingRule
        {
            get
            {
                return editingRule;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Messages are loaded from the controls first and cleared afterwards, so the form opens
        /// without error icons while the validators can still look up each control's message in
        /// localizedErrorMessages.
        /// </summary>
        public Rule()
        {
            InitializeComponent();

            //Load localized error messages.
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);

            //Clear error messages.
            ClearErrorMessagesForControlCollection(this.Controls);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns false when the base Init fails or any later step throws, with the exception
        /// logged. Example: Init(ds, null, true) inserts a blank rule with no term tag and shows
        /// empty fields; Init(ds, null, false) leaves editingRule null, so the grid shows no
        /// substitutes; Init(ds, rule, false) shows the rule's name, tag and enabled state.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.Rule rule, bool isInsert)
        {
            bool success = Init(dataStore);
            if (success)
            {
                try
                {
                    this.isInsert = isInsert;
                    editingRule = rule;

                    numbers = dataStore.Substitutes.GetNumberTypesForComboBox();
                    people = dataStore.Substitutes.GetPersonTypesForComboBox();

                    // Only a null rule in insert mode creates a new one; a rule passed with
                    // isInsert true is kept and will be deleted by Cancel.
                    if (isInsert && editingRule == null)
                    {
                        editingRule = dataStore.Rules.InsertBlankRule();
                        editingRule.Term_Tag = null;
                    }

                    if (editingRule != null)
                    {
                        descriptionTextBox.Text = editingRule.Name;
                        // Tests the original argument, not editingRule, so a freshly inserted
                        // blank rule never shows a term tag here.
                        if (rule != null)
                        {
                            SelectedTermTag = editingRule.Term_Tag;
                        }
                        else
                        {
                            selectedTermTag = null;
                        }
                        enabledCheckBox.Checked = editingRule.Enabled;
                        
                    }
                    else
                    {
                        descriptionTextBox.Text = string.Empty;
                        selectedTermTag = null;
                    }

                    bool areManagementOfOntologiesActionVisible = false;
                    bool areChangeOntologyActionsVisible = false;
                    bool areRuleActionsVisible = true;
                    // The hosted grid is set up to hide both ontology action groups and to show
                    // only the rule actions.
                    ElementHostDataGrid.Init(dataStore, areManagementOfOntologiesActionVisible, areChangeOntologyActionsVisible, areRuleActionsVisible);
                    //Add events to the buttons of the contextMenuStrip of the datagrid.
                    ElementHostDataGrid.RefreshEvent += ElementHostDataGrid_RefreshEvent;
                    ElementHostDataGrid.AddSubstituteEvent += ElementHostDataGrid_AddSubstituteEvent;
                    ElementHostDataGrid.EditSubstituteEvent += ElementHostDataGrid_EditSubstituteEvent;

                    // Runs after the event handlers are attached, so the grid's refresh, add and
                    // edit actions already reach this form when the data appears.
                    LoadDatagrid();
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Builds a view over every substitute in the engine, sorted ascending by the substitute
        /// column's sort path, then narrows it to this rule; failures are only logged, and the
        /// finally block always restores the cursor.
        /// </summary>
        private void LoadDatagrid()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                mySubstitutesView = DatagridWPFExtensions.LoadDatasInDatagrid(ElementHostDataGrid.SubstitutesDatagridWPF, dataStore.Engine.Substitutes.ObservableCollection, ElementHostDataGrid.SubstituteColumn.SortMemberPath, ListSortDirection.Ascending);              
                ApplyFiltersInView();
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the filter synchronously on the WPF grid's dispatcher at background priority. The
        /// returned count is incremented by the predicate each time it accepts an item, so it only
        /// covers evaluations done before this method returns; the callers here ignore it.
        /// </summary>
        private int ApplyFiltersInView()
        {
            int numberOfRecords = 0;
            if (mySubstitutesView  != null)
            {
              
                bool success = false;
                ElementHostDataGrid.SubstitutesDatagridWPF.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                  new Action(
                    () =>
                    {
                        mySubstitutesView.Filter =
                            obj =>
                            {
                                Cake.Engine.Substitute substitute = obj as Cake.Engine.Substitute;

                                if (substitute != null)
                                {
                                    // Example: with three substitutes of which two have Rule equal
                                    // to editingRule, two rows pass the filter; a null editingRule
                                    // rejects all rows.
                                    success = editingRule != null && substitute.Rule == editingRule;
                                    if (success)
                                    {
                                        numberOfRecords++;
                                        return true;
                                    }
                                }
                                return false;
                            };
                    }));

            }
            return numberOfRecords;
        }
      
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds the view from the engine collection, which also re-applies the sort and the
        /// rule filter.
        /// </summary>
        private void ElementHostDataGrid_RefreshEvent(object sender, EventArgs e)
        {
            LoadDatagrid();
        }

        /// <summary>
        /// Opens the substitute dialog in insert mode, with no substitute and bound to editingRule.
        /// Only an OK result that produced a substitute adds it to the collection and re-applies
        /// the filter; any exception is logged and shown as a warning.
        /// </summary>
        private void ElementHostDataGrid_AddSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                Substitutes.Substitute addEditSubstitute = new Substitutes.Substitute();
                addEditSubstitute.Init(dataStore, null, true, editingRule);
                if (addEditSubstitute.ShowDialog() == DialogResult.OK && addEditSubstitute.EditingSubstitute != null)
                {
                    DatagridWPFExtensions.RefreshCollectionAfterAddElement(ElementHostDataGrid.SubstitutesDatagridWPF,
                        dataStore,
                        dataStore.Engine.Substitutes.ObservableCollection,
                        addEditSubstitute.EditingSubstitute,
                        Properties.DatagridResources.SubstitutesNumberLabel);
                    ApplyFiltersInView();
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ElementHostDataGrid_EditSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                Cake.Engine.Substitute substituteToEdit = null;
                // A substitute the grid has just duplicated takes precedence over the selected
                // row; with neither of them, no dialog opens.
                if (ElementHostDataGrid.NewEditingSubstituteInDuplicate == null)
                {
                    if (ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem != null)
                    {
                        substituteToEdit = (Cake.Engine.Substitute)ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem;
                    }

                }
                else
                {
                    substituteToEdit = ElementHostDataGrid.NewEditingSubstituteInDuplicate;
                }

                if (substituteToEdit != null)
                {
                    Substitutes.Substitute addEditSubstitute = new Substitutes.Substitute();
                    addEditSubstitute.Init(dataStore, substituteToEdit, false, editingRule);
                    // The substitute was edited in place, so on OK the grid is only scrolled and
                    // the filter is not re-applied.
                    if (addEditSubstitute.ShowDialog() == DialogResult.OK)
                    {
                        DatagridWPFExtensions.ScrollIntoView(ElementHostDataGrid.SubstitutesDatagridWPF);
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Accept and cancel
        private void okButton_Click(object sender, EventArgs e)
        {
            Accept();
        }

        /// <summary>
        /// Checks run in order: ValidateChildren, then the description and term tag validators,
        /// then dataStore.Rules.ValidateRules, and finally UpdateRules. Because &amp;&amp;
        /// short-circuits, an empty description leaves the term tag's error icon unchanged. A false
        /// result from ValidateRules shows RULE_ALREADY_EXISTS. Only a successful update sets
        /// DialogResult to OK and closes the form; every other path resets the cursor and leaves
        /// the dialog open.
        /// </summary>
        private void Accept()
        {
            bool editRuleSuccess = false;
            try
            {
                if (ValidateChildren())
                {
                    if (ValidateDecriptionTextBox() && ValidateTermTag())
                    {
                        Cursor = Cursors.WaitCursor;
                        if (descriptionTextBox.Text != null && termTagTextBox.Text != null)
                        {
                            if (dataStore.Rules.ValidateRules(editingRule, descriptionTextBox.Text, selectedTermTag, enabledCheckBox.Checked))
                            {
                                //Edit the rule based on the input information.
                                editRuleSuccess = dataStore.Rules.UpdateRules(editingRule, descriptionTextBox.Text, selectedTermTag, enabledCheckBox.Checked);
                                if (!editRuleSuccess)
                                {
                                    Cursor = Cursors.Default;
                                    MessageBox.Show(this, Properties.Resources.CANNOT_EDIT_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                                MessageBox.Show(this, Properties.Resources.RULE_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            if (editRuleSuccess)
                            {
                                Cursor = Cursors.Default;
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show(this, Properties.Resources.RULE_NOT_SELECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_EDIT_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// In edit mode this only sets DialogResult. In insert mode it deletes editingRule, whether
        /// that rule was inserted by Init or passed in. Only a successful delete clears the field
        /// and sets Cancel; a failed delete shows a warning and keeps the rule.
        /// </summary>
        protected override void Cancel()
        {
            if (!isInsert)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                //Delete the rule!
                if (editingRule != null)
                {                
                    if (dataStore.Rules.DeleteRule(editingRule))
                    {
                        editingRule = null;
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.CANNOT_DELETE_1_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        #endregion

        #region TermTag operations
        private void selectTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// Enter fires whenever the read-only box gains focus, so tabbing into it also opens the
        /// selection window.
        /// </summary>
        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// Clears the selection through the property, which also empties termTagTextBox, so
        /// ValidateTermTag will then fail.
        /// </summary>
        private void cancelTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }
      
        /// <summary>
        /// When select is true, opens the term tag selection window with fixed options. The result
        /// is kept only when ShowDialog returns true, so closing the window any other way leaves
        /// the previous tag in place. When select is false, the tag is cleared. Errors are logged
        /// and shown as a warning, and the finally block restores the cursor.
        /// </summary>
        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    TermTags.TermTagSelection.TermTagSelectionWindow tts = new TermTags.TermTagSelection.TermTagSelectionWindow();
                    tts.Init(dataStore, false, false, false, false, false, false, true, false, null, false);

                    if (tts.ShowDialog() == true)
                    {
                        SelectedTermTag = tts.Term_Tag;
                    }
                    tts = null;
                }
                else
                {
                    SelectedTermTag = null;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_TERM_TAG, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion



        private void descriptionTextBox_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Context menu events
        /// <summary>
        /// Applies the same checks as Accept up to ValidateRules, then copies the term tag and name
        /// onto editingRule in memory without calling UpdateRules; the enabled flag is not copied.
        /// </summary>
        private bool ValidateDescritionAndTermTagBeforeAddingOrEditingSubstitutes()
        {
            bool success = false;
            if (ValidateChildren())
            {
                if (ValidateDecriptionTextBox() && ValidateTermTag())
                {
                    success = dataStore.Rules.ValidateRules(editingRule, descriptionTextBox.Text, selectedTermTag, enabledCheckBox.Checked);
                    if (success && editingRule != null)
                    {
                        editingRule.Term_Tag = selectedTermTag;
                        editingRule.Name = descriptionTextBox.Text;
                    
                    }
                }
            }
            return success;
        }
        #endregion

        /// <summary>
        /// Whitespace-only text fails because of Trim: "   " gives a length of 0. A failure shows
        /// the localized message only if one was loaded for this control, and success clears the
        /// icon.
        /// </summary>
        private bool ValidateDecriptionTextBox()
        {
            bool success = descriptionTextBox.Text.Length > 0 && descriptionTextBox.Text.Trim().Length > 0;
            if (!success)
            {
                string descriptionTextBoxErrorMessage = null;
                if (localizedErrorMessages.TryGetValue(this.descriptionTextBox, out descriptionTextBoxErrorMessage))
                {
                    errorProvider1.SetError(descriptionTextBox, descriptionTextBoxErrorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(descriptionTextBox, string.Empty);
            }
            return success;
        }

        /// <summary>
        /// Checks the displayed text, not selectedTermTag. For example, a selected tag whose
        /// DescriptionFormat is empty or blank still fails here, and the box can only be filled
        /// through the SelectedTermTag setter because it is read-only.
        /// </summary>
        private bool ValidateTermTag()
        {
            bool success = false;
            if (termTagTextBox.Text.Length == 0 || termTagTextBox.Text.Trim().Length == 0 || termTagTextBox.Text.Trim() == string.Empty)
            {
                string termTagTextBoxErrorMessage = null;
                if (localizedErrorMessages.TryGetValue(this.termTagTextBox, out termTagTextBoxErrorMessage))
                {
                    errorProvider1.SetError(termTagTextBox, termTagTextBoxErrorMessage);
                }
                success = false;
            }
            else
            {
                errorProvider1.SetError(termTagTextBox, string.Empty);
                success = true;
            }
            return success;
        }

      


    }
}
