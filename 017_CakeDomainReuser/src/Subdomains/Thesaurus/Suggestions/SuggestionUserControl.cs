/*
 * Lets a user create or edit a thesaurus suggestion in one form, showing only the rows that its
 * kind (term, relationship, pattern, special sentence, lessons learned) uses. Init must run first:
 * it fills the pick lists from the engine's terms and relationship types and the given
 * special-sentence types, decides which rows show, and loads either the edited suggestion or
 * new-suggestion defaults. The typed properties read and write the controls directly, so the
 * controls themselves are the only store of the values. ValidateFields then checks the fields that
 * the kind requires and marks each missing one through the error provider.
 */
namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Cake.DomainReuser.BLL;
    using Cake.DomainReuser.Properties;
    using Cake.Engine;
    using Cake.Engine.Enums;
    using Cake.SpecialSentenceManager.UI;
    using KnowledgeManager.PL.Base;

    /// <summary>
    /// The fields of a suggestion as the suggestion dialog edits them: the term and what is asked for it (include,
    /// rename to a new name, delete), the relationship type, role and related term, the pattern, the special-sentence
    /// type, the description and author, and the reviewer's status and answer. The rows shown are those of the
    /// suggestion's kind; status and answer are the reviewer's, so a new suggestion stays Suggested.
    /// </summary>
    public partial class SuggestionUserControl : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Null while a new suggestion is being entered; Init also uses it to decide whether status
        /// and answer can be edited.
        /// </summary>
        private Cake.Engine.Suggestion editingSuggestion;
        /// <summary>
        /// Fixed by Init; it picks both the visible rows and the validation rules.
        /// </summary>
        private SuggestionType suggestionType;
        /// <summary>
        /// Set only through Author, so a new suggestion keeps it null even though SetAuthorName
        /// fills in the author's name.
        /// </summary>
        private User author;

        public SuggestionUserControl()
        {
            InitializeComponent();
            // The combos hold boxed enum values, so the Action and Status getters unbox them with
            // `as` and return null when nothing is selected.
            actionComboBox.Items.AddRange(new object[] { SuggestionAction.Include, SuggestionAction.Rename, SuggestionAction.Delete });
            statusComboBox.Items.AddRange(new object[] { SuggestionStatus.Suggested, SuggestionStatus.Approved, SuggestionStatus.Rejected });
            // Both term lists show each term's NormalizedNameFormat, and the relationship list
            // shows NameFormat; these must stay real property names or the lists show the type
            // name instead.
            term1ComboBox.DisplayMember = term2ComboBox.DisplayMember = "NormalizedNameFormat";
            relationshipTypeComboBox.DisplayMember = "NameFormat";
            specialSentenceTypeComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// The suggestion being edited; null for a new one.
        /// </summary>
        public Cake.Engine.Suggestion EditingSuggestion
        {
            get { return editingSuggestion; }
        }

        /// <summary>
        /// Stored by Init and never read in this class.
        /// </summary>
        public bool IsFromAuthoring { get; set; }

        public Term Term1
        {
            get { return term1ComboBox.SelectedItem as Term; }
            // SelectItem adds a term that is not already listed, so an edited suggestion's term
            // still shows even if it is missing from the engine's list.
            set { SelectItem(term1ComboBox, value); }
        }

        public Term Term2
        {
            get { return term2ComboBox.SelectedItem as Term; }
            set { SelectItem(term2ComboBox, value); }
        }

        public SemanticItem RelationshipType
        {
            get { return relationshipTypeComboBox.SelectedItem as SemanticItem; }
            set { SelectItem(relationshipTypeComboBox, value); }
        }

        /// <summary>
        /// The relationship's role; for a rename, the new name of the term.
        /// </summary>
        public string SelectedRole
        {
            // A single property serves two text boxes, chosen by the current Action, so Action has
            // to be set before this property is written or read.
            get { return Action == SuggestionAction.Rename ? termReplacementTextBox.Text : roleTextBox.Text; }
            set
            {
                if (Action == SuggestionAction.Rename)
                    termReplacementTextBox.Text = value;
                else
                    roleTextBox.Text = value;
            }
        }

        public string Pattern
        {
            get { return patternTextBox.Text; }
            set { patternTextBox.Text = value; }
        }

        public string Description
        {
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value; }
        }

        public string Answer
        {
            get { return answerTextBox.Text; }
            set { answerTextBox.Text = value; }
        }

        /// <summary>
        /// Only kept, never shown; Init sets it to the suggestion's date, or to DateTime.Now for a
        /// new suggestion.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        public User Author
        {
            get { return author; }
            set
            {
                author = value;
                // A null user clears the text box instead of throwing.
                authorTextBox.Text = value == null ? string.Empty : value.Name;
            }
        }

        /// <summary>
        /// The special-sentence type chosen; 0 when none is.
        /// </summary>
        public int SpecialSentenceTypeId
        {
            get
            {
                SpecialSentencesGUIDataSet.SpecialSentenceTypeRow row = specialSentenceTypeComboBox.SelectedItem as SpecialSentencesGUIDataSet.SpecialSentenceTypeRow;
                // With nothing selected the `as` cast yields null and the result is 0, which
                // ValidateFields treats as no type for a special sentence.
                return row == null ? 0 : row.Id;
            }
        }

        public SuggestionAction? Action
        {
            get { return actionComboBox.SelectedItem as SuggestionAction?; }
            set { actionComboBox.SelectedItem = value; }
        }

        public SuggestionStatus? Status
        {
            get { return statusComboBox.SelectedItem as SuggestionStatus?; }
            set { statusComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// Changes only the shown text; the Author property keeps its value.
        /// </summary>
        public void SetAuthorName(string authorName)
        {
            authorTextBox.Text = authorName;
        }

        /// <summary>
        /// Lists the engine's terms, relationship types and the special-sentence types, shows the rows of the kind
        /// and loads the suggestion (a new one: include, suggested, by the active user, now). The answer gets the focus
        /// when asked.
        /// </summary>
        public bool Init(DataStore dataStore, SuggestionType suggestionType, Cake.Engine.Suggestion editingSuggestion, bool focusOnAnswer, bool isFromAuthoring, SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentencesTypes, bool editingInReadOnlyMode)
        {
            // If the base Init fails, nothing is loaded and false is passed back to the caller.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.suggestionType = suggestionType;
                this.editingSuggestion = editingSuggestion;
                IsFromAuthoring = isFromAuthoring;
                // One array sorted by current culture and ignoring case, so "apple", "Banana",
                // "cherry" keep that order; both term lists share it.
                object[] terms = engine.Terms.Values.OrderBy(term => term.NormalizedNameFormat, StringComparer.CurrentCultureIgnoreCase).ToArray<object>();
                term1ComboBox.Items.AddRange(terms);
                term2ComboBox.Items.AddRange(terms);
                relationshipTypeComboBox.Items.AddRange(engine.Semantics.Values.OrderBy(semantic => semantic.NameFormat, StringComparer.CurrentCultureIgnoreCase).ToArray<object>());
                // A null table leaves the special-sentence list empty, so a special sentence
                // cannot pass validation.
                if (specialSentencesTypes != null)
                    specialSentenceTypeComboBox.Items.AddRange(specialSentencesTypes.Rows.Cast<object>().ToArray());
                ShowRowsOfKind();

                if (editingSuggestion != null)
                {
                    // Action is set first because the SelectedRole setter below uses it to pick
                    // between the role box and the new-name box.
                    Action = editingSuggestion.SuggestedAction;
                    Term1 = editingSuggestion.Term1;
                    Term2 = editingSuggestion.Term2;
                    RelationshipType = editingSuggestion.RelationshipType;
                    SelectedRole = editingSuggestion.RelationshipRole;
                    Pattern = editingSuggestion.PatternSuggestion;
                    Description = editingSuggestion.Description;
                    Author = editingSuggestion.Author;
                    CreationDate = editingSuggestion.CreationDate;
                    Status = editingSuggestion.Status;
                    Answer = editingSuggestion.Answer;
                    // WorkProductID is looked up as the special-sentence type id; when there is no
                    // table, or no matching row, the selection is cleared.
                    specialSentenceTypeComboBox.SelectedItem = specialSentencesTypes?.FindByTypeId(editingSuggestion.WorkProductID);
                }
                else
                {
                    Action = SuggestionAction.Include;
                    Status = SuggestionStatus.Suggested;
                    CreationDate = DateTime.Now;
                    // Only the shown name is set here, so Author stays null; with no active user
                    // the box is left empty.
                    SetAuthorName(dataStore.Engine.ActiveUser == null ? string.Empty : dataStore.Engine.ActiveUser.Name);
                }
                // A new suggestion cannot change its status or give an answer, so it keeps
                // Suggested until someone edits it.
                statusComboBox.Enabled = answerTextBox.Enabled = editingSuggestion != null;
                if (focusOnAnswer)
                    ActiveControl = answerTextBox;
            }
            return result;
        }

        /// <summary>
        /// What the kind needs: a term suggestion its term (and for a rename a new name other than the term's), a
        /// relationship both terms and the type, a pattern its text, a special sentence the term and the type, a
        /// lesson learned its description; an approved or rejected suggestion an answer. The missing fields show
        /// their error.
        /// </summary>
        public bool ValidateFields()
        {
            // Old errors are cleared first, so fields fixed since the last check stop showing
            // their error.
            ClearErrorMessagesForControlCollection(Controls);
            // `&=` on bools evaluates every Check even after one fails, so every missing field
            // gets its error at once instead of only the first.
            bool valid = true;
            switch (suggestionType)
            {
                case SuggestionType.Term:
                    valid &= Check(term1ComboBox, Term1 != null, Resources.TERM_SUGGESTION_NOT_COMPLETE);
                    if (Action == SuggestionAction.Rename)
                        valid &= Check(termReplacementTextBox, !string.IsNullOrWhiteSpace(termReplacementTextBox.Text) && (Term1 == null || termReplacementTextBox.Text.Trim() != Term1.NormalizedName), Resources.TERM_SUGGESTION_NOT_COMPLETE);
                    break;
                case SuggestionType.Relationship:
                    valid &= Check(term1ComboBox, Term1 != null, Resources.RELATIONSHIP_SUGGESTION_NOT_COMPLETE);
                    valid &= Check(relationshipTypeComboBox, RelationshipType != null, Resources.RELATIONSHIP_SUGGESTION_NOT_COMPLETE);
                    valid &= Check(term2ComboBox, Term2 != null, Resources.RELATIONSHIP_SUGGESTION_NOT_COMPLETE);
                    break;
                case SuggestionType.Pattern:
                    valid &= Check(patternTextBox, !string.IsNullOrWhiteSpace(Pattern), Resources.SUGGESTION_PATTERN_NEW);
                    break;
                case SuggestionType.SpecialSentence:
                    valid &= Check(term1ComboBox, Term1 != null, Resources.SPECIAL_SENTENCE_SUGGESTION_NOT_COMPLETE);
                    valid &= Check(specialSentenceTypeComboBox, SpecialSentenceTypeId != 0, Resources.SPECIAL_SENTENCE_SUGGESTION_NOT_COMPLETE);
                    break;
                case SuggestionType.LessonsLearned:
                    valid &= Check(descriptionTextBox, !string.IsNullOrWhiteSpace(Description), Resources.TERM_SUGGESTION_NOT_COMPLETE);
                    break;
            }
            // An answer is required only when the status is Approved or Rejected; Suggested or no
            // status passes with an empty answer.
            valid &= Check(answerTextBox, Status == SuggestionStatus.Suggested || Status == null || !string.IsNullOrWhiteSpace(Answer), Resources.SUGGESTION_NO_ANSWER);
            return valid;
        }

        /// <summary>
        /// Sets the error only on failure and returns the test's result, so the caller can fold it
        /// into the overall verdict.
        /// </summary>
        private bool Check(Control control, bool passed, string error)
        {
            if (!passed)
                errorProvider1.SetError(control, error);
            return passed;
        }

        /// <summary>
        /// The first-term row is shared by term, relationship and special-sentence suggestions; the
        /// new-name row also depends on Action, so it must be recomputed whenever the action
        /// changes.
        /// </summary>
        private void ShowRowsOfKind()
        {
            bool term = suggestionType == SuggestionType.Term;
            bool relationship = suggestionType == SuggestionType.Relationship;
            bool specialSentence = suggestionType == SuggestionType.SpecialSentence;
            ShowRow(term1Label, term1ComboBox, term || relationship || specialSentence);
            ShowRow(actionLabel, actionComboBox, term);
            ShowRow(termReplacementLabel, termReplacementTextBox, term && Action == SuggestionAction.Rename);
            ShowRow(relationshipTypeLabel, relationshipTypeComboBox, relationship);
            ShowRow(roleLabel, roleTextBox, relationship);
            ShowRow(term2Label, term2ComboBox, relationship);
            ShowRow(patternLabel, patternTextBox, suggestionType == SuggestionType.Pattern);
            ShowRow(specialSentenceTypeLabel, specialSentenceTypeComboBox, specialSentence);
        }

        private static void ShowRow(Control label, Control field, bool visible)
        {
            label.Visible = field.Visible = visible;
        }

        /// <summary>
        /// Keeps the new-name row in step with the chosen action.
        /// </summary>
        private void actionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRowsOfKind();
        }

        /// <summary>
        /// A null item just clears the selection; an item is added only when the list does not
        /// already contain it (by Equals), so repeated calls do not duplicate entries.
        /// </summary>
        private static void SelectItem(ComboBox comboBox, object item)
        {
            if (item != null && !comboBox.Items.Contains(item))
                comboBox.Items.Add(item);
            comboBox.SelectedItem = item;
        }
    }
}
