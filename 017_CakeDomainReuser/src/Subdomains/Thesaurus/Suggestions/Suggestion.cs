/*
 * Shows a fixed-size dialog that wraps SuggestionUserControl for creating, editing or viewing a
 * suggestion. The Init overloads take or build a DataStore and pass the suggestion type, the
 * suggestion and the special sentence type table to the control's own Init. The larger overloads
 * then prefill the term, pattern, description, author, icon and action from the caller's
 * arguments. The read-only properties pass straight through to the control, which is where callers
 * read the entered values. Accept ends the dialog with OK only when the control's ValidateFields
 * passes, while the cancel and close buttons both end it with Cancel.
 */
namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.SpecialSentenceManager.UI;
    using Utilities;
    using KnowledgeManager.PL.Base;

    /// <summary>
    /// Place holder (without knowing the result yet) of a suggestion made by a user
    /// </summary>
    public partial class Suggestion : KnowledgeManagerBaseForm {
        /// <summary>
        /// Set only through IsFromAuthoring. The isFromAuthoring argument of the Init overloads
        /// goes to the user control and never touches this field.
        /// </summary>
        private bool isFromAuthoring;
        /// <summary>
        /// Recorded by the two lower-level Init overloads before the control is initialized, so it
        /// is set even when that initialization returns false.
        /// </summary>
        private Cake.Engine.Enums.SuggestionType mySuggestionType;

        #region accessors

        /// <summary>
        /// Gets the suggestion being edited.
        /// </summary>
        /// <value>The edited suggestion.</value>
        public Cake.Engine.Suggestion EditingSuggestion {
            // Like every getter in this region, it reads the embedded control when called, and the
            // form holds no copy of the value.
            get { return this.suggestionUserControl1.EditingSuggestion; }
        }

        /// <summary>
        /// Gets the term1.
        /// </summary>
        /// <value>The term1.</value>
        public Term Term1 {
            get { return this.suggestionUserControl1.Term1; }
        }

        /// <summary>
        /// Gets the term2.
        /// </summary>
        /// <value>The term2.</value>
        public Term Term2 {
            get { return this.suggestionUserControl1.Term2; }
        }

        /// <summary>
        /// Gets the type of the relationship.
        /// </summary>
        /// <value>The type of the relationship.</value>
        public SemanticItem RelationshipType {
            get { return this.suggestionUserControl1.RelationshipType; }
        }

        /// <summary>
        /// Gets the relationship role.
        /// </summary>
        /// <value>The relationship role.</value>
        public string RelationshipRole {
            get { return this.suggestionUserControl1.SelectedRole; }
        }

        public string Pattern {
            get { return this.suggestionUserControl1.Pattern; }
        }

        public int SpecialSentenceId {
            get { return this.suggestionUserControl1.SpecialSentenceTypeId; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description {
            get { return this.suggestionUserControl1.Description; }
        }

        /// <summary>
        /// Gets the Author.
        /// </summary>
        /// <value>The Author.</value>
        public User Author {
            get { return this.suggestionUserControl1.Author; }
        }

        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public Nullable<Cake.Engine.Enums.SuggestionAction> Action {
            get { return this.suggestionUserControl1.Action; }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>The status</value>
        public Nullable<Cake.Engine.Enums.SuggestionStatus> Status {
            get { return this.suggestionUserControl1.Status; }
        }

        public string Answer {
            get { return this.suggestionUserControl1.Answer; }
        }

        public bool IsFromAuthoring {
            get { return isFromAuthoring; }
            set { isFromAuthoring = value; }
        }

        #endregion

        /// <summary>
        /// Suggestion constructor
        /// </summary>
        public Suggestion() {
            // InitializeComponent must run first. The two error-message calls walk this.Controls,
            // which holds no child controls until the designer code has added them.
            this.InitializeComponent();
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            ClearErrorMessagesForControlCollection(this.Controls);
            // This is only the default icon. The Indexer-based Init overloads replace it when they
            // are given a non-null icon.
            this.Icon = Utilities.WindowExtension.GetCurrentExeIcon();
        }

        /// <summary>
        /// The suggestion and the answer, relationship and boilerplate flags are not read.
        /// base.Init runs on the data store, then the two-argument overload runs it again and
        /// supplies the return value.
        /// </summary>
        public bool Init(DataStore dataStore, Engine.Suggestion suggestion, bool answer, bool relationship, bool boilerplate) {
            base.Init(dataStore);
            return Init(dataStore, suggestion);
        }

        /// <summary>
        /// Only the base form is initialized. The suggestion is not read and the embedded control's
        /// Init is not called, so the control keeps its designer defaults.
        /// </summary>
        public bool Init(DataStore dataStore, Engine.Suggestion suggestion) {
            return base.Init(dataStore);
        }

        /// <summary>
        /// Initializes the form with the specified suggestion
        /// </summary>
        /// <returns><c>true</c> if the form is successfully initialized
        /// <br /><c>false</c> otherwise</returns>
        public bool Init(Indexer.Indexer indexer, Cake.Engine.CAKERetrieval retrieval, Cake.Engine.Enums.SuggestionType suggestionType, Cake.Engine.Suggestion suggestion, bool isFromAuthoring, Term term1, string pattern, string description, string author, Engine.Enums.SuggestionAction action, SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentencesTypes, Icon icon) {
            bool result = false;

            // Each call builds a new DataStore from the indexer's repository and configuration,
            // stamped with the current local time.
            DataStore dataStore = new DataStore(indexer.Repository, retrieval, indexer, indexer.IndexerConfiguration, DateTime.Now);

            // Focus-on-answer and read-only are both fixed to false here. The prefill steps below
            // run whatever this returns. Each step overrides the control only when its argument is
            // non-null or not blank, so a null term1 or a whitespace-only pattern keeps the value
            // the control set during its Init.
            result = this.Init(dataStore, suggestionType, suggestion, false, isFromAuthoring, specialSentencesTypes, false);

            if (term1 != null)
                this.suggestionUserControl1.Term1 = term1;

            if (!String.IsNullOrWhiteSpace(pattern))
                this.suggestionUserControl1.Pattern = pattern;

            if (!String.IsNullOrWhiteSpace(description)) {
                this.suggestionUserControl1.Description = description;
                // Focus moves to the description only when a description was supplied.
                this.suggestionUserControl1.descriptionTextBox.Focus();
            }

            if (!String.IsNullOrWhiteSpace(author)) {
                this.suggestionUserControl1.SetAuthorName(author);
            }

            if (icon != null)
                this.Icon = icon;

            // Assigned unconditionally, because the action parameter is not nullable.
            this.suggestionUserControl1.Action = action;

            // This runs after the description step, so for ChangeTermName the term replacement box
            // gets the last focus request and becomes the control's active control.
            if (action == Engine.Enums.SuggestionAction.ChangeTermName) {
                this.suggestionUserControl1.termReplacementTextBox.Select();
                this.suggestionUserControl1.ActiveControl = this.suggestionUserControl1.termReplacementTextBox;
            }

            // The result reports only the control initialization; the prefill steps never change
            // it.
            return result;
        }

        /// <summary>
        /// Works like the next overload, except that the control receives null for the special
        /// sentence type table.
        /// </summary>
        public bool Init(DataStore dataStore, Engine.Enums.SuggestionType suggestionType, Engine.Suggestion editingSuggestion, bool focusOnAnswer, bool isFromAuthoring, bool editingInReadOnlyMode = false) {
            this.mySuggestionType = suggestionType;
            bool result = this.suggestionUserControl1.Init(dataStore, suggestionType, editingSuggestion, focusOnAnswer, isFromAuthoring, null, editingInReadOnlyMode);
            if (result) {
                // Components are disabled only when read-only mode is requested and the control's
                // Init succeeded.
                if (editingInReadOnlyMode)
                    this.Controls.DisableAllComponents(acceptButton, cancelButton, suggestionType);
            }
            return result;
        }

        public bool Init(DataStore dataStore, Engine.Enums.SuggestionType suggestionType, Engine.Suggestion editingSuggestion, bool focusOnAnswer, bool isFromAuthoring, SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentencesTypes, bool editingInReadOnlyMode = false) {
            this.mySuggestionType = suggestionType;
            bool result = this.suggestionUserControl1.Init(dataStore, suggestionType, editingSuggestion, focusOnAnswer, isFromAuthoring, specialSentencesTypes, editingInReadOnlyMode);
            if (result) {
                if (editingInReadOnlyMode)
                    this.Controls.DisableAllComponents(acceptButton, cancelButton, suggestionType);
            }
            return result;
        }

        /// <summary>
        /// Initializes the form with the specified suggestion
        /// </summary>
        /// <returns><c>true</c> if the form is successfully initialized
        /// <br /><c>false</c> otherwise</returns>
        public bool Init(Indexer.Indexer indexer, Cake.Engine.CAKERetrieval retrieval, Cake.Engine.Enums.SuggestionType suggestionType, Cake.Engine.Suggestion suggestion, bool isFromAuthoring, Term term1, string pattern, string description, string author, Engine.Enums.SuggestionAction action, SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentencesTypes, Icon icon, bool readOnly) {
            bool result = false;

            DataStore dataStore = new DataStore(indexer.Repository, retrieval, indexer, indexer.IndexerConfiguration, DateTime.Now);

            // This call is the only difference from the twelve-argument overload: readOnly is
            // forwarded, so the controls are disabled when it is true and initialization succeeds.
            result = this.Init(dataStore, suggestionType, suggestion, false, isFromAuthoring, specialSentencesTypes, readOnly);

            if (term1 != null)
                this.suggestionUserControl1.Term1 = term1;

            if (!String.IsNullOrWhiteSpace(pattern))
                this.suggestionUserControl1.Pattern = pattern;

            if (!String.IsNullOrWhiteSpace(description)) {
                this.suggestionUserControl1.Description = description;
                this.suggestionUserControl1.descriptionTextBox.Focus();
            }

            if (!String.IsNullOrWhiteSpace(author)) {
                this.suggestionUserControl1.SetAuthorName(author);
            }

            if (icon != null)
                this.Icon = icon;

            this.suggestionUserControl1.Action = action;

            if (action == Engine.Enums.SuggestionAction.ChangeTermName) {
                this.suggestionUserControl1.termReplacementTextBox.Select();
                this.suggestionUserControl1.ActiveControl = this.suggestionUserControl1.termReplacementTextBox;
            }

            return result;
        }

        #region events

        #region Buttons events

        /// <summary>
        /// The designer wires both the cancel button and the close button to this handler.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            this.Cancel();
        }

        private void acceptButton_Click(object sender, EventArgs e) {
            this.Accept();
        }

        private void Accept() {
            // When validation fails, DialogResult is left unchanged and the modal dialog stays
            // open. The accept button has no DialogResult of its own, so this is the only path to
            // OK.
            if (this.suggestionUserControl1.ValidateFields()) {
                this.DialogResult = DialogResult.OK;
            }

        }

        private void Cancel() {
            // Setting DialogResult closes a modal dialog. Pressing Escape also ends here, because
            // cancelButton is the form's CancelButton.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #endregion

        /// <summary>
        /// Forwards to the control, which is the same step the Init overloads take when given a
        /// non-blank author.
        /// </summary>
        public void SetAuthorName(string authorName) {
            this.suggestionUserControl1.SetAuthorName(authorName);
        }
    }
}
