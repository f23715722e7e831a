/*
 * Dialog that adds or edits one stemming affix (its text and its suffix or prefix type) and
 * manages the substitutes linked to it through a hosted WPF grid. Init must run first. It stores
 * the data store and the affix, and inserts a blank affix when none is given so new substitutes
 * can be attached to it at once. It then fills the type list and loads the grid filtered to that
 * affix. OK validates the inputs, checks the affix against the data store and saves it, while
 * Cancel in insert mode deletes the blank affix and its substitutes again. The editingaffix field
 * is the state every handler shares.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Stemming.Substitutes;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// Add/Edit form for Suffixes and Preffixes
    /// </summary>
    public class Affix : KnowledgeManagerBaseForm
    {
        #region Fields

        /// <summary>
        /// View returned by the grid when it is loaded. Its Filter is replaced by
        /// ApplyFiltersInView, and while it is null filtering does nothing.
        /// </summary>
        private System.ComponentModel.ICollectionView mySubstitutesView;

        private SubstitutesDataSet.NumberDataTable numbers;
        private SubstitutesDataSet.PersonDataTable people;

        /// <summary>
        /// Affix being edited. In insert mode this is the blank affix created by Init, already
        /// stored, so substitutes added before OK can point to it; Cancel sets it back to null
        /// after deleting it.
        /// </summary>
        private Cake.Engine.Affix editingaffix;

        /// <summary>
        /// True when the dialog was opened to create an affix; Cancel deletes data only in this
        /// case.
        /// </summary>
        private bool isInsert;

        /// <summary>
        /// Type codes stored on an affix. Init maps them to combo box entries 1 and 2, while entry
        /// 0 is rejected by ValidateAffixTypeComboBox.
        /// </summary>
        private const string Suffix = "S";
        private const string Preffix = "P";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor Affix.
        /// </summary>
        public Affix()
        {
            this.InitializeComponent();

            // Loads the per-control error texts, then clears the displayed errors so the form
            // opens without icons. The validators show a text again when localizedErrorMessages
            // holds one for the control.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the editing affix.
        /// </summary>
        public Cake.Engine.Affix EditingAffix
        {
            get { return this.editingaffix; }
        }

        /// <summary>
        /// Gets or sets the type of the selected affix.
        /// </summary>
        /// <value>The type of the selected affix.</value>
        private string SelectedAffixType { get; set; }

        #endregion

        /// <summary>
        /// Inits the form with the specified affix.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="affix">Editing affix.</param>
        /// <param name="isInsert">True if the affix is being inserted.</param>
        public bool Init(DataStore dataStore, Cake.Engine.Affix affix, bool isInsert)
        {
            // The base Init runs first, and if it fails nothing else here runs. An exception in
            // the block below is logged and also makes the result false, so callers must check the
            // return value before showing the dialog.
            var success = this.Init(dataStore);
            if (success)
            {
                try
                {
                    this.isInsert = isInsert;
                    this.editingaffix = affix;

                    this.numbers = dataStore.Substitutes.GetNumberTypesForComboBox();
                    this.people = dataStore.Substitutes.GetPersonTypesForComboBox();

                    // InsertBlankAffix stores the affix right away, which is why Cancel has to
                    // delete it again in insert mode.
                    if (this.editingaffix == null)
                    {
                        // create a blank Affix to use to bind data in the user interface
                        this.editingaffix = dataStore.Affixes.InsertBlankAffix();
                    }

                    // The type list is bound by Id. The code below selects entry 1 for a suffix
                    // and entry 2 for a prefix, which raises SelectedIndexChanged and so also sets
                    // SelectedAffixType.
                    this.affixTypeComboBox.DataSource = dataStore.Substitutes.GetAffixTypesForComboBox();
                    this.affixTypeComboBox.DisplayMember = "Name";
                    this.affixTypeComboBox.ValueMember = "Id";

                    // An affix whose Type is neither code leaves the selection as binding set it.
                    if (this.editingaffix != null)
                    {
                        this.affixTextBox.Text = this.editingaffix.Item;

                        if (this.editingaffix.Type == Suffix)
                        {
                            this.affixTypeComboBox.SelectedIndex = 1;
                        }
                        else if (this.editingaffix.Type == Preffix)
                        {
                            this.affixTypeComboBox.SelectedIndex = 2;
                        }
                    }

                    // The substitutes grid shows only its Add button; OK and Export stay hidden
                    // because this dialog has its own OK button.
                    bool showOkButton = false;
                    bool showAddButton = true;
                    bool showExportButton = false;

                    this.ElementHostDataGrid.Init(dataStore, showOkButton,
                        showAddButton, showExportButton);

                    // Handlers are attached after the grid's Init and before the first load, so
                    // refresh, add and edit requests from the grid come back to this form.
                    this.ElementHostDataGrid.RefreshEvent += new EventHandler(ElementHostDataGrid_RefreshEvent);
                    this.ElementHostDataGrid.AddSubstituteEvent += new EventHandler(ElementHostDataGrid_AddSubstituteEvent);
                    this.ElementHostDataGrid.EditSubstituteEvent += new EventHandler(ElementHostDataGrid_EditSubstituteEvent);

                    this.LoadDatagrid();
                }
                catch (Exception error)
                {
                    LogV15.GetInstance().WriteException(error);
                    success = false;
                }
            }

            return success;
        }

        private void LoadDatagrid()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Loads every substitute from the engine into the grid, sorted ascending by the
                // substitute column, then narrows the view to this affix. If loading throws, the
                // error is logged and mySubstitutesView keeps its previous value.
                this.mySubstitutesView = this.ElementHostDataGrid.SubstitutesDatagridWPF.LoadDatasInDatagrid(
                    this.dataStore.Engine.Substitutes.ObservableCollection,
                    this.ElementHostDataGrid.SubstituteColumn.SortMemberPath,
                    ListSortDirection.Ascending);

                this.ApplyFiltersInView();
            }
            catch (Exception error)
            {
                LogV15.GetInstance().WriteException(error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the view's filter with one that keeps only substitutes whose Affix equals
        /// editingaffix; with no editing affix every row is hidden. The filter is set through the
        /// grid's Dispatcher with Invoke, so it runs on the WPF thread and this call waits for it.
        /// </summary>
        private int ApplyFiltersInView()
        {
            int count = 0;

            if (this.mySubstitutesView != null)
            {
                bool success = false;

                this.ElementHostDataGrid.SubstitutesDatagridWPF.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(
                    delegate
                    {
                        this.mySubstitutesView.Filter = delegate(object obj)
                        {
                            Cake.Engine.Substitute currentSubstitute = obj as Cake.Engine.Substitute;

                            if (currentSubstitute != null)
                            {
                                success = this.editingaffix != null &&
                                    currentSubstitute.Affix == this.editingaffix;

                                if (success)
                                {
                                    // count is a captured local, so it only covers items the
                                    // predicate accepts while Invoke is running. The callers in
                                    // this form ignore the result.
                                    count++;
                                    return true;
                                }
                            }

                            return false;
                        }; // Filter
                    }));
            }

            return count;
        }

        #region Datagrid

        private void ElementHostDataGrid_RefreshEvent(object sender, EventArgs e)
        {
            this.LoadDatagrid();
        }

        private void ElementHostDataGrid_AddSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                // A new Substitute dialog opens in insert mode and receives editingaffix, so the
                // created substitute is tied to the affix being edited.
                var formAddSubstitute = new KnowledgeManager.PL.Stemming.Substitutes.Substitute();

                formAddSubstitute.Init(this.dataStore, null, true, this.editingaffix);

                if (formAddSubstitute.ShowDialog() == DialogResult.OK &&
                    formAddSubstitute.EditingSubstitute != null)
                {
                    // Only on OK with a created substitute is it added to the shared observable
                    // collection. The filter is then reapplied so the new row appears in this
                    // affix's list.
                    this.ElementHostDataGrid.SubstitutesDatagridWPF.RefreshCollectionAfterAddElement(
                        this.dataStore,
                        this.dataStore.Engine.Substitutes.ObservableCollection,
                        formAddSubstitute.EditingSubstitute,
                        PL.Properties.DatagridResources.SubstitutesNumberLabel);

                    this.ApplyFiltersInView();
                }
            }
            catch (Exception error)
            {
                // Any failure is logged and reported, and the grid is left as it was.
                LogV15.GetInstance().WriteException(error);
                MessageBox.Show(PL.Properties.Resources.CANNOT_INSERT_SUBSTITUTE,
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void ElementHostDataGrid_EditSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                Cake.Engine.Substitute editingSubstitute = null;

                // A substitute handed over by the grid as a duplicate takes priority over the
                // selected row. With neither, no dialog opens.
                if (this.ElementHostDataGrid.NewEditingSubstituteInDuplicate == null)
                {
                    if (this.ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem != null)
                        editingSubstitute = (Cake.Engine.Substitute)this.ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem;
                }
                else
                    editingSubstitute = this.ElementHostDataGrid.NewEditingSubstituteInDuplicate;

                // Show Edit Substitute form
                if (editingSubstitute != null)
                {
                    var formSubstitute = new KnowledgeManager.PL.Stemming.Substitutes.Substitute();

                    formSubstitute.Init(this.dataStore, editingSubstitute, false, this.editingaffix);

                    // After OK the grid only scrolls to the item; the collection is not reloaded
                    // here.
                    if (formSubstitute.ShowDialog() == DialogResult.OK)
                    {
                        this.ElementHostDataGrid.SubstitutesDatagridWPF.ScrollIntoView();
                    }
                }
            }
            catch (Exception error)
            {
                LogV15.GetInstance().WriteException(error);
                MessageBox.Show(PL.Properties.Resources.CANNOT_EDIT_SUBSTITUTE,
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Accept and Cancel button events

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        /// <summary>
        /// The three checks are joined with &amp;&amp;, so the type combo box is validated, and
        /// SelectedAffixType refreshed, only when ValidateChildren and the text check pass.
        /// ValidateAffixes is asked before anything is saved, and a false answer is shown as an
        /// already-existing affix.
        /// </summary>
        private void Accept()
        {
            bool success = false;

            try
            {
                // First validate child items
                if (this.ValidateChildren() && this.ValidateAffixTextBox() && this.ValidateAffixTypeComboBox())
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (this.affixTextBox.Text != null)
                    {
                        // Check if editing affix can been updated
                        if (this.dataStore.Affixes.ValidateAffixes(this.editingaffix, this.affixTextBox.Text, this.SelectedAffixType))
                        {
                            // Then update editing affix
                            success = this.dataStore.Affixes.UpdateAffixes(this.editingaffix, this.affixTextBox.Text, this.SelectedAffixType);

                            if (!success)
                            {
                                this.Cursor = Cursors.Default;
                                MessageBox.Show(this, PL.Properties.Resources.CANNOT_EDIT_AFFIX,
                                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(this, PL.Properties.Resources.AFFIX_ALREADY_EXISTS,
                                WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }

                        // success stays false after a failed ValidateAffixes or UpdateAffixes, so
                        // DialogResult becomes OK, closing the dialog, only when the update
                        // worked.
                        if (success)
                        {
                            this.Cursor = Cursors.Default;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        // Reached when the text is null; the affix is neither checked nor saved.
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(this, PL.Properties.Resources.AFFIX_NOT_SELECTED,
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }

                // Reached on every path that does not throw, including failed validation, so the
                // wait cursor is always reset.
                this.Cursor = Cursors.Default;
            }
            catch (Exception error)
            {
                LogV15.GetInstance().WriteException(error);
                // Exceptions from validation or the data store are logged and reported as an edit
                // failure without setting DialogResult.
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, PL.Properties.Resources.CANNOT_EDIT_AFFIX,
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        /// <summary>
        /// In edit mode Cancel only sets DialogResult. In insert mode the blank affix created by
        /// Init is removed: its substitutes are deleted first, then the affix itself. If
        /// DeleteAffix fails, the user is told and editingaffix is kept.
        /// </summary>
        protected override void Cancel()
        {
            // Check if user is updating an Affix
            if (!this.isInsert)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (this.editingaffix != null)
            {
                // Delete all substitutes related to current editing affix
                foreach (var substitute in this.editingaffix.Substitutes(true))
                    this.dataStore.Substitutes.DeleteSubstitute(substitute);

                // Then delete current editing affix because user does not want to use it
                if (this.dataStore.Affixes.DeleteAffix(this.editingaffix))
                {
                    // Cleared so that EditingAffix no longer returns the deleted affix to the
                    // caller.
                    this.editingaffix = null;
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    MessageBox.Show(this, PL.Properties.Resources.CANNOT_DELETE_1_AFFIX,
                        WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Validates the affix text box.
        /// </summary>
        /// <returns>True if user has correctly selected a valid Affix</returns>
        private bool ValidateAffixTextBox()
        {
            var success = false;

            // Here success means the text is missing: empty or only whitespace, for example "  "
            // trims to length 0. The method returns the negation, so true means the text is valid.
            success = this.affixTextBox.Text.Length == 0 || this.affixTextBox.Text.Trim().Length == 0;
            // Japanese requirement
            if ((this.dataStore.Engine.NeedsJapaneseTokenizer))
            {
                // When the engine needs the Japanese tokenizer the emptiness check is switched
                // off, and any text, even an empty one, passes.
                success = false;
            }

            if (success)
            {
                string error = null;
                // The error icon appears only if a localized text exists for the text box;
                // otherwise the check fails without a visible message.
                if (this.localizedErrorMessages.TryGetValue(this.affixTextBox, out error))
                {
                    this.errorProvider1.SetError(this.affixTextBox, error);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.affixTextBox, string.Empty);
            }

            return !success;
        }

        /// <summary>
        /// Validates the type combo box.
        /// </summary>
        /// <returns>True if user has correctly selected an existing Type</returns>
        private bool ValidateAffixTypeComboBox()
        {
            // ok is true for an invalid choice: index -1 (nothing selected) or 0 (the first
            // entry). For example, index 2 gives ok false, and the method returns true.
            var ok = this.affixTypeComboBox.SelectedIndex <= 0;

            if (ok)
            {
                string error = null;
                if (this.localizedErrorMessages.TryGetValue(this.affixTypeComboBox, out error))
                {
                    this.errorProvider1.SetError(this.affixTypeComboBox, error);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.affixTypeComboBox, string.Empty);
            }

            // Set SelectedType as SelectedValue of affixTypeComboBox
            if (!ok)
            {
                var selectedAffixType = string.Empty;
                // On a valid choice the row's Id becomes SelectedAffixType, unless it is blank or
                // "0", in which case the previous value is kept.
                selectedAffixType = ((SubstitutesDataSet.AffixTypeRow)((DataRowView)this.affixTypeComboBox.SelectedItem).Row).Id;
                if (!string.IsNullOrWhiteSpace(selectedAffixType) && selectedAffixType != "0")
                {
                     this.SelectedAffixType = selectedAffixType;
                }
            }


            return !ok;
        }

        #endregion

        private void affixTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void affixTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedAffixType = string.Empty;
            // Keeps SelectedAffixType in step with the selection by the same rule as the
            // validator, so the selection made by Init also sets it.
            selectedAffixType = ((SubstitutesDataSet.AffixTypeRow)((DataRowView)this.affixTypeComboBox.SelectedItem).Row).Id;
            if (!string.IsNullOrWhiteSpace(selectedAffixType) && selectedAffixType != "0")
            {
                this.SelectedAffixType = selectedAffixType;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Affix));
            this.affixFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.affixTypeComboBox = new System.Windows.Forms.ComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.affixLabel = new System.Windows.Forms.Label();
            this.affixTextBox = new System.Windows.Forms.TextBox();
            this.affixesGroupBox = new System.Windows.Forms.GroupBox();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();

            this.ElementHostDataGrid = new KnowledgeManager.PL.Stemming.Substitutes.SubstitutesDatagrid();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.affixFiltersGroupBox.SuspendLayout();
            this.affixesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // affixFiltersGroupBox
            // 
            resources.ApplyResources(this.affixFiltersGroupBox, "affixFiltersGroupBox");
            this.affixFiltersGroupBox.Controls.Add(this.affixTypeComboBox);
            this.affixFiltersGroupBox.Controls.Add(this.typeLabel);
            this.affixFiltersGroupBox.Controls.Add(this.affixLabel);
            this.affixFiltersGroupBox.Controls.Add(this.affixTextBox);
            this.affixFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.affixFiltersGroupBox.Name = "affixFiltersGroupBox";
            this.affixFiltersGroupBox.TabStop = false;
            // 
            // affixTypeComboBox
            // 
            resources.ApplyResources(this.affixTypeComboBox, "affixTypeComboBox");
            this.affixTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.affixTypeComboBox, resources.GetString("affixTypeComboBox.Error"));
            this.affixTypeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.affixTypeComboBox, ((int)(resources.GetObject("affixTypeComboBox.IconPadding"))));
            this.affixTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("affixTypeComboBox.Items"),
            resources.GetString("affixTypeComboBox.Items1")});
            this.affixTypeComboBox.Name = "affixTypeComboBox";
            this.affixTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.affixTypeComboBox_SelectedIndexChanged);
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.typeLabel.Name = "typeLabel";
            // 
            // affixLabel
            // 
            resources.ApplyResources(this.affixLabel, "affixLabel");
            this.affixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.affixLabel.Name = "affixLabel";
            // 
            // affixTextBox
            // 
            resources.ApplyResources(this.affixTextBox, "affixTextBox");
            this.affixTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.affixTextBox, resources.GetString("affixTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.affixTextBox, ((int)(resources.GetObject("affixTextBox.IconPadding"))));
            this.affixTextBox.Name = "affixTextBox";
            // 
            // affixesGroupBox
            // 
            resources.ApplyResources(this.affixesGroupBox, "affixesGroupBox");
            this.affixesGroupBox.Controls.Add(this.ElementHost);
            this.affixesGroupBox.Name = "affixesGroupBox";
            this.affixesGroupBox.TabStop = false;
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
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
            // Affix
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.affixesGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.affixFiltersGroupBox);
            this.Name = "Affix";
            this.Controls.SetChildIndex(this.affixFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.affixesGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.affixFiltersGroupBox.ResumeLayout(false);
            this.affixFiltersGroupBox.PerformLayout();
            this.affixesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox affixesGroupBox;
        private System.Windows.Forms.GroupBox affixFiltersGroupBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.Label affixLabel;
        private System.Windows.Forms.TextBox affixTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox affixTypeComboBox;

        private System.Windows.Forms.Integration.ElementHost ElementHost;
        /// <summary>
        /// WPF substitutes grid hosted inside ElementHost; its view filter is set through its
        /// Dispatcher.
        /// </summary>
        private SubstitutesDatagrid ElementHostDataGrid;
    }
}
