/*
 * A modal dialog in which the user picks a term tag and an example term of that tag before OK is
 * accepted. Init passes the data store to the base form and loads the tag and term tables, limited
 * to verbs when asked. The read-only text boxes and the search buttons open selection windows, and
 * their results go through the two private properties. Each property setter refreshes its text box
 * and runs Validate again to enable or disable OK. Choosing an example while no tag is set fills
 * the tag from the example's kind. Choosing a tag whose code differs from the current example's
 * kind clears the example.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard
{
    public class NewBoilerPlateWizard_SelectTerm : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Tag and term tables loaded by Init; which rows they hold depends on the onlyVerbs flag.
        /// </summary>
        private Cake.DomainReuser.BLL.Rules_FamiliesDataSet.TermTagForComboBoxDataTable termKindRepositoryDataTable;
        private Cake.DomainReuser.BLL.VocabularyDataSet.TermForComboBoxDataTable termRepositoryDataTable;

        /// <summary>
        /// Backing fields. Change them only through the SelectedTermTag and
        /// SelectedTermTagTermExample properties, so that the text boxes, the example-clearing rule
        /// and the OK button stay in step.
        /// </summary>
        private Term_Tag selectedTermTag;
        private Term selectedTermTagTermExample;

        #region Properties

        /// <summary>
        /// The caller reads this after the dialog returns OK, at which point Accept has seen both a
        /// tag and an example set; the tag itself is not exposed.
        /// </summary>
        public Term Term_TagExampleTerm
        {
            get { return this.SelectedTermTagTermExample; }
        }

        private Term_Tag SelectedTermTag
        {
            get { return this.selectedTermTag; }
            set
            {
                this.selectedTermTag = value;
                if (this.selectedTermTag != null)
                {
                    this.termTagTermTagTextBox.Text = this.selectedTermTag.Description.GetFormattedTermTag();
                    // The example must belong to the chosen tag. If its kind's InternalCode
                    // differs (for example, tag code 5 chosen while the example is of kind 3), the
                    // example is cleared. Setting a null tag leaves the example in place.
                    if (this.SelectedTermTagTermExample != null && this.SelectedTermTagTermExample.Kind.InternalCode != this.selectedTermTag.InternalCode)
                        this.SelectedTermTagTermExample = null;
                }
                else
                    this.termTagTermTagTextBox.Text = String.Empty;
                // Validating again on every change keeps OK enabled only while both a tag and an
                // example are set, and it also refreshes the error icons.
                this.okButton.Enabled = this.Validate();
            }
        }

        private Term SelectedTermTagTermExample
        {
            get { return this.selectedTermTagTermExample; }
            set
            {
                this.selectedTermTagTermExample = value;
                if (this.selectedTermTagTermExample != null)
                    this.termTagExampleTermTextBox.Text = this.selectedTermTagTermExample.NormalizedName.GetFormattedTerm();
                else
                    this.termTagExampleTermTextBox.Text = String.Empty;
                this.okButton.Enabled = this.Validate();
            }
        }

        #endregion

        #region Public Methods

        public NewBoilerPlateWizard_SelectTerm()
        {
            this.InitializeComponent();

            //error providers
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);

            // OK starts disabled because nothing is chosen yet; the property setters turn it on
            // once both selections pass Validate.
            this.okButton.Enabled = false;
        }

        public bool Init(DataStore dataStore, bool onlyVerbs)
        {
            bool result = base.Init(dataStore);
            // If base.Init fails, no tables are loaded and false is returned to the caller.
            if (result)
            {
                // With onlyVerbs set, both tables come from the verb-only queries; otherwise they
                // come from the full tag and term lists.
                if (onlyVerbs)
                {
                    this.termKindRepositoryDataTable = dataStore.TermTags.GetTermTagsVerbForComboBox();
                    this.termRepositoryDataTable = dataStore.Vocabulary.GetTermVerb();
                }
                else
                {
                    this.termKindRepositoryDataTable = dataStore.TermTags.GetTermTagsForComboBox();
                    this.termRepositoryDataTable = dataStore.Vocabulary.GetTerm();
                }
            }
            return result;
        }

        #endregion

        #region Form handlers

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        private void termTagTermTagSelectTermTagButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(true);
        }

        private void termTagExampleTermSelectTermButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTagTermExample(true);
        }

        private void termTagTermTagCancelTermTagButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(false);
        }

        private void termTagExampleTermCancelTermButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTagTermExample(false);
        }

        /// <summary>
        /// Clicking a read-only text box opens the same selection window as its search button.
        /// </summary>
        private void termTagTermTagTextBox_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(true);
        }

        private void termTagExampleTermTextBox_Click(object sender, EventArgs e)
        {
            this.SelectTermTagTermExample(true);
        }

        private void termTagTermTagTextBox_Enter(object sender, EventArgs e)
        {
            this.SelectTermTag(true);
        }

        private void termTagExampleTermTextBox_Enter(object sender, EventArgs e)
        {
            this.SelectTermTagTermExample(true);
        }

        #endregion

        #region Private Methods

        private void Accept()
        {
            // okButton has no DialogResult of its own, so the dialog closes only when validation
            // passes here. The Enter key also lands here, because okButton is the form's
            // AcceptButton.
            if (this.Validate())
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Both checks must pass. The &amp;&amp; short-circuits, so when the tag is missing the
        /// example check does not run, and the example's error icon keeps its previous state.
        /// </summary>
        public bool Validate()
        {
            bool result = true;
            result = result && this.ValidateTermTag();
            result = result && this.ValidateTermTagExample();
            return result;
        }

        private bool ValidateTermTag()
        {
            bool result = true;
            try
            {
                // Here result means "missing". A null tag gives true, shows the text box's
                // localized message if one is found, and the method returns false. A set tag
                // clears the error and returns true.
                result = this.SelectedTermTag == null;
                if (result)
                {
                    string errorMessageFromResource;
                    if (this.localizedErrorMessages.TryGetValue(this.termTagTermTagTextBox, out errorMessageFromResource))
                        this.errorProvider1.SetError(this.termTagTermTagTextBox, errorMessageFromResource);
                }
                else
                    this.errorProvider1.SetError(this.termTagTermTagTextBox, String.Empty);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Any exception counts as missing, so validation fails instead of letting OK
                // through.
                result = true;
            }
            return !result;
        }

        private bool ValidateTermTagExample()
        {
            bool result = true;
            try
            {
                result = this.SelectedTermTagTermExample == null;
                if (result)
                {
                    string errorMessageFromResource;
                    if (this.localizedErrorMessages.TryGetValue(this.termTagExampleTermTextBox, out errorMessageFromResource))
                        this.errorProvider1.SetError(this.termTagExampleTermTextBox, errorMessageFromResource);
                }
                else
                    this.errorProvider1.SetError(this.termTagExampleTermTextBox, String.Empty);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = true;
            }
            return !result;
        }

        private void SelectTermTag(bool select)
        {
            try
            {
                // With select false, only the tag is cleared. Because the setter clears the
                // example only for a non-null tag, any chosen example stays.
                if (select)
                {
                    KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow termTagSelectionWindow = new KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow();
                    termTagSelectionWindow.Init(this.dataStore, false, false, false, false, true, false, true, false, null, false);
                    // The tag window reports through a nullable bool, so a false or a null result
                    // both leave the current selection untouched.
                    if (termTagSelectionWindow.ShowDialog() == true)
                    {
                        // The tag is assigned before the example. The tag setter may clear an old
                        // example whose kind differs, and the next line then puts the window's
                        // example in place. In the reverse order, the new example could be cleared
                        // straight away by the tag setter.
                        this.SelectedTermTag = termTagSelectionWindow.Term_Tag;
                        this.SelectedTermTagTermExample = termTagSelectionWindow.TermExample;
                    }
                    termTagSelectionWindow = null;

                }
                else
                    this.SelectedTermTag = null;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // The cursor is reset before the message box so the box shows with the default
                // cursor; finally resets it again on every path.
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void SelectTermTagTermExample(bool select)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.Terminology.SelectTerm selectTerm = new KnowledgeManager.PL.Terminology.SelectTerm();
                    // The current tag, which may be null, is handed to the term window.
                    selectTerm.Init(this.dataStore, this.SelectedTermTag, null, false, false, false, false, false, null, false, false, null, false);
                    if (selectTerm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.SelectedTermTagTermExample = selectTerm.Term;
                        // When no tag is set, the tag is taken from the example's kind. Its
                        // InternalCode matches the example's, so the tag setter keeps the example.
                        // A tag that is already set is left unchanged.
                        if (this.SelectedTermTag == null)
                            this.SelectedTermTag = this.SelectedTermTagTermExample.Kind;
                    }
                    selectTerm.Dispose();
                }
                else
                    this.SelectedTermTagTermExample = null;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Form Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox termGroupBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button termTagExampleTermCancelTermButton;
        private System.Windows.Forms.Button termTagExampleTermSelectTermButton;
        private System.Windows.Forms.TextBox termTagExampleTermTextBox;
        private System.Windows.Forms.Button termTagTermTagCancelTermTagButton;
        private System.Windows.Forms.Button termTagTermTagSelectTermTagButton;
        private System.Windows.Forms.TextBox termTagTermTagTextBox;
        private System.Windows.Forms.Label termTagExampleLabel;
        private System.Windows.Forms.Label termTagTitleLabel;

        /// <summary>
        /// Cancel closes the dialog through its own DialogResult and skips validation. The two
        /// read-only text boxes open their selection windows on click. errorProvider1, which
        /// belongs to the base form, takes its icon settings and initial error texts from
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewBoilerPlateWizard_SelectTerm));
            this.termGroupBox = new System.Windows.Forms.GroupBox();
            this.termTagExampleTermCancelTermButton = new System.Windows.Forms.Button();
            this.termTagExampleTermSelectTermButton = new System.Windows.Forms.Button();
            this.termTagExampleTermTextBox = new System.Windows.Forms.TextBox();
            this.termTagTermTagCancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTermTagSelectTermTagButton = new System.Windows.Forms.Button();
            this.termTagTermTagTextBox = new System.Windows.Forms.TextBox();
            this.termTagExampleLabel = new System.Windows.Forms.Label();
            this.termTagTitleLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.termGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // termGroupBox
            // 
            resources.ApplyResources(this.termGroupBox, "termGroupBox");
            this.termGroupBox.Controls.Add(this.termTagExampleTermCancelTermButton);
            this.termGroupBox.Controls.Add(this.termTagExampleTermSelectTermButton);
            this.termGroupBox.Controls.Add(this.termTagExampleTermTextBox);
            this.termGroupBox.Controls.Add(this.termTagTermTagCancelTermTagButton);
            this.termGroupBox.Controls.Add(this.termTagTermTagSelectTermTagButton);
            this.termGroupBox.Controls.Add(this.termTagTermTagTextBox);
            this.termGroupBox.Controls.Add(this.termTagExampleLabel);
            this.termGroupBox.Controls.Add(this.termTagTitleLabel);
            this.termGroupBox.Name = "termGroupBox";
            this.termGroupBox.TabStop = false;
            // 
            // termTagExampleTermCancelTermButton
            // 
            resources.ApplyResources(this.termTagExampleTermCancelTermButton, "termTagExampleTermCancelTermButton");
            this.errorProvider1.SetIconAlignment(this.termTagExampleTermCancelTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagExampleTermCancelTermButton.IconAlignment"))));
            this.termTagExampleTermCancelTermButton.Name = "termTagExampleTermCancelTermButton";
            this.termTagExampleTermCancelTermButton.UseVisualStyleBackColor = true;
            this.termTagExampleTermCancelTermButton.Click += new System.EventHandler(this.termTagExampleTermCancelTermButton_Click);
            // 
            // termTagExampleTermSelectTermButton
            // 
            resources.ApplyResources(this.termTagExampleTermSelectTermButton, "termTagExampleTermSelectTermButton");
            this.errorProvider1.SetIconAlignment(this.termTagExampleTermSelectTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagExampleTermSelectTermButton.IconAlignment"))));
            this.termTagExampleTermSelectTermButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.termTagExampleTermSelectTermButton.Name = "termTagExampleTermSelectTermButton";
            this.termTagExampleTermSelectTermButton.UseVisualStyleBackColor = true;
            this.termTagExampleTermSelectTermButton.Click += new System.EventHandler(this.termTagExampleTermSelectTermButton_Click);
            // 
            // termTagExampleTermTextBox
            // 
            resources.ApplyResources(this.termTagExampleTermTextBox, "termTagExampleTermTextBox");
            this.termTagExampleTermTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagExampleTermTextBox, resources.GetString("termTagExampleTermTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.termTagExampleTermTextBox, ((int)(resources.GetObject("termTagExampleTermTextBox.IconPadding"))));
            this.termTagExampleTermTextBox.Name = "termTagExampleTermTextBox";
            this.termTagExampleTermTextBox.ReadOnly = true;
            this.termTagExampleTermTextBox.Click += new System.EventHandler(this.termTagExampleTermTextBox_Click);
            // 
            // termTagTermTagCancelTermTagButton
            // 
            resources.ApplyResources(this.termTagTermTagCancelTermTagButton, "termTagTermTagCancelTermTagButton");
            this.errorProvider1.SetIconAlignment(this.termTagTermTagCancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTermTagCancelTermTagButton.IconAlignment"))));
            this.termTagTermTagCancelTermTagButton.Name = "termTagTermTagCancelTermTagButton";
            this.termTagTermTagCancelTermTagButton.UseVisualStyleBackColor = true;
            this.termTagTermTagCancelTermTagButton.Click += new System.EventHandler(this.termTagTermTagCancelTermTagButton_Click);
            // 
            // termTagTermTagSelectTermTagButton
            // 
            resources.ApplyResources(this.termTagTermTagSelectTermTagButton, "termTagTermTagSelectTermTagButton");
            this.errorProvider1.SetIconAlignment(this.termTagTermTagSelectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTermTagSelectTermTagButton.IconAlignment"))));
            this.termTagTermTagSelectTermTagButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.termTagTermTagSelectTermTagButton.Name = "termTagTermTagSelectTermTagButton";
            this.termTagTermTagSelectTermTagButton.UseVisualStyleBackColor = true;
            this.termTagTermTagSelectTermTagButton.Click += new System.EventHandler(this.termTagTermTagSelectTermTagButton_Click);
            // 
            // termTagTermTagTextBox
            // 
            resources.ApplyResources(this.termTagTermTagTextBox, "termTagTermTagTextBox");
            this.termTagTermTagTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTermTagTextBox, resources.GetString("termTagTermTagTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.termTagTermTagTextBox, ((int)(resources.GetObject("termTagTermTagTextBox.IconPadding"))));
            this.termTagTermTagTextBox.Name = "termTagTermTagTextBox";
            this.termTagTermTagTextBox.ReadOnly = true;
            this.termTagTermTagTextBox.Click += new System.EventHandler(this.termTagTermTagTextBox_Click);
            // 
            // termTagExampleLabel
            // 
            resources.ApplyResources(this.termTagExampleLabel, "termTagExampleLabel");
            this.termTagExampleLabel.Name = "termTagExampleLabel";
            // 
            // termTagTitleLabel
            // 
            resources.ApplyResources(this.termTagTitleLabel, "termTagTitleLabel");
            this.termTagTitleLabel.Name = "termTagTitleLabel";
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
            // 
            // NewBoilerPlateWizard_SelectTerm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.termGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewBoilerPlateWizard_SelectTerm";
            this.Controls.SetChildIndex(this.termGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.termGroupBox.ResumeLayout(false);
            this.termGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
