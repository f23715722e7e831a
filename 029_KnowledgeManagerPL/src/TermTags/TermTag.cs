/*
 * Runs a Windows Forms dialog that edits an existing term tag or inserts a new one, including its
 * parent tag, KM code, domain and base-corpus statistics and noun/verb type. One of the three Init
 * overloads loads the form. Accept then validates every field, asks dataStore.TermTags to check
 * the values, and either updates editingTermTag or inserts a new tag into that field. Cancel on an
 * insert dialog deletes whatever editingTermTag holds. SelectedTermTag keeps the chosen parent and
 * its read-only text box in step. The KM code check box, up-down and button switch each other on
 * and off through checkBoxUseKmCode_CheckedChanged and Init.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using System.Linq;

namespace KnowledgeManager.PL.TermTags
{
    /// <summary>
    /// dataStore, engine, errorProvider1, localizedErrorMessages, Init(DataStore) and
    /// ValidateControlJC are not declared here, so they come from KnowledgeManagerBaseForm.
    /// </summary>
    public class TermTag : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Set by Init; when true, Cancel deletes editingTermTag instead of just closing the
        /// dialog.
        /// </summary>
        private bool isInsert;
        /// <summary>
        /// Null means Accept inserts; otherwise Accept updates this tag. InsertTermTag gets it by
        /// ref, so after an insert it can hold the new tag that Cancel would delete.
        /// </summary>
        private Term_Tag editingTermTag;
        /// <summary>
        /// Parent tag that is passed to validation, update and insert. Write it through
        /// SelectedTermTag so termTagTextBox stays in sync.
        /// </summary>
        private Term_Tag selectedTermTag;
        private bool addNewTermTagChild;
        private bool isDuplicate;
        private bool operationInSameBranch;
        private Term_Tag newParentTermTagInSameBranch;

        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private GroupBox termTagFiltersGroupBox;
        private Label parentSemanticLabel;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label appBaseCorpusLabel;
        private Label probBaseCorpusLabel;
        private Label appDomainLabel;
        private Label probDomainLabel;
        private NumericUpDown probDomainNumericUpDown;
        private NumericUpDown appBaseCorpusNumericUpDown;
        private NumericUpDown probBaseCorpusNumericUpDown;
        private NumericUpDown appDomainNumericUpDown;
        private TextBox termTagTextBox;
        private Button selectTermTagButton;
        private Button cancelTermTagButton;
        private CheckBox nounTypeCheckBox;
        private CheckBox verbTypeCheckBox;
        private Label verbTypeLabel;
        private Label nounTypeLabel;
        private TextBox identifierTextBox;
        private Label label1;
        private NumericUpDown kMCodeUpDown;
        private Label kmCodeLabel;
        private Button GetKMCodeButton;
        private CheckBox checkBoxUseKmCode;
        private Label label2;
        private TextBox commentsTextBox;

        public Term_Tag EditingTermTag
        {
            get { return editingTermTag; }
        }

        /// <summary>
        /// The setter also refreshes termTagTextBox, showing the formatted description, or an empty
        /// string when the value is null.
        /// </summary>
        public Term_Tag SelectedTermTag
        {
            get
            {
                return selectedTermTag;
            }
            set
            {
                selectedTermTag = value;

                if (selectedTermTag != null)
                    termTagTextBox.Text = selectedTermTag.Description.GetFormattedTermTag();
                else
                    termTagTextBox.Text = String.Empty;
            }
        }

        public bool IsDuplicate
        {
            get { return isDuplicate; }
            set { isDuplicate = value; }
        }

        public Term_Tag NewParentTermTagInSameBranch
        {
            get { return newParentTermTagInSameBranch; }
            set { newParentTermTagInSameBranch = value; }
        }

        public bool OperationInSameBranch
        {
            get { return operationInSameBranch; }
            set { operationInSameBranch = value; }
        }

        /// <summary>
        /// Suggests a KM code from the largest JC over engine.Term_Tags plus a random 0 to 99. For
        /// example, a largest JC of 4200 gives 4200 through 4299.
        /// </summary>
        public int GetkmCodeProperValue()
        {
            // Max throws InvalidOperationException when Term_Tags is empty.
            var max = engine.Term_Tags.Values.Select(tag => tag.JC).Max();
            return max + new Random().Next(100);
        }


        public TermTag()
        {
            // This must run first: it creates the controls and sets the designer Maximum of
            // 10000000 that the next two lines raise.
            InitializeComponent();

            // Raising this to Int32.MaxValue lets large App_BaseCorpus and App_Domain values load
            // in Init without going out of range. It also keeps the (int) casts in Accept within
            // int.
            appBaseCorpusNumericUpDown.Maximum = Int32.MaxValue;
            appDomainNumericUpDown.Maximum = Int32.MaxValue;

            // Loads the per-control messages that the Validate methods later look up with
            // TryGetValue. It then clears the error texts that InitializeComponent set from
            // resources, so the dialog opens with no error icons.
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            ClearErrorMessagesForControlCollection(this.Controls);

            // Hooks the base form's progress and status events to their handlers.
            InitProgressNeeded += InitProgressNeeded_Internal;
            NextProgressBarValueNeeded += NextProgressBarValueNeeded_Internal;
            FinalizeProgressBarValueNeeded += FinalizeProgressBarValueNeeded_Internal;
            SetStatusNeeded += SetStatusNeeded_Internal;

            this.Icon = WindowExtension.GetCurrentExeIcon();
        }

        /// <summary>
        /// Fills the controls from termTag, or resets them when it is null, then stores termTag as
        /// editingTermTag. It returns false if the base Init fails or any step throws outside the
        /// guarded assignments.
        /// </summary>
        public bool Init(DataStore dataStore, Term_Tag termTag, bool isInsert)
        {
            bool success = Init(dataStore);

            if (success)
                try
                {
                    this.isInsert = isInsert;

                    if (termTag != null)
                    {
                        // A native tag gets a read-only KM code. The button, the up-down and then
                        // the check box are disabled one after another by chaining Enabled.
                        GetKMCodeButton.Enabled = !(termTag.IsNative);
                        kMCodeUpDown.Enabled = GetKMCodeButton.Enabled;
                        checkBoxUseKmCode.Enabled = kMCodeUpDown.Enabled;

                        identifierTextBox.Text = termTag.InternalCode.ToString();
                        nameTextBox.Text = termTag.Description.GetFormattedTermTag();
                        commentsTextBox.Text = termTag.Comments;

                        // Shows the tag's generic tag as the parent through the property setter.
                        SelectedTermTag = termTag.GenericTerm_Tag_Simple;
                        try
                        {
                            if (termTag.JC == 0)
                            {
                                checkBoxUseKmCode.Checked = false;
                                kMCodeUpDown.Enabled = false;
                                GetKMCodeButton.Visible = false;
                            }
                            else
                            {
                                checkBoxUseKmCode.Checked = true;
                                kMCodeUpDown.Enabled = !(termTag.IsNative);
                                GetKMCodeButton.Visible = true;
                            }
                            kMCodeUpDown.Value = termTag.JC;
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                        }

                        try
                        {
                            // Each NumericUpDown assignment has its own try. A value that cannot
                            // become decimal, or lies outside the control's Minimum..Maximum,
                            // throws. It is logged, and that one control keeps its old value while
                            // the rest still load.
                            probDomainNumericUpDown.Value = (decimal)termTag.Prob_Domain;
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                        }

                        try
                        {
                            appDomainNumericUpDown.Value = termTag.App_Domain;
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                        }

                        try
                        {
                            probBaseCorpusNumericUpDown.Value = (decimal)termTag.Prob_BaseCorpus;
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                        }

                        try
                        {
                            appBaseCorpusNumericUpDown.Value = termTag.App_BaseCorpus;
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                        }

                        nounTypeCheckBox.Checked = termTag.Noun_Type;
                        verbTypeCheckBox.Checked = termTag.Verb_type;
                    }
                    else
                    {
                        // The new-tag reset does not touch selectedTermTag, so a parent set
                        // beforehand by the child overload stays selected.
                        nameTextBox.Text = String.Empty;
                        commentsTextBox.Text = String.Empty;
                        checkBoxUseKmCode.Checked = false;
                        kMCodeUpDown.Enabled = false;
                        GetKMCodeButton.Visible = false;
                        kMCodeUpDown.Value = 0;
                        probDomainNumericUpDown.Value = probDomainNumericUpDown.Minimum;
                        appDomainNumericUpDown.Value = appDomainNumericUpDown.Minimum;
                        probBaseCorpusNumericUpDown.Value = probBaseCorpusNumericUpDown.Minimum;
                        appBaseCorpusNumericUpDown.Value = appBaseCorpusNumericUpDown.Minimum;
                    }

                    // Assigned only after all controls are filled, so the CheckedChanged handler
                    // fired above sees the previous editingTermTag, not this one.
                    this.editingTermTag = termTag;

                    if (this.editingTermTag != null)
                    {
                        // Runs the KM code check right away so an existing tag opens with the
                        // correct error icon.
                        ValidateControlJC(checkBoxUseKmCode.Checked, kMCodeUpDown, errorProvider1, editingTermTag);
                    }
                }
                catch (Exception exc)
                {
                    LogV15.GetInstance().WriteException(exc);
                    success = false;
                }

            return success;
        }

        /// <summary>
        /// Opens an insert dialog with parentTermTag already chosen as parent. When
        /// addNewTermTagChild is false nothing is loaded and the result is false.
        /// </summary>
        public bool Init(DataStore dataStore, Term_Tag parentTermTag, bool isInsert, bool addNewTermTagChild)
        {
            bool success = false;

            this.addNewTermTagChild = addNewTermTagChild;

            if (addNewTermTagChild)
            {
                SelectedTermTag = parentTermTag;

                success = Init(dataStore, null, isInsert);
            }

            return success;
        }

        /// <summary>
        /// Loads newTermTag in edit mode (isInsert false) and marks the dialog as a duplicate
        /// before loading.
        /// </summary>
        public bool Init(DataStore dataStore, Term_Tag newTermTag)
        {
            IsDuplicate = true;

            return Init(dataStore, newTermTag, false);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// termTagTextBox is read-only, so clicking it opens the picker the same way the search
        /// button does.
        /// </summary>
        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// Validates all input, then updates or inserts through dataStore.TermTags. On success it
        /// sets DialogResult OK; any failure shows a warning and leaves the dialog open.
        /// </summary>
        private void Accept()
        {
            bool ok = false;

            try
            {
                // The non-short-circuit & makes every validator run, so each control gets its own
                // error icon even after an earlier check has failed.
                bool controlsOk = ValidateChildren() & ValidateNameTextBox();
                bool kmCOdeOk = ValidateControlJC(checkBoxUseKmCode.Checked, kMCodeUpDown, errorProvider1, editingTermTag);


                controlsOk &= kmCOdeOk & ValidateAppDomainNumericUpDown() & ValidateCorpusStatsNumericUpDown() & ValidateAppCorpusNumericUpDown() & ValidateTermTagType()
;
                string comments = commentsTextBox.Text;
                // Sin errores en la informaciуn tecleada por el usuario...
                if (controlsOk)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Validamos la naturaleza del tйrmino o etiqueta...
                    Term_Tag invalidTermTag = null;

                    // A false result here means the store rejected this name, parent, code and
                    // statistics combination, and the "already exists" warning is shown.
                    if (dataStore.TermTags.ValidateTermTag(editingTermTag, nameTextBox.Text, selectedTermTag, (int)kMCodeUpDown.Value,
                            (double)probDomainNumericUpDown.Value, (int)appDomainNumericUpDown.Value,
                            (double)probBaseCorpusNumericUpDown.Value, (int)appBaseCorpusNumericUpDown.Value, ref invalidTermTag))
                    {
                        // La informaciуn es vбlida para identificar un tйrmino al que le hacemos
                        // una operaciуn con los datos recopilados...

                        // .-- Operaciуn de ediciуn --.
                        if (editingTermTag != null)
                        {
                            // The casts truncate the decimal values. The app controls have no
                            // decimal places, and their Maximum of Int32.MaxValue fits in int.
                            ok =
                                dataStore.TermTags.UpdateTermTag(editingTermTag, nameTextBox.Text, selectedTermTag,
                                    (int)kMCodeUpDown.Value, (double)probDomainNumericUpDown.Value,
                                    (int)appDomainNumericUpDown.Value, (double)probBaseCorpusNumericUpDown.Value,
                                    (int)appBaseCorpusNumericUpDown.Value, nounTypeCheckBox.Checked,
                                    verbTypeCheckBox.Checked, comments, ref invalidTermTag);

                            if (!ok)
                            {
                                this.Cursor = Cursors.Default;

                                MessageBox.Show(this, Resources.CANNOT_EDIT_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        // .-- Operaciуn de inserciуn --.
                        {
                            // editingTermTag goes in by ref, so the field can come back holding
                            // the inserted tag.
                            ok = dataStore.TermTags.InsertTermTag(nameTextBox.Text, selectedTermTag,
                                (int)kMCodeUpDown.Value, (double)probDomainNumericUpDown.Value, (int)appDomainNumericUpDown.Value,
                                (double)probBaseCorpusNumericUpDown.Value, (int)appBaseCorpusNumericUpDown.Value, nounTypeCheckBox.Checked,
                                verbTypeCheckBox.Checked, comments, ref editingTermTag, ref invalidTermTag);

                            if (!ok)
                            {
                                this.Cursor = Cursors.Default;

                                MessageBox.Show(this, Resources.CANNOT_INSERT_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        // La informaciуn NO es vбlida para identificar un tйrmino...
                        MessageBox.Show(this, Resources.TERM_TAG_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Setting DialogResult on a modal form closes it and returns OK to the caller.
                    if (ok)
                    {
                        this.Cursor = Cursors.Default;
                        // Cierra la ventana con el resultado correspondiente...
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // Error in the controls...
                    if (!kmCOdeOk)
                    {
                        // A KM code error reveals the button so the user can fetch a new suggested
                        // code.
                        GetKMCodeButton.Visible = true;
                    }
                }

                // Restores the cursor on every path that does not throw, including validation
                // failures.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.CANNOT_EDIT_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// For an edit it simply closes. For an insert it tries to delete the tag that
        /// editingTermTag holds and closes only if the delete succeeds. If nothing was inserted
        /// (editingTermTag null) it does nothing here.
        /// </summary>
        protected override void Cancel()
        {
            if (!isInsert)
            {
                // Cierra la ventana con el resultado correspondiente...
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Es una inserciуn cancelada, por lo que se tiene que borrar lo que se habнa insertado...
            try
            {
                if (editingTermTag != null)
                {
                    if (editingTermTag.Delete())
                    {
                        // Clearing the field means a second Cancel does not try to delete the same
                        // tag again.
                        editingTermTag = null;
                        // Cierra la ventana con el resultado correspondiente...
                        DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.CANNOT_DELETE_1_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.CANNOT_DELETE_1_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// With select true it shows the term tag picker and takes its choice. With select false it
        /// clears the parent.
        /// </summary>
        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    TermTagSelectionWindow frm = new TermTagSelectionWindow();

                    frm.Init(dataStore, true, true, false, false, false, false, true, false, null, false);

                    // ShowDialog returns a nullable bool. False or null leaves the current
                    // selection unchanged.
                    if (frm.ShowDialog() == true)
                        SelectedTermTag = frm.Term_Tag;

                    frm = null;
                }
                else
                {
                    // Goes through the setter, so the text box is emptied too.
                    SelectedTermTag = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.CANNOT_SELECT_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Also resets the cursor after the catch block has shown its message.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when the name has at least one non-whitespace character, despite the
        /// local's name. On failure it sets the localized error, if one exists, and returns false.
        /// On success it clears the error icon.
        /// </summary>
        private bool ValidateNameTextBox()
        {
            bool error = false;

            // A name made only of spaces counts as empty. For example, "  " trims to a length of
            // 0.
            error = (nameTextBox.Text.Length == 0) || (nameTextBox.Text.Trim().Length == 0);

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(nameTextBox, out errorText))
                {
                    errorProvider1.SetError(nameTextBox, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(nameTextBox, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Same pattern for probDomainNumericUpDown: true when 0 &lt;= Value &lt;= Maximum, with
        /// the error icon cleared; otherwise false, with the localized message if one exists.
        /// </summary>
        private bool ValidateDomainStatsNumericUpDown()
        {
            bool error = false;

            error = (probDomainNumericUpDown.Value < 0) || (probDomainNumericUpDown.Value > probDomainNumericUpDown.Maximum);

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(probDomainNumericUpDown, out errorText))
                {
                    errorProvider1.SetError(probDomainNumericUpDown, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(probDomainNumericUpDown, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Same range check and return convention for appDomainNumericUpDown.
        /// </summary>
        private bool ValidateAppDomainNumericUpDown()
        {
            bool error = false;

            error = (appDomainNumericUpDown.Value < 0) || (appDomainNumericUpDown.Value > appDomainNumericUpDown.Maximum);

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(appDomainNumericUpDown, out errorText))
                {
                    errorProvider1.SetError(appDomainNumericUpDown, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(appDomainNumericUpDown, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Same range check and return convention for probBaseCorpusNumericUpDown.
        /// </summary>
        private bool ValidateCorpusStatsNumericUpDown()
        {
            bool error = false;

            error = (probBaseCorpusNumericUpDown.Value < 0) || (probBaseCorpusNumericUpDown.Value > probBaseCorpusNumericUpDown.Maximum);

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(probBaseCorpusNumericUpDown, out errorText))
                {
                    errorProvider1.SetError(probBaseCorpusNumericUpDown, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(probBaseCorpusNumericUpDown, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Same range check and return convention for appBaseCorpusNumericUpDown.
        /// </summary>
        private bool ValidateAppCorpusNumericUpDown()
        {
            bool error = false;

            error = (appBaseCorpusNumericUpDown.Value < 0) || (appBaseCorpusNumericUpDown.Value > appBaseCorpusNumericUpDown.Maximum);

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(appBaseCorpusNumericUpDown, out errorText))
                {
                    errorProvider1.SetError(appBaseCorpusNumericUpDown, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(appBaseCorpusNumericUpDown, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Passes when at most one of noun and verb is checked (neither is allowed). Checking both
        /// puts the error on both check boxes and returns false.
        /// </summary>
        private bool ValidateTermTagType()
        {
            bool error = false;

            error = nounTypeCheckBox.Checked && verbTypeCheckBox.Checked;

            if (error)
            {
                string errorText;

                if (localizedErrorMessages.TryGetValue(nounTypeCheckBox, out errorText))
                {
                    errorProvider1.SetError(nounTypeCheckBox, errorText);
                }

                if (localizedErrorMessages.TryGetValue(verbTypeCheckBox, out errorText))
                {
                    errorProvider1.SetError(verbTypeCheckBox, errorText);
                }

                error = false;
            }
            else
            {
                errorProvider1.SetError(nounTypeCheckBox, String.Empty);
                errorProvider1.SetError(verbTypeCheckBox, String.Empty);

                error = true;
            }

            return error;
        }

        /// <summary>
        /// Fills in a suggested code, then revalidates so the error icon matches the new value.
        /// </summary>
        private void GetNewCodeButton_Click(object sender, EventArgs e)
        {
            kMCodeUpDown.Value = GetkmCodeProperValue();
            ValidateControlJC(checkBoxUseKmCode.Checked, kMCodeUpDown, errorProvider1, editingTermTag);
        }

        /// <summary>
        /// Unchecking zeroes the code. Checking restores editingTermTag's JC when editing and keeps
        /// the current value when inserting.
        /// </summary>
        private void checkBoxUseKmCode_CheckedChanged(object sender, EventArgs e)
        {
            bool active = checkBoxUseKmCode.Checked;
            if (!active)
            {
                kMCodeUpDown.Value = 0;
            }
            else
            {
                if (editingTermTag != null)
                {
                    kMCodeUpDown.Value = editingTermTag.JC;
                }
            }
            // The up-down is enabled only if the check box is both checked and enabled. A native
            // tag, whose check box Init disabled, stays read-only.
            kMCodeUpDown.Enabled = active && checkBoxUseKmCode.Enabled;
            GetKMCodeButton.Visible = active;
            // Revalidates the code after each toggle so the error icon matches the new state.
            ValidateControlJC(active, kMCodeUpDown, errorProvider1, editingTermTag);
            
        }

        /// <summary>
        /// Disposes the designer components container when it was created, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control from the localized resources and wires the click and change
        /// handlers. okButton is the AcceptButton and cancelButton the CancelButton. cancelButton
        /// has CausesValidation off and DialogResult Cancel, so it can close without running field
        /// validation. The KM code and app counters start with a Maximum of 10000000, which the
        /// constructor then raises for the app counters; the two probability counters show six
        /// decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermTag));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.termTagFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.commentsTextBox = new System.Windows.Forms.TextBox();
            this.checkBoxUseKmCode = new System.Windows.Forms.CheckBox();
            this.GetKMCodeButton = new System.Windows.Forms.Button();
            this.kMCodeUpDown = new System.Windows.Forms.NumericUpDown();
            this.kmCodeLabel = new System.Windows.Forms.Label();
            this.identifierTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.verbTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.verbTypeLabel = new System.Windows.Forms.Label();
            this.nounTypeLabel = new System.Windows.Forms.Label();
            this.nounTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.appBaseCorpusNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.probBaseCorpusNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.appDomainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.appBaseCorpusLabel = new System.Windows.Forms.Label();
            this.probBaseCorpusLabel = new System.Windows.Forms.Label();
            this.appDomainLabel = new System.Windows.Forms.Label();
            this.probDomainLabel = new System.Windows.Forms.Label();
            this.probDomainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.parentSemanticLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.termTagFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kMCodeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appBaseCorpusNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probBaseCorpusNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDomainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probDomainNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.errorProvider1.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // termTagFiltersGroupBox
            // 
            resources.ApplyResources(this.termTagFiltersGroupBox, "termTagFiltersGroupBox");
            this.termTagFiltersGroupBox.Controls.Add(this.commentsTextBox);
            this.termTagFiltersGroupBox.Controls.Add(this.checkBoxUseKmCode);
            this.termTagFiltersGroupBox.Controls.Add(this.GetKMCodeButton);
            this.termTagFiltersGroupBox.Controls.Add(this.kMCodeUpDown);
            this.termTagFiltersGroupBox.Controls.Add(this.kmCodeLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.identifierTextBox);
            this.termTagFiltersGroupBox.Controls.Add(this.label1);
            this.termTagFiltersGroupBox.Controls.Add(this.verbTypeCheckBox);
            this.termTagFiltersGroupBox.Controls.Add(this.verbTypeLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.nounTypeLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.nounTypeCheckBox);
            this.termTagFiltersGroupBox.Controls.Add(this.selectTermTagButton);
            this.termTagFiltersGroupBox.Controls.Add(this.cancelTermTagButton);
            this.termTagFiltersGroupBox.Controls.Add(this.termTagTextBox);
            this.termTagFiltersGroupBox.Controls.Add(this.appBaseCorpusNumericUpDown);
            this.termTagFiltersGroupBox.Controls.Add(this.probBaseCorpusNumericUpDown);
            this.termTagFiltersGroupBox.Controls.Add(this.appDomainNumericUpDown);
            this.termTagFiltersGroupBox.Controls.Add(this.appBaseCorpusLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.probBaseCorpusLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.appDomainLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.probDomainLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.probDomainNumericUpDown);
            this.termTagFiltersGroupBox.Controls.Add(this.parentSemanticLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.label2);
            this.termTagFiltersGroupBox.Controls.Add(this.nameLabel);
            this.termTagFiltersGroupBox.Controls.Add(this.nameTextBox);
            this.termTagFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.termTagFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagFiltersGroupBox.IconAlignment"))));
            this.termTagFiltersGroupBox.Name = "termTagFiltersGroupBox";
            this.termTagFiltersGroupBox.TabStop = false;
            // 
            // commentsTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.commentsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("commentsTextBox.IconAlignment"))));
            resources.ApplyResources(this.commentsTextBox, "commentsTextBox");
            this.commentsTextBox.Name = "commentsTextBox";
            // 
            // checkBoxUseKmCode
            // 
            resources.ApplyResources(this.checkBoxUseKmCode, "checkBoxUseKmCode");
            this.errorProvider1.SetIconAlignment(this.checkBoxUseKmCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxUseKmCode.IconAlignment"))));
            this.checkBoxUseKmCode.Name = "checkBoxUseKmCode";
            this.checkBoxUseKmCode.UseVisualStyleBackColor = true;
            this.checkBoxUseKmCode.CheckedChanged += new System.EventHandler(this.checkBoxUseKmCode_CheckedChanged);
            // 
            // GetKMCodeButton
            // 
            this.errorProvider1.SetIconAlignment(this.GetKMCodeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("GetKMCodeButton.IconAlignment"))));
            resources.ApplyResources(this.GetKMCodeButton, "GetKMCodeButton");
            this.GetKMCodeButton.Name = "GetKMCodeButton";
            this.GetKMCodeButton.UseVisualStyleBackColor = true;
            this.GetKMCodeButton.Click += new System.EventHandler(this.GetNewCodeButton_Click);
            // 
            // kMCodeUpDown
            // 
            this.errorProvider1.SetError(this.kMCodeUpDown, resources.GetString("kMCodeUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.kMCodeUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("kMCodeUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.kMCodeUpDown, ((int)(resources.GetObject("kMCodeUpDown.IconPadding"))));
            resources.ApplyResources(this.kMCodeUpDown, "kMCodeUpDown");
            this.kMCodeUpDown.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.kMCodeUpDown.Name = "kMCodeUpDown";
            // 
            // kmCodeLabel
            // 
            resources.ApplyResources(this.kmCodeLabel, "kmCodeLabel");
            this.kmCodeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.kmCodeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("kmCodeLabel.IconAlignment"))));
            this.kmCodeLabel.Name = "kmCodeLabel";
            // 
            // identifierTextBox
            // 
            this.identifierTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetIconAlignment(this.identifierTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("identifierTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.identifierTextBox, ((int)(resources.GetObject("identifierTextBox.IconPadding"))));
            resources.ApplyResources(this.identifierTextBox, "identifierTextBox");
            this.identifierTextBox.Name = "identifierTextBox";
            this.identifierTextBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.label1.Name = "label1";
            // 
            // verbTypeCheckBox
            // 
            resources.ApplyResources(this.verbTypeCheckBox, "verbTypeCheckBox");
            this.errorProvider1.SetError(this.verbTypeCheckBox, resources.GetString("verbTypeCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.verbTypeCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbTypeCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.verbTypeCheckBox, ((int)(resources.GetObject("verbTypeCheckBox.IconPadding"))));
            this.verbTypeCheckBox.Name = "verbTypeCheckBox";
            this.verbTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // verbTypeLabel
            // 
            resources.ApplyResources(this.verbTypeLabel, "verbTypeLabel");
            this.verbTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.verbTypeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbTypeLabel.IconAlignment"))));
            this.verbTypeLabel.Name = "verbTypeLabel";
            // 
            // nounTypeLabel
            // 
            resources.ApplyResources(this.nounTypeLabel, "nounTypeLabel");
            this.nounTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.nounTypeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nounTypeLabel.IconAlignment"))));
            this.nounTypeLabel.Name = "nounTypeLabel";
            // 
            // nounTypeCheckBox
            // 
            resources.ApplyResources(this.nounTypeCheckBox, "nounTypeCheckBox");
            this.errorProvider1.SetError(this.nounTypeCheckBox, resources.GetString("nounTypeCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.nounTypeCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nounTypeCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nounTypeCheckBox, ((int)(resources.GetObject("nounTypeCheckBox.IconPadding"))));
            this.nounTypeCheckBox.Name = "nounTypeCheckBox";
            this.nounTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            this.selectTermTagButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            this.cancelTermTagButton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // appBaseCorpusNumericUpDown
            // 
            this.errorProvider1.SetError(this.appBaseCorpusNumericUpDown, resources.GetString("appBaseCorpusNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.appBaseCorpusNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appBaseCorpusNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.appBaseCorpusNumericUpDown, ((int)(resources.GetObject("appBaseCorpusNumericUpDown.IconPadding"))));
            resources.ApplyResources(this.appBaseCorpusNumericUpDown, "appBaseCorpusNumericUpDown");
            this.appBaseCorpusNumericUpDown.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.appBaseCorpusNumericUpDown.Name = "appBaseCorpusNumericUpDown";
            // 
            // probBaseCorpusNumericUpDown
            // 
            this.probBaseCorpusNumericUpDown.DecimalPlaces = 6;
            this.errorProvider1.SetError(this.probBaseCorpusNumericUpDown, resources.GetString("probBaseCorpusNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.probBaseCorpusNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("probBaseCorpusNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.probBaseCorpusNumericUpDown, ((int)(resources.GetObject("probBaseCorpusNumericUpDown.IconPadding"))));
            this.probBaseCorpusNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            resources.ApplyResources(this.probBaseCorpusNumericUpDown, "probBaseCorpusNumericUpDown");
            this.probBaseCorpusNumericUpDown.Name = "probBaseCorpusNumericUpDown";
            // 
            // appDomainNumericUpDown
            // 
            this.errorProvider1.SetError(this.appDomainNumericUpDown, resources.GetString("appDomainNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.appDomainNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appDomainNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.appDomainNumericUpDown, ((int)(resources.GetObject("appDomainNumericUpDown.IconPadding"))));
            resources.ApplyResources(this.appDomainNumericUpDown, "appDomainNumericUpDown");
            this.appDomainNumericUpDown.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.appDomainNumericUpDown.Name = "appDomainNumericUpDown";
            // 
            // appBaseCorpusLabel
            // 
            resources.ApplyResources(this.appBaseCorpusLabel, "appBaseCorpusLabel");
            this.appBaseCorpusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.appBaseCorpusLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appBaseCorpusLabel.IconAlignment"))));
            this.appBaseCorpusLabel.Name = "appBaseCorpusLabel";
            // 
            // probBaseCorpusLabel
            // 
            resources.ApplyResources(this.probBaseCorpusLabel, "probBaseCorpusLabel");
            this.probBaseCorpusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.probBaseCorpusLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("probBaseCorpusLabel.IconAlignment"))));
            this.probBaseCorpusLabel.Name = "probBaseCorpusLabel";
            // 
            // appDomainLabel
            // 
            resources.ApplyResources(this.appDomainLabel, "appDomainLabel");
            this.appDomainLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.appDomainLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appDomainLabel.IconAlignment"))));
            this.appDomainLabel.Name = "appDomainLabel";
            // 
            // probDomainLabel
            // 
            resources.ApplyResources(this.probDomainLabel, "probDomainLabel");
            this.probDomainLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.probDomainLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("probDomainLabel.IconAlignment"))));
            this.probDomainLabel.Name = "probDomainLabel";
            // 
            // probDomainNumericUpDown
            // 
            this.probDomainNumericUpDown.DecimalPlaces = 6;
            this.errorProvider1.SetError(this.probDomainNumericUpDown, resources.GetString("probDomainNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.probDomainNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("probDomainNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.probDomainNumericUpDown, ((int)(resources.GetObject("probDomainNumericUpDown.IconPadding"))));
            this.probDomainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            resources.ApplyResources(this.probDomainNumericUpDown, "probDomainNumericUpDown");
            this.probDomainNumericUpDown.Name = "probDomainNumericUpDown";
            // 
            // parentSemanticLabel
            // 
            resources.ApplyResources(this.parentSemanticLabel, "parentSemanticLabel");
            this.parentSemanticLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.parentSemanticLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("parentSemanticLabel.IconAlignment"))));
            this.parentSemanticLabel.Name = "parentSemanticLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.label2.Name = "label2";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.nameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameLabel.IconAlignment"))));
            this.nameLabel.Name = "nameLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
            this.nameTextBox.Name = "nameTextBox";
            // 
            // TermTag
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.termTagFiltersGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TermTag";
            this.Controls.SetChildIndex(this.termTagFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.termTagFiltersGroupBox.ResumeLayout(false);
            this.termTagFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kMCodeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appBaseCorpusNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probBaseCorpusNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDomainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probDomainNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
