using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.TermTags.TermTagSelection;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// Controls to find a term and to edit the term data.
    /// </summary>
    public partial class TermEditionUserControl : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Event when the control select a unclassified term tag.
        /// </summary>
        /// <param name="isEnabled">
        /// Is enabled the action?
        /// </param>
        /// <param name="selectedTermTag">
        /// The selected term tag.
        /// </param>
        public delegate void SelectedUnclassifiedTermTagEventHandler(
                             bool isEnabled, Term_Tag selectedTermTag);
        /// <summary>
        /// Event when the control select a unclassified term tag.
        /// </summary>
        public SelectedUnclassifiedTermTagEventHandler SelectedUnclassifiedTermTag;

        /// <summary>
        /// The term tag.
        /// </summary>
        private Term_Tag myTermTag;
        /// <summary>
        /// The relationship type.
        /// </summary>
        private SemanticItem myRelationshipType;
        /// <summary>
        /// Thelanguage.
        /// </summary>
        private Language myLanguage;

        /// <summary>
        /// The hide new term option.
        /// </summary>
        protected bool hideNewTermOption;
        /// <summary>
        /// The editing term.
        /// </summary>
        private Term editingTerm;

        // Is the term of SCM?
        /// <summary>
        /// my terms is in scm
        /// </summary>
        protected bool myTermsIsInSCM;

        /// <summary>
        /// Is the control used from the thesaurus?
        /// </summary>
        private bool thesaurusControl;

        /// <summary>
        /// The sort expression of the relationships view.
        /// </summary>
        private string rshpsSortExpresion;
        /// <summary>
        /// The current sorted column of the relationships view.
        /// </summary>
        private DataGridViewColumn rshpsCurrentColumn;
        /// <summary>
        /// The current sort order of the relationships view.
        /// </summary>
        private SortOrder rshpsCurrentSort;
        /// <summary>
        /// The data view of the relationships.
        /// </summary>
        private DataView rshpsDataView;
        /// <summary>
        /// The selected relationship.
        /// </summary>
        private CAKEElement selectedRshp;

        /// <summary>
        /// The separator.
        /// </summary>
        private const string Separator = ", ";

        /// <summary>
        /// Gets or sets the editing term.
        /// </summary>
        /// <value>The editing term.</value>
        public Term EditingTerm
        {
            get
            {
                return editingTerm;
            }
            set
            {
                editingTerm = value;
            }
        }

        /// <summary>
        /// Gets or sets the cluster.
        /// </summary>
        /// <value>The cluster.</value>
        public HashSet<SemanticItem> Clusters
        {
            get
            {
                return termClustersDatagrid1.ClustersFromTerm;
            }
            protected set
            {
                termClustersDatagrid1.ClustersFromTerm = value;
                // The grid is reloaded right after its set changes, so the view always matches
                // Clusters.
                termClustersDatagrid1.LoadDatagrid();
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected relationship.
        /// </summary>
        /// <value>The type of the selected relationship.</value>
        public SemanticItem RelationshipType
        {
            get
            {
                return myRelationshipType;
            }
            protected set
            {
                myRelationshipType = value;

                // A null relationship type shows as an empty box.
                if (myRelationshipType != null)
                {
                    relationshipTypeTextBox.Text = myRelationshipType.NameFormat;
                }
                else
                {
                    relationshipTypeTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected term.
        /// </summary>
        /// <value>The type of the selected term.</value>
        public Term_Tag TermTag
        {
            get
            {
                return myTermTag;
            }
            protected set
            {
                myTermTag = value;

                if (myTermTag != null)
                {
                    termTagTextBox.Text = Cake.Engine.StringExtensions.GetFormattedTermTag(myTermTag.Description);

                    // The event fires on every assignment, including the ones made while loading a
                    // term.
                    if (SelectedUnclassifiedTermTag != null)
                    {
                        // The four unclassified noun, verb, adjective and adverb tags are reported
                        // as disabled (false). Any other tag is reported as enabled (true).
                        if (myTermTag == engine.Unclassified_NounType ||
                            myTermTag == engine.Unclassified_VerbType ||
                            myTermTag == engine.Unclassified_AdjectiveType ||
                            myTermTag == engine.Unclassified_AdverbType)
                        {
                            // Tag não classificada
                            SelectedUnclassifiedTermTag(false, myTermTag);
                        }
                        else
                        {
                            // Tag classificada
                            SelectedUnclassifiedTermTag(true, myTermTag);
                        }
                    }
                }
                else
                {
                    termTagTextBox.Text = string.Empty;

                    if (SelectedUnclassifiedTermTag != null)
                    {
                        // Clearing the tag also raises the event, with false and a null tag, so
                        // listeners can turn the action off.
                        SelectedUnclassifiedTermTag(false, myTermTag);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public Language Language
        {
            get
            {
                // The cached field is refreshed from the combo box on every read. The combo box,
                // not the field, holds the current language.
                myLanguage = languageComboBox.SelectedValue as Language;

                return myLanguage;
            }
            protected set
            {
                languageComboBox.SelectedValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        /// <value>The gender type</value>
        public GenderKind Gender
        {
            get
            {
                GenderKind gender = 0;

                // Index 0 of the list is treated as "none", so it and a missing value both read as
                // 0.
                if (genderComboBox.SelectedIndex >= 1 && genderComboBox.SelectedValue != null)
                {
                    gender = (GenderKind)genderComboBox.SelectedValue;
                }

                return gender;
            }
            protected set
            {
                genderComboBox.SelectedValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow change] gender.
        /// </summary>
        /// <value><c>true</c> if [allow change] gender; otherwise, <c>false</c>.</value>
        public bool AllowChangeGender
        {
            get
            {
                return changesGenderCheckBox.Checked;
            }
            protected set
            {
                changesGenderCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the number .
        /// </summary>
        /// <value>The number type.</value>
        public NumberKind Number
        {
            get
            {
                NumberKind number = 0;

                // As with gender, the first entry or a missing value reads as 0.
                if (numberComboBox.SelectedIndex >= 1 && numberComboBox.SelectedValue != null)
                {
                    number = (NumberKind)numberComboBox.SelectedValue;
                }

                return number;
            }
            protected set
            {
                numberComboBox.SelectedValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow change] number.
        /// </summary>
        /// <value><c>true</c> if [allow change] number; otherwise, <c>false</c>.</value>
        public bool AllowChangeNumber
        {
            get
            {
                return changesNumberCheckBox.Checked;
            }
            protected set
            {
                changesNumberCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [synchronize].
        /// </summary>
        /// <value><c>true</c> if [synchronize]; otherwise, <c>false</c>.</value>
        public bool Synchronize
        {
            get
            {
                return synchronizesCheckBox.Checked;
            }
            protected set
            {
                synchronizesCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the app_ base corpus.
        /// </summary>
        /// <value>The app_ base corpus.</value>
        public Int64 App_BaseCorpus
        {
            get
            {
                return (Int64)appBaseCorpusNumericUpDown.Value;
            }
            protected set
            {
                // The value must lie within the control's Minimum and Maximum, or NumericUpDown
                // throws.
                appBaseCorpusNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the df.
        /// </summary>
        /// <value>The df.</value>
        public double DF
        {
            get
            {
                return (double)DFNumericUpDown.Value;
            }
            protected set
            {
                // The value must lie within the control's range, and the control shows six decimal
                // places, so digits past the sixth are not displayed.
                DFNumericUpDown.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Gets or sets the tfx DF.
        /// </summary>
        /// <value>The tfx DF.</value>
        public double TFxDF
        {
            get
            {
                return (double)TFxDFNumericUpDown.Value;
            }
            protected set
            {
                TFxDFNumericUpDown.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Gets or sets the tf.
        /// </summary>
        /// <value>The tf.</value>
        public double TF
        {
            get
            {
                return (double)TFNumericUpDown.Value;
            }
            protected set
            {
                TFNumericUpDown.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Gets or sets the scope note.
        /// </summary>
        /// <value>The scope note.</value>
        public String ScopeNote
        {
            get
            {
                return scopeNoteTextBox.Text;
            }
            protected set
            {
                scopeNoteTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the history note.
        /// </summary>
        /// <value>The history note.</value>
        public String HistoryNote
        {
            get
            {
                return historyNoteTextBox.Text;
            }
            protected set
            {
                historyNoteTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the sources.
        /// </summary>
        /// <value>The sources.</value>
        public String Sources
        {
            get
            {
                return sourcesTextBox.Text;
            }
            protected set
            {
                sourcesTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the classification code.
        /// </summary>
        /// <value>The classification code.</value>
        public String ClassificationCode
        {
            get
            {
                return classificationCodeTextBox.Text;
            }
            protected set
            {
                classificationCodeTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flag1.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is flag1; otherwise, <c>false</c>.
        /// </value>
        public bool Flag1
        {
            get
            {
                return flag1CheckBox.Checked;
            }
            private set
            {
                flag1CheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flag2.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is flag2; otherwise, <c>false</c>.
        /// </value>
        public bool Flag2
        {
            get
            {
                return flag2CheckBox.Checked;
            }
            private set
            {
                flag2CheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flag3.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is flag3; otherwise, <c>false</c>.
        /// </value>
        public bool Flag3
        {
            get
            {
                return flag3CheckBox.Checked;
            }
            private set
            {
                flag3CheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is revised.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is revised; otherwise, <c>false</c>.
        /// </value>
        public bool Revised
        {
            get
            {
                return revisedCheckBox.Checked;
            }
            private set
            {
                revisedCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Event when the edit of form is completed, for update the edit form.
        /// </summary>
        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;
        /// <summary>
        /// To update by sent to update the information in this control.
        /// </summary>
        public delegate void UpdateFormAfterEditEventHandler();

        /// <summary>
        /// Initializes a new instance of the <see cref="TermEditionUserControl"/> class.
        /// </summary>
        public TermEditionUserControl()
        {
            InitializeComponent();

            // Load error messages
            LoadLocalizedErrorMessagesForControlCollection(Controls);
            // Error messages are loaded first and then cleared, so each control has its localized
            // text ready but none is shown until a Validate method fails.
            ClearErrorMessagesForControlCollection(Controls);

            // Defines the fill direction.
            languageComboBox.DisplayMember = "Language";
            // These assignments run after InitializeComponent, so they replace the display and
            // value members set in the designer file.
            languageComboBox.ValueMember = "Languages";
            numberComboBox.ValueMember = "Id";
            numberComboBox.DisplayMember = "Name";
            genderComboBox.ValueMember = "Id";
            genderComboBox.DisplayMember = "Name";

            // NumericUpDown throws when Value is set above Maximum, so the limit is raised to the
            // full Int64 range. Otherwise the setter for App_BaseCorpus could not take large
            // corpus sizes.
            appBaseCorpusNumericUpDown.Maximum = Int64.MaxValue;
        }
        
        /// <summary>
        /// Inits the specified data store.
        /// </summary>
        /// <param name="dataStore">
        /// The data store.
        /// </param>
        /// <returns>
        /// A flag indicating if the initialization is ok.
        /// </returns>
        protected bool Init(DataStore dataStore)
        {
            bool ok = base.Init(dataStore);

            if (ok)
            {
                try
                {
                    // Load list of language 
                    languageComboBox.DataSource = dataStore.Languages.GetLanguagesForComboBox();

                    // Load list of numbers
                    numberComboBox.DataSource = dataStore.Substitutes.GetNumberTypesForComboBox();

                    // Load list of genders
                    genderComboBox.DataSource = dataStore.Substitutes.GetGenderTypesForComboBox();
                }
                catch (Exception exception)
                {
                    LogV15.GetInstance().WriteException(exception);
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Sets the Init variables again.
        /// </summary>
        /// <param name="dataStore">
        /// The data store.
        /// </param>
        /// <param name="term">
        /// The term.
        /// </param>
        /// <param name="isInsert">
        /// if set to <c>true</c> [is insert].
        /// </param>
        /// <param name="withoutNewTerm">
        /// The without new term.
        /// </param>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm)
        {
            return Init(dataStore, term, isInsert, withoutNewTerm, false);
        }

        /// <summary>
        /// Sets the Init variables again.
        /// </summary>
        /// <param name="dataStore">
        /// The data store.
        /// </param>
        /// <param name="term">
        /// The term.
        /// </param>
        /// <param name="isInsert">
        /// if set to <c>true</c> [is insert].
        /// </param>
        /// <param name="withoutNewTerm">
        /// The without new term.
        /// </param>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, bool thesaurusControl)
        {
            // The base initialization and combo box loading must succeed before the term is shown.
            // Any failure in either step is logged and returns false.
            bool ok = Init(dataStore);

            if (ok)
            {
                try
                {
                    this.thesaurusControl = thesaurusControl;

                    // The withoutNewTerm argument is passed in and stored by LoadUI.
                    LoadUI(term, withoutNewTerm != 0);
                }
                catch (Exception exception)
                {
                    LogV15.GetInstance().WriteException(exception);
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Label the selection of the term type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// Cancel the selection of the term type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        /// <summary>
        /// Select the Relationship Type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void selectRelationshipTypeButton_Click(object sender, EventArgs e)
        {
            SelectRelationshipType(true);
        }

        /// <summary>
        /// Cancel the Relationship Type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cancelRelationshipTypeButton_Click(object sender, EventArgs e)
        {
            SelectRelationshipType(false);
        }

        /// <summary>
        /// Select the relationship type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void semanticTextBox_Enter(object sender, EventArgs e)
        {
            // Enter also fires when focus changes through code. The picker opens only when the box
            // itself holds focus.
            if (relationshipTypeTextBox.Focused)
            {
                SelectRelationshipType(true);
            }
        }

        /// <summary>
        /// Select the relationship type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void semanticTextBox_Click(object sender, EventArgs e)
        {
            SelectRelationshipType(true);
        }

        /// <summary>
        /// Select the term tag.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// Select the term tag.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            // When used from the thesaurus, tabbing into the tag box does not open the picker.
            // Only a click does.
            if (!thesaurusControl)
            {
                SelectTermTag(true);
            }
        }

        /// <summary>
        /// Load the UI with the term data.
        /// </summary>
        /// <param name="term">
        /// The term.
        /// </param>
        /// <param name="hideNewTermOption">
        /// if set to <c>true</c> [hide new term option].
        /// </param>
        protected void LoadUI(Term term, bool hideNewTermOption)
        {
            editingTerm = term;
            // Store value.
            this.hideNewTermOption = hideNewTermOption;
            // The working language is selected first. A term with its own language then replaces
            // it in the LoadUI call below.
            languageComboBox.SelectedValue = engine.WorkingLanguage;

            HashSet<SemanticItem> semanticItemList = null;

            if (term != null)
            {
                // Load clusters
                semanticItemList = new HashSet<SemanticItem>(editingTerm.Clusters);

                // Load term information
                LoadUI(term.Kind, term.RSHP_Type, term.Language, term.Gender, term.AllowChangeGender, term.Number,
                    term.AllowChangeNumber, term.Synchronize, term.App_BaseCorpus, term.DF_Double,
                    term.TFxDF, term.TF, term.HistoryNote,
                    term.Sources, term.ClassificationCode, term.ScopeNote, term.Flag1, term.Flag2, term.Flag3, term.Revised);
            }
            else
            {
                // Without a term, gender and number fall back to "none", and both allow-change
                // boxes are checked.
                Gender = 0;
                AllowChangeGender = true;
                Number = 0;
                AllowChangeNumber = true;
            }

            // The cluster grid is given a copy of the term's clusters. It is null when there is no
            // term.
            termClustersDatagrid1.Init(dataStore, editingTerm, thesaurusControl, semanticItemList, false);

            // Load Relationships Tab
            LoadRelationshipsofTerm();
        }

        /// <summary>
        /// Enables and disables the UI for the correct data.
        /// </summary>
        /// <param name="termTag">
        /// The term tag.
        /// </param>
        /// <param name="rshp_Type">
        /// Type of the RSHP.
        /// </param>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <param name="gender">
        /// The gender.
        /// </param>
        /// <param name="allowChangeGender">
        /// Allow change gender if true.
        /// </param>
        /// <param name="number">
        /// The number.
        /// </param>
        /// <param name="allowChangeNumber">
        /// Allow change number if true.
        /// </param>
        /// <param name="synchronize">
        /// If true it represents a synchronize term.
        /// If false it represents a asynchronous term.
        /// </param>
        /// <param name="appBaseCorpus">
        /// Application Corpus base capacity selected by the user
        /// </param>
        /// <param name="df">
        /// The df.
        /// </param>
        /// <param name="tfxdf">
        /// The tfx DF.
        /// </param>
        /// <param name="tf">
        /// The tf.
        /// </param>
        /// <param name="historyNote">
        /// The history note.
        /// </param>
        /// <param name="sources">
        /// The sources.
        /// </param>
        /// <param name="classificationCode">
        /// The classification code.
        /// </param>
        /// <param name="scopeNote">
        /// The scope note.
        /// </param>
        /// <param name="flag1">
        /// If true, the term has flag1.
        /// </param>
        /// <param name="flag2">
        /// If true, the term has flag2.
        /// </param>
        /// <param name="flag3">
        /// If true, the term has flag3.
        /// </param>
        /// <param name="flag4">
        /// If true, the term has flag4.
        /// </param>
        protected void LoadUI(Term_Tag termTag, SemanticItem rshp_Type, Language language, 
                          Nullable<GenderKind> gender, Nullable<bool> allowChangeGender, 
                          Nullable<NumberKind> number, Nullable<bool> allowChangeNumber,
                          Nullable<bool> synchronize, Nullable<long> appBaseCorpus,
                          Nullable<double> df, Nullable<double> tfxdf, 
                          Nullable<double> tf, string historyNote, string sources,
                          string classificationCode, string scopeNote, Nullable<bool> flag1, 
                          Nullable<bool> flag2, Nullable<bool> flag3, Nullable<bool> flag4)
        {
            // Value can contain.
            if (termTag != null)
            {
                // Each value below is applied only when given. A null or missing value leaves
                // whatever the control already shows, except the relationship type, which is
                // always set.
                TermTag = termTag;
            }

            // Value can be null or not.
            RelationshipType = rshp_Type;

            // Value can contain.
            if (language != null)
            {
                Language = language;
            }

            // Value can contain.
            if (gender.HasValue)
            {
                Gender = gender.Value;
            }

            // Value can contain.
            if (allowChangeGender.HasValue)
            {
                AllowChangeGender = allowChangeGender.Value;
            }

            // Value can contain.
            if (number.HasValue)
            {
                Number = number.Value;
            }

            // Value can contain.
            if (allowChangeNumber.HasValue)
            {
                AllowChangeNumber = allowChangeNumber.Value;
            }

            // Value can contain.
            if (synchronize.HasValue)
            {
                Synchronize = synchronize.Value;
            }

            // Value can contain.
            if (appBaseCorpus.HasValue)
            {
                App_BaseCorpus = appBaseCorpus.Value;
            }

            // Value can contain.
            if (df.HasValue)
            {
                DF = df.Value;
            }

            // Value can contain.
            if (tfxdf.HasValue)
            {
                TFxDF = tfxdf.Value;
            }

            // Value can contain.
            if (tf.HasValue)
            {
                TF = tf.Value;
            }

            // Value can contain.
            if (!string.IsNullOrWhiteSpace(historyNote))
            {
                // Null or whitespace-only notes leave the text box unchanged instead of clearing
                // it.
                HistoryNote = historyNote;
            }

            // Value can contain.
            if (!string.IsNullOrWhiteSpace(sources))
            {
                Sources = sources;
            }

            // Value can contain.
            if (!string.IsNullOrWhiteSpace(classificationCode))
            {
                ClassificationCode = classificationCode;
            }

            // Value can contain.
            if (!string.IsNullOrWhiteSpace(scopeNote))
            {
                ScopeNote = scopeNote;
            }

            // Value can contain.
            if (flag1.HasValue)
            {
                Flag1 = flag1.Value;
            }

            // Value can contain.
            if (flag2.HasValue)
            {
                Flag2 = flag2.Value;
            }

            // Value can contain.
            if (flag3.HasValue)
            {
                Flag3 = flag3.Value;
            }

            // Value can contain.
            if (flag4.HasValue)
            {
                // The flag4 parameter maps to the Revised box.
                Revised = flag4.Value;
            }
        }

        /// <summary>
        /// Opens the modal control that allows selecting a term or a relationship type.
        /// </summary>
        /// <param name="select">
        /// If true, then the control has to assume the add semantic action, if false discards any previously added semantics.
        /// </param>
        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    TermTagSelectionWindow selectionForm = new TermTagSelectionWindow();

                    bool termIsSCM = false;
                    // The tag picker is opened in SCM mode when either the edited term or this
                    // panel is marked as SCM.
                    if ((editingTerm != null && editingTerm.BelongsToSCM) || myTermsIsInSCM)
                    {
                        termIsSCM = true;
                    }

                    selectionForm.Init(dataStore, false, false, false, false, false, false, true, false, null, termIsSCM);
                    if (selectionForm.ShowDialog() == true)
                    {
                        // A cancelled dialog leaves the current tag unchanged. Only the cancel
                        // button clears it.
                        TermTag = selectionForm.Term_Tag;
                    }
                    selectionForm = null;
                }
                else
                {
                    TermTag = null;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                // The cursor is reset before the message box so it does not stay busy while the
                // warning is shown.
                Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.CANNOT_SELECT_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the modal control that allows selecting a term or a relationship type.
        /// </summary>
        /// <param name="select">
        /// If true, then the control has to assume the add semantic action, if false discards any previously added semantics.
        /// </param>
        private void SelectRelationshipType(bool select)
        {
            try
            {
                if (select)
                {
                    SelectSemanticWindow selectionForm = new SelectSemanticWindow();
                    // The "new" option in the picker is shown only when hideNewTermOption is
                    // false.
                    selectionForm.Init(dataStore, true, false, false, true, !hideNewTermOption, false, false, true, false, null, true);
                    if (selectionForm.ShowDialog() == true)
                    {
                        // A cancelled dialog leaves the current relationship type unchanged.
                        RelationshipType = selectionForm.Semantic;
                    }
                    selectionForm = null;
                }
                else
                {
                    RelationshipType = null;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.CANNOT_SELECT_RELATIONSHIP_TYPE,
                                 WindowExtension.GetCurrentExeTitle(),
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Validations

        /// <summary>
        /// Validates the term tag.
        /// </summary>
        /// <returns>
        /// True if the term tag is valid; false otherwise.
        /// </returns>
        public bool ValidateTermTag()
        {
            string errorMessage = null;
            // Text made only of spaces counts as empty, so a tag is required for the field to be
            // valid.
            bool valid = (termTagTextBox.Text.Length > 0) && (termTagTextBox.Text.Trim().Length != 0) &&
                         (termTagTextBox.Text.Trim() != string.Empty);

            if (!valid)
            {
                // The error is shown only when a localized message was registered for the control.
                // Otherwise the control is marked invalid without an icon.
                if (localizedErrorMessages.TryGetValue(termTagTextBox, out errorMessage))
                {
                    errorProvider1.SetError(termTagTextBox, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(termTagTextBox, string.Empty);
            }

            return valid;
        }

        /// <summary>
        /// Validates the language.
        /// </summary>
        /// <returns>
        /// True if the language is valid; false otherwise.
        /// </returns>
        public bool ValidateLanguage()
        {
            string errorMessage = null;
            // The language is invalid when nothing is selected, or when the selected value's text
            // is "0" or empty.
            bool valid = (languageComboBox.SelectedValue != null && languageComboBox.SelectedValue.ToString() != "0" &&
                          languageComboBox.SelectedValue.ToString() != string.Empty);

            if (!valid)
            {
                if (localizedErrorMessages.TryGetValue(languageComboBox, out errorMessage))
                {
                    errorProvider1.SetError(languageComboBox, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(languageComboBox, string.Empty);
            }

            return valid;
        }

        /// <summary>
        /// Validates the gender.
        /// </summary>
        /// <returns>
        /// True if the gender is valid; false otherwise.
        /// </returns>
        public bool ValidateGender()
        {
            string errorMessage = null;
            bool valid = !IsGenderNotValid();

            if (!valid)
            {
                if (localizedErrorMessages.TryGetValue(genderComboBox, out errorMessage))
                {
                    errorProvider1.SetError(genderComboBox, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(genderComboBox, string.Empty);
            }

            return valid;
        }

        /// <summary>
        /// Is gender combo not valid?
        /// </summary>
        /// <returns>
        /// True if it is not valid, false otherwise.
        /// </returns>
        protected bool IsGenderNotValid()
        {
            // A missing or blank selected value, or the value "-1", counts as no valid gender.
            return genderComboBox.SelectedValue == null || 
                   string.IsNullOrWhiteSpace(genderComboBox.SelectedValue.ToString()) ||
                   genderComboBox.SelectedValue.ToString() == "-1";
        }
        
        /// <summary>
        /// Validates the number.
        /// </summary>
        /// <returns>
        /// True if the number is valid, false otherwise.
        /// </returns>
        public bool ValidateNumber()
        {
            string errorMessage = null;
            bool valid = !IsNumberNotValid();

            if (!valid)
            {
                if (localizedErrorMessages.TryGetValue(numberComboBox, out errorMessage))
                {
                    errorProvider1.SetError(numberComboBox, errorMessage);
                }
            }
            else
            {
                errorProvider1.SetError(numberComboBox, string.Empty);
            }

            return valid;
        }

        /// <summary>
        /// Is number combo not valid?
        /// </summary>
        /// <returns>
        /// True if it is not valid, false otherwise.
        /// </returns>
        protected bool IsNumberNotValid()
        {
            // A missing or blank selected value, or the value "-1", counts as no valid number.
            return numberComboBox.SelectedValue == null || 
                   string.IsNullOrWhiteSpace(numberComboBox.SelectedValue.ToString()) ||
                   numberComboBox.SelectedValue.ToString() == "-1";
        }

        #endregion Validation

        #region Check Modifications

        /// <summary>
        /// Check if the term edited reflects changes to it.
        /// </summary>
        protected void CheckModificationsInTermFromThesaurus()
        {
            #region Variables

            bool clusterChanged = false;
            bool rshpChanged = false;
            bool kindChanged = false;
            bool languageChanged = false;
            bool genderChanged = false;
            bool allowChangeGenderChanged = false;
            bool numberChanged = false;
            bool allowChangeNumberChanged = false;
            bool synchronizeChanged = false;
            bool appBaseCorpusChanged = false;
            bool dfChanged = false;
            bool tfxdfChanged = false;
            bool tfChanged = false;
            bool flag1Changed = false;
            bool flag2Changed = false;
            bool flag3Changed = false;
            bool flag4Changed = false;
            bool classificationChanged = false;
            bool scopeNoteChanged = false;
            bool historyNoteChanged = false;
            bool sourcesChanged = false;

            #endregion Private Variables

            if (editingTerm != null)
            {
                // Cluster changed
                clusterChanged = editingTerm.HasChangesInClusters(Clusters);

                // Kind changed
                if (TermTag == null)
                {
                    // Loading first time.
                    TermTag = editingTerm.Kind;
                }
                // This reads editingTerm.Kind.InternalCode, so it assumes the term always has a
                // kind, because TermTag was just filled from it when empty.
                kindChanged = editingTerm.Kind.InternalCode != TermTag.InternalCode;

                // Rshp changed
                if (RelationshipType == null)
                {
                    // Loading first time.
                    RelationshipType = editingTerm.RSHP_Type;
                }
                // Because && binds tighter than ||, this counts as a change only when the panel
                // holds a relationship type and either it differs from the term's type or the term
                // has none.
                rshpChanged = RelationshipType != null && editingTerm.RSHP_Type != null &&
                              editingTerm.RSHP_Type.InternalCode != RelationshipType.InternalCode ||
                              RelationshipType != null && editingTerm.RSHP_Type == null;

                // Language changed
                if (Language == null)
                {
                    // Loading first time.
                    Language = editingTerm.Language;
                }
                // The language comparison is skipped while the combo box has no Language selected,
                // even after trying to fill it from the term.
                languageChanged = Language != null && editingTerm.Language.InternalCode != Language.InternalCode;

                // Gender changed
                genderChanged = editingTerm.Gender != Gender;
                allowChangeGenderChanged = editingTerm.AllowChangeGender != AllowChangeGender;

                // Number changed
                numberChanged = editingTerm.Number != Number;
                allowChangeNumberChanged = editingTerm.AllowChangeNumber != AllowChangeNumber;

                // Synchronize changed
                synchronizeChanged = editingTerm.Synchronize != Synchronize;

                // App_BaseCorpus changed
                appBaseCorpusChanged = editingTerm.App_BaseCorpus != App_BaseCorpus;

                // DF changed
                dfChanged = editingTerm.DF != DF * 1000000;

                // TFxDF changed
                tfxdfChanged = editingTerm.TFxDF != TFxDF;

                // TF changed
                tfChanged = editingTerm.TF != TF;

                // Flag1 changed
                flag1Changed = editingTerm.Flag1 != Flag1;
                flag2Changed = editingTerm.Flag2 != Flag2;
                flag3Changed = editingTerm.Flag3 != Flag3;
                flag4Changed = editingTerm.Revised != Revised;

                // Classification code changed
                classificationChanged = string.Compare(editingTerm.ClassificationCode, ClassificationCode) != 0;

                // Scope note changed
                scopeNoteChanged = string.Compare(editingTerm.ScopeNote, ScopeNote) != 0;

                // History note changed
                historyNoteChanged = string.Compare(editingTerm.HistoryNote, HistoryNote) != 0;

                // Sources changed
                sourcesChanged = string.Compare(editingTerm.Sources, Sources) != 0;

                // Nothing is written back, and UpdateFormAfterEdit is not raised, unless at least
                // one field differs from the term.
                if (clusterChanged || rshpChanged || kindChanged || languageChanged || genderChanged || allowChangeGenderChanged ||
                    numberChanged || allowChangeNumberChanged || synchronizeChanged || appBaseCorpusChanged ||
                    dfChanged || tfxdfChanged || tfChanged || flag1Changed || flag2Changed || flag3Changed || flag4Changed ||
                    classificationChanged || scopeNoteChanged || historyNoteChanged || sourcesChanged)
                {
                    // Call save
                    if (clusterChanged)
                    {
                        // Every cluster currently in the grid is passed to the term, not only the
                        // ones that were added.
                        foreach (SemanticItem semanticItem in Clusters)
                        {
                            editingTerm.Add_Cluster_To_List(semanticItem);
                        }
                    }

                    if (rshpChanged)
                    {
                        editingTerm.RSHP_Type = RelationshipType;
                    }

                    if (kindChanged)
                    {
                        editingTerm.Kind = TermTag;
                    }

                    if (languageChanged)
                    {
                        editingTerm.Language = Language;
                    }

                    if (genderChanged)
                    {
                        editingTerm.Gender = Gender;
                    }

                    if (allowChangeGenderChanged)
                    {
                        editingTerm.AllowChangeGender = AllowChangeGender;
                    }

                    if (numberChanged)
                    {
                        editingTerm.Number = Number;
                    }

                    if (allowChangeNumberChanged)
                    {
                        editingTerm.AllowChangeNumber = AllowChangeNumber;
                    }

                    if (synchronizeChanged)
                    {
                        editingTerm.Synchronize = Synchronize;
                    }

                    if (appBaseCorpusChanged)
                    {
                        editingTerm.App_BaseCorpus = App_BaseCorpus;
                    }

                    if(dfChanged)
                    {
                        // The panel shows DF as a fraction with six decimal places, while the term
                        // stores it as a whole number scaled by one million. For example, a panel
                        // value of 0.000125 is stored as 125. The cast to long drops any digits
                        // past the sixth decimal place.
                        editingTerm.DF = (long)(DF * 1000000);
                    }

                    if (tfxdfChanged)
                    {
                        editingTerm.TFxDF = TFxDF;
                    }

                    if (tfChanged)
                    {
                        editingTerm.TF = TF;
                    }

                    if (flag1Changed)
                    {
                        editingTerm.Flag1 = Flag1;
                    }

                    if (flag2Changed)
                    {
                        editingTerm.Flag2 = Flag2;
                    }

                    if (flag3Changed)
                    {
                        editingTerm.Flag3 = Flag3;
                    }

                    if (flag4Changed)
                    {
                        editingTerm.Revised = Revised;
                    }

                    if (classificationChanged)
                    {
                        editingTerm.ClassificationCode = ClassificationCode;
                    }

                    if (scopeNoteChanged)
                    {
                        editingTerm.ScopeNote = ScopeNote;
                    }

                    if (historyNoteChanged)
                    {
                        editingTerm.HistoryNote = HistoryNote;
                    }

                    if (sourcesChanged)
                    {
                        editingTerm.Sources = Sources;
                    }

                    // Notify form
                    if (UpdateFormAfterEdit != null)
                    {
                        // The form is notified only after all changed values have been copied to
                        // the term, so a handler that reads the term sees the new state.
                        UpdateFormAfterEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Load the relationships of the current edit term.
        /// </summary>
        private void LoadRelationshipsofTerm()
        {
            LoadRsphs();
        }

        #endregion

        /// <summary>
        /// Load RSHPs in datagrid.
        /// </summary>
        private void LoadRsphs()
        {
            try
            {
                // For the sorting.
                relationshipsDataGridView.RowCount = 0;

                // Clear selections and data for editingTerm == null
                if (editingTerm != null)
                {
                    // Check if is from SCM.
                    if (!dataStore.Engine.SCM_TermBelongsToSCM(editingTerm))
                    {
                        // Tab Relations Inheritance and SC Assignment is available only in SCM.
                        tabControl1.TabPages.Remove(tabPage2);
                    }
                    else
                    {
                        // Load RSHPs
                        RshpDataSet.RSHPDataTable RSHPList = dataStore.Rshps.GetRSHPsForRelationshipsView(editingTerm,
                                                                                                 dataStore.Vocabulary.ThesaurusRepository.Artifact,
                                                                                                 null);

                        if (RSHPList != null)
                        {
                            // The sort is only defaulted the first time: ascending on the
                            // relationship type column. After that, the expression chosen through
                            // the header clicks is kept across reloads.
                            if (string.IsNullOrWhiteSpace(rshpsSortExpresion))
                            {
                                rshpsSortExpresion = relationshipTypeColumn.DataPropertyName + " ASC";
                                rshpsCurrentColumn = relationshipTypeColumn;
                                rshpsCurrentSort = SortOrder.Ascending;
                                rshpsCurrentColumn.HeaderCell.SortGlyphDirection = rshpsCurrentSort;
                            }

                            // The view's row count drives the virtual grid's RowCount, and
                            // CellValueNeeded indexes into this same view. The two must be
                            // replaced together.
                            rshpsDataView = new DataView(RSHPList, string.Empty, rshpsSortExpresion, DataViewRowState.CurrentRows);

                            relationshipsDataGridView.RowCount = rshpsDataView.Count;
                            relationshipsCounterNumberLabel.Text = relationshipsDataGridView.RowCount.ToString();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
        }

        /// <summary>
        /// For the sorting of the table.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs"/> instance containing the event data.</param>
        private void relationshipsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The shared extension re-sorts rshpsDataView and updates the sort column, order and
            // expression through the ref arguments. The next LoadRsphs reuses those values.
            relationshipsDataGridView.ColumnHeaderMouseClicked(e.ColumnIndex, ref rshpsDataView, 
                "RSHP", ref rshpsCurrentColumn, ref rshpsCurrentSort, this, ref rshpsSortExpresion, ref selectedRshp);
        }

        /// <summary>
        /// Gets the result value.
        /// </summary>
        /// <param name="tableRow">The table row.</param>
        /// <param name="column">The column.</param>
        string GetResultValue(int tableRow, DataColumn column)
        {
            string result = string.Empty;

            try
            {
                // This returns an empty string when there is no view, no column, or the row is
                // past the end of the view, so the grid shows a blank cell.
                if (rshpsDataView != null && column != null && rshpsDataView.Count > tableRow)
                {
                    // Get Info for Query Form
                    RshpDataSet.RSHPDataTable dataTable = (RshpDataSet.RSHPDataTable)rshpsDataView.Table;
                    RshpDataSet.RSHPRow row = (RshpDataSet.RSHPRow)rshpsDataView[tableRow].Row;

                    // Only the type name and member columns have values. Null database fields and
                    // any other column are shown as empty text.
                    if (column == dataTable.TypeNameColumn)
                    {
                        if (row.IsTypeNameNull())
                        {
                            result = String.Empty;
                        }
                        else
                        {
                            result = row.TypeName;
                        }
                    }
                    else if (column == dataTable.MemberColumn)
                    {
                        if (row.IsMemberNull())
                        {
                            result = String.Empty;
                        }
                        else
                        {
                            result = row.Member;
                        }
                    }
                    else
                    {
                        result = String.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }

            return result;
        }

        /// <summary>
        /// Relationshipses the data grid view_ cell mouse down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs"/> instance containing the event data.</param>
        private void relationshipsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // When the grid is right-clicked, the selection is adjusted before the context menu
            // opens, so the copy and select actions work on the intended rows.
            DataGridViewExtensions.CheckRightClickWithSelection(relationshipsDataGridView, e.Button, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// For virtual mode.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellValueEventArgs"/> instance containing the event data.</param>
        private void relationshipsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // This guards against header or out-of-range rows, unbound columns, and columns
                // the table lacks. The virtual grid can ask for cells before or after the view
                // changes size.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 &&
                    e.RowIndex < rshpsDataView.Count &&
                    !string.IsNullOrEmpty(relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName) &&
                    rshpsDataView.Table.Columns[relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = GetResultValue(e.RowIndex,
                                             rshpsDataView.Table.Columns[relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Selects all the elements of the data grid view.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            relationshipsDataGridView.SelectAll();
        }

        /// <summary>
        /// Unselects all the elements of the data grid view.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void unselectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only the selection is cleared; the rows stay in the grid.
            relationshipsDataGridView.ClearSelection();
        }

        /// <summary>
        /// Copies the row data to clipboard tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (relationshipsDataGridView.SelectedRows != null && relationshipsDataGridView.SelectedRows.Count > 0)
                {
                    // GetClipboardContent copies the selected rows in the grid's own clipboard
                    // format.
                    Clipboard.SetDataObject(relationshipsDataGridView.GetClipboardContent());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException externalException)
            {
                // Setting the clipboard throws ExternalException when another process holds it
                // open. The copy is then logged and skipped.
                LogV15.GetInstance().WriteException(externalException);
            }
        }
    }

}
