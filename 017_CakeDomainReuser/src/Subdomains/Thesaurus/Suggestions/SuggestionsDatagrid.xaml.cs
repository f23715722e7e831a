/*
 * Shows one kind of suggestion in a WPF data grid and drives its adding, editing, deleting,
 * duplicating and approve/reject workflows. Init fixes the suggestion type, makes that type's
 * columns visible and binds the control to itself. Each time the context menu opens it is rebuilt
 * for that type, and its handlers send the selected rows to a type-specific Execute method. That
 * method asks for an answer text, acts on each suggestion, collects per-suggestion errors, and
 * then writes status, answer and date. Failed suggestions go back to Suggested and are listed in
 * an error window. Most flows end by raising RefreshPendingSuggestions; the host also supplies
 * approval logic and detail views for manual-assessment and metric suggestions through events.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using Extensions = KnowledgeManager.PL.Extensions.Extensions;
using KnowledgeManager.PL.Terminology.TermEdition;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using KnowledgeManager.PL.Thesaurus.RelationshipEdition;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection;
using System.Collections.Specialized;
using System.Windows;
using KnowledgeManager.PL.DeleteErrorsWPF;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    /// <summary>
    /// Interaction logic for SuggestionsDatagrid.xaml
    /// </summary>
    public partial class SuggestionsDatagrid : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Must match the name of the public SuggestionType property. Init raises PropertyChanged
        /// with this string, so XAML bindings on that property read it again once the type has been
        /// set.
        /// </summary>
        private const string SuggestionTypeName = "SuggestionType";
        /// <summary>
        /// Set by Init and read by nearly every operation here. The members that use it assume Init
        /// was called with a non-null store; Init only reports a null store through its return
        /// value.
        /// </summary>
        private DataStore MyDataStore;
        /// <summary>
        /// Written only by Init. It decides which columns are shown, which context menu is built,
        /// which label format is used and which Execute flow a double-click runs.
        /// </summary>
        private SuggestionType MySuggestionType;
        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace or invoke it
        /// directly. Refresh_Click raises it with empty args when it is assigned.
        /// </summary>
        public EventHandler OnRefreshMenuItemClicked;
        /// <summary>
        /// Also a plain delegate field. It is raised after a new suggestion is inserted and after a
        /// successful duplicate, before the grid selects the new row.
        /// </summary>
        public EventHandler MustRefreshView;     
        #endregion
        #region Properties
        public SuggestionType SuggestionType { get { return MySuggestionType; } }
        /// <summary>
        /// Number-label format returned by GetTextFormatForLabel and handed to the grid when a new
        /// row is added. For manual-assessment and metric grids it is empty.
        /// </summary>
        public string MySuggestionNumberLabel;
        /// <summary>
        /// When true the grid acts as a checkbox picker. Init shows the checkbox column and a
        /// reduced menu, the per-type menus are never built, and double-click does nothing.
        /// </summary>
        public bool selector;
        /// <summary>
        /// Passed unchanged to the suggestion edit form and to UpdateSuggestion, so every edit made
        /// through this grid follows that mode.
        /// </summary>
        private bool editingInReadOnlyMode;
        /// <summary>
        /// Init disables the add-relationship item whatever the grid type. The relationship menu
        /// also reads this flag and does not switch its add, edit, remove and duplicate items to
        /// visible when it is set.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// Set to true only for manual-assessment and metric-configuration grids. For those grids a
        /// double-click opens the editor instead of approving the row.
        /// </summary>
        private bool doubleClickMeansViewDetails = false;
        #endregion
        #region Events
        /// <summary>
        /// Implementation of the intefaces INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void FireMySuggestionTypeNameChangedEvent()
        {
            FirePropertyChangedEvent(SuggestionTypeName);
        }

        /// <summary>
        /// Raises PropertyChanged only when something has subscribed. WPF bindings subscribe once
        /// Init sets DataContext, which is why Init raises the event after that assignment.
        /// </summary>
        private void FirePropertyChangedEvent(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Only builds the XAML tree. The control has no type, store or menus until Init is called.
        /// </summary>
        public SuggestionsDatagrid()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the specified control.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns></returns>
        public bool Init(SuggestionType suggestionType, bool editingInReadOnlyMode, DataStore dataStore, bool selector,
            bool animattedSplitterVisible = true, bool isReadOnly = false)
        {
            bool result = false;

            // Every setting is stored before the column and menu setup below runs, because the
            // handlers wired to those menus later read these fields.
            this.editingInReadOnlyMode = editingInReadOnlyMode;
            this.selector = selector;
            this._isReadOnly = isReadOnly;
            this.MySuggestionType = suggestionType;
            this.MyDataStore = dataStore;

            this.MySuggestionNumberLabel = GetTextFormatForLabel(suggestionType);

            // Reset on every call, so a second Init for a different type does not keep the
            // double-click behaviour of the manual-assessment grid.
            doubleClickMeansViewDetails = false;

            // Each branch only switches its own columns to visible and sets the frozen count; no
            // column is hidden here, so the XAML defaults decide what stays collapsed.
            // Manual-assessment and metric-configuration grids share one layout and are the only
            // ones that turn on view-details double-click.
            if (this.MySuggestionType == SuggestionType.LessonLearned)
            {
                this.ColumnsForLessonsLearned();
            }
            else if (this.MySuggestionType == SuggestionType.PatternSuggestion)
            {
                this.ColumnsForPatternSuggestions();
            }
            else if (this.MySuggestionType == SuggestionType.TermSuggestion)
            {
                this.ColumnsForTermSuggestions();
            }
            else if (this.MySuggestionType == SuggestionType.RelationshipSuggestion)
            {
                this.ColumnsForRelationshipSuggestions();
            }
            else if (this.MySuggestionType == SuggestionType.SpecialSentenceSuggestion)
            {
                this.ColumnsForSpecialSentenceSuggestions();
            }
            else if (this.MySuggestionType == SuggestionType.ManualAssesmentSuggestion
                || this.MySuggestionType == SuggestionType.MetricConfigurationChangeSuggestion)
            {
                this.ColumnsForManualAssesmentSuggestions();
                doubleClickMeansViewDetails = true;
            }
            
            // The selector menu is built only here. ContextMenuOpening skips all per-type
            // rebuilding in selector mode, so this reduced layout stays in place for the life of
            // the control.
            if (this.selector)
            {
                this.ContextMenuForSelector();
                CheckBox.Visibility = System.Windows.Visibility.Visible;
            }

            // Disabled whatever the grid type, although only the relationship menu ever shows this
            // item.
            if (isReadOnly)
            {
                AddNewRelationshipSuggestionMenuItem.IsEnabled = false;
            }

            // The result only tells whether a data store was given. The column, menu and binding
            // setup runs either way.
            result = MyDataStore != null;

            // Binding the control to itself lets the XAML read SuggestionType and the other public
            // members directly. The PropertyChanged that follows refreshes bindings that were
            // evaluated before the type was known.
            this.DataContext = this;
            this.FireMySuggestionTypeNameChangedEvent();

            return result;
        }
        #endregion
        #region Members
        /// <summary>
        /// Raised with this grid's type after edits, deletions, duplications, status changes and
        /// approve/reject runs, so the host can reload the pending suggestions of that type.
        /// </summary>
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);
        public event RefreshPendingSuggestionsEventHandler RefreshPendingSuggestions;

        private void OnRefreshPendingSuggestions()
        {
            if (this.RefreshPendingSuggestions != null)
            {
                this.RefreshPendingSuggestions(this, MySuggestionType);
            }
        }

        /// <summary>
        /// Every change in the engine's suggestion collection raises UpdateSuggestionsGrid with
        /// this control as sender. The handler is only attached once subscribesToEvents has been
        /// called.
        /// </summary>
        private void ObservableCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSuggestionsGrid(this);
        }

        /// <summary>
        /// Needs MyDataStore, so it must run after Init. Each call attaches one more handler, so
        /// calling it twice makes every collection change raise UpdateSuggestionsGrid twice.
        /// </summary>
        public void subscribesToEvents()
        {
            MyDataStore.Suggestions.Engine.Suggestions.ObservableCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(ObservableCollection_CollectionChanged);
        }


        /// <summary>
        /// Read from the grid on each access and not cached, so two reads in one method can differ
        /// if the selection changes between them.
        /// </summary>
        public Cake.Engine.Suggestion SelectedSuggestion
        {
            get
            {
                return SuggestionsDataGridWPF.GetSelectedCakeElementFromDataGrid<Cake.Engine.Suggestion>();
            }
        }

        /// <summary>
        /// Handlers pass the list they get here into an Execute method, which removes the failed
        /// suggestions from that list before it writes answers to the rest.
        /// </summary>
        public List<Cake.Engine.Suggestion> SelectedSuggestions
        {
            get
            {
                return SuggestionsDataGridWPF.GetSelectedCakeElementsFromDataGrid<Cake.Engine.Suggestion>();
            }
        }

        /// <summary>
        /// Maps a suggestion type to its resource format. Manual-assessment, metric-configuration
        /// and any other type fall through to an empty string.
        /// </summary>
        public static string GetTextFormatForLabel(SuggestionType suggestionType)
        {
            string result = string.Empty;

            if (suggestionType == SuggestionType.LessonLearned)
            {
                result = DatagridResources.LESSONS_LEARNED_NUMBERLABEL_FORMAT;
            }
            else if (suggestionType == SuggestionType.PatternSuggestion)
            {
                result = DatagridResources.PATTERN_SUGGESTIONS_NUMBERLABEL_FORMAT;
            }
            else if (suggestionType == SuggestionType.TermSuggestion)
            {
                result = DatagridResources.TERM_SUGGESTIONS_NUMBERLABEL_FORMAT;
            }
            else if (suggestionType == SuggestionType.RelationshipSuggestion)
            {
                result = DatagridResources.RELATIONSHIP_SUGGESTION_NUMBERLABELS_FORMAT;
            }
            else if (suggestionType == SuggestionType.SpecialSentenceSuggestion)
            {
                result = DatagridResources.SPECIAL_SENTENCE_SUGGESTION_NUMBERLABELS_FORMAT;
            }

            return result;
        }
        #region LessonLearned
        private void AddNewLessonLearnedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // A null suggestion tells EditSuggestion to create a new suggestion of the given type.
            // Every Add handler in this control uses the same pattern.
            EditSuggestion(null, SuggestionType.LessonLearned, false);
        }

        private void EditLessonLearnedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditSuggestion(SelectedSuggestion, SuggestionType.LessonLearned, false);
        }


        private void RemoveLessonLearnedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Remove works on every selected row, not just the focused one, and goes through the
            // confirming DeleteSuggestions.
            this.DeleteSuggestions();
        }

        private void DuplicateLessonLearned_Click(object sender, RoutedEventArgs e)
        {
            // Duplicate copies only the focused suggestion, after a Yes/No confirmation.
            DuplicateSuggestion();
        }
        #endregion
        #region Terms

        private void AddNewTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            EditSuggestion(null, SuggestionType.TermSuggestion, false);
        }

        private void EditTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
           this.EditSuggestion(SelectedSuggestion, SuggestionType.TermSuggestion, false);
        }

        private void RemoveTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSuggestions();
        }

        private void DuplicateTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DuplicateSuggestion();
        }

        private void ApproveTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = true;
            // Approval runs over every selected suggestion, not only the row under the mouse.
            ExecuteTermsSuggestions(approve, SelectedSuggestions);
        }

        private void RejectTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = false;
            ExecuteTermsSuggestions(approve, SelectedSuggestions);
        }

        private void ViewTermSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ViewTerm(SelectedSuggestion);
        }

        /// <summary>
        /// Applies one approved Include term suggestion. It checks for similar terms, then
        /// classifies the term and/or adds it to the domain as needed, asking the user before each
        /// step. Each problem is recorded in myErrorSuggestions, keyed by the suggestion.
        /// </summary>
        private void IncludedTermToDomain(Cake.Engine.Suggestion selectedSuggestion, ref Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions)
        {
            // A null argument falls back to the grid's current selection; if that is also null the
            // method does nothing.
            if (selectedSuggestion == null)
            {
                selectedSuggestion = SelectedSuggestion;
            }

            if (selectedSuggestion != null)
            {
                // A suggestion without Term1 cannot be applied and is recorded with the
                // not-complete text at the end of this method.
                if (selectedSuggestion.Term1 != null)
                {
                    Term myTerm = selectedSuggestion.Term1;

                    string msg = string.Empty;
                    // A false result with text in msg means similar terms were found. A false
                    // result with a blank msg is not treated as a conflict, and processing
                    // continues.
                    bool failed = !MyDataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(myTerm.NormalizedName, myTerm, ref msg, null);
                    if (failed && !string.IsNullOrWhiteSpace(msg))
                    {
                        string format = Cake.DomainReuser.Properties.Resources.SUGGESTIION_ADD_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                        // msg2 is msg without its first two characters. The confirmation format
                        // receives the term name plus tag description as {0}, msg as {1} and msg2
                        // as {2}. For example, a term "valve" with tag description "Noun" fills
                        // {0} with "valve | Noun".
                        string msg2 = msg.Substring(2);
                        string tagdescription = null;
                        if (myTerm != null)
                        {
                            tagdescription = myTerm.TermTagDescriptionFormat;
                        }
                        bool resultWay = System.Windows.MessageBox.Show(
                            string.Format(format, myTerm.NormalizedName + " | " + tagdescription, msg, msg2),
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question) == MessageBoxResult.Yes;

                        // Declining records an error for this suggestion and stops here, so the
                        // calling flow sets it back to Suggested and leaves it out of the approved
                        // set.
                        if (!resultWay)
                        {
                            myErrorSuggestions.Add(selectedSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_ADD_TERM_SIMILAR_TERM_FORMAT, myTerm.NormalizedName, tagdescription));
                            return;
                        }
                    }

                    // The domain and classification steps run only when the term is outside the
                    // domain or still has the unclassified noun kind. A term that is both in the
                    // domain and classified is reported as an error instead.
                    if (!myTerm.BelongsToDomain || myTerm.Kind == MyDataStore.Engine.Unclassified_NounType)
                    {
                        string question = string.Empty;
                        string success = string.Empty;

                        // The question shows the name followed by the kind's description in
                        // brackets. For example, "valve" with kind description "Unclassified"
                        // becomes "valve (Unclassified)".
                        string selectedSuggestionTermName = string.Format("{0} ({1})", myTerm.NormalizedName, myTerm.Kind.Description);

                        // The three branches cover the three combinations. A term that is both
                        // outside the domain and unclassified gets the classify-and-include
                        // question, one only outside the domain gets the include question, and one
                        // only unclassified gets the classify question.
                        if (!myTerm.BelongsToDomain && myTerm.Kind == MyDataStore.Engine.Unclassified_NounType)
                        {
                            question = string.Format(DatagridResources.CLASSIFY_AND_INCLUDE_TO_DOMAIN_QUESTION_FORMAT,
                                selectedSuggestionTermName);
                            success = DatagridResources.CLASSIFY_AND_INCLUDE_TO_DOMAIN_SUCCESS;
                        }
                        else if (!myTerm.BelongsToDomain)
                        {
                            question = string.Format(DatagridResources.INCLUDE_TO_DOMAIN_QUESTION_FORMAT,
                                selectedSuggestionTermName);
                            success = DatagridResources.INCLUDE_TO_DOMAIN_SUCCESS;
                        }
                        else if (myTerm.Kind == MyDataStore.Engine.Unclassified_NounType)
                        {
                            question = string.Format(DatagridResources.CLASSIFY_QUESTION_FORMAT,
                                selectedSuggestionTermName);
                            success = DatagridResources.CLASSIFY_SUCCESS;
                        }

                        // Answering No here, or cancelling the tag selection below, leaves the
                        // method without adding an error entry, so the caller counts the
                        // suggestion as processed.
                        if (System.Windows.Forms.MessageBox.Show(question,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Term_Tag tempTerm = null;
                            bool doClasify = false;
                            bool doInclude = false;

                            if (!myTerm.BelongsToDomain)
                            {
                                doInclude = true;
                            }

                            if (myTerm.Kind == MyDataStore.Engine.Unclassified_NounType)
                            {
                                doClasify = true;
                            }

                            bool cancel = false;
                            // Classification needs a tag picked in a modal window. A dialog that
                            // is not confirmed, or is confirmed without a tag, cancels both
                            // classification and inclusion.
                            if (doClasify)
                            {
                                TermTagSelectionWindow termTagSelectionForm = new TermTagSelectionWindow();
                                termTagSelectionForm.Init(MyDataStore, false, false, false, false, false, false, true);
                                bool? result = termTagSelectionForm.ShowDialog();
                                if (result == true)
                                {
                                    if (termTagSelectionForm.Term_Tag != null)
                                    {
                                        tempTerm = termTagSelectionForm.Term_Tag;
                                    }
                                    else
                                    {
                                        cancel = true;
                                    }
                                }
                                else
                                {
                                    cancel = true;
                                }
                            }

                            if (!cancel)
                            {
                                bool result = true;
                                string message = string.Empty;
                                // Classification runs first, and inclusion only runs if it
                                // succeeded. A failed UpdateTermTag records its message and skips
                                // inclusion, so this path never includes a term whose
                                // reclassification failed.
                                if (doClasify)
                                {
                                    result = MyDataStore.Vocabulary.UpdateTermTag(myTerm, tempTerm, ref message);
                                }

                                if (result)
                                {
                                    if (doInclude)
                                    {
                                        result = MyDataStore.Vocabulary.IncludeTermToDomain(myTerm);
                                        if (!result)
                                        {
                                            // An inclusion failure records a fixed resource text,
                                            // not a message from the vocabulary layer.
                                            myErrorSuggestions.Add(selectedSuggestion, DatagridResources.CANNOT_INCLUDE_TERM_TO_DOMAIN_FORMAT);
                                        }
                                    }
                                }
                                else
                                {
                                    myErrorSuggestions.Add(selectedSuggestion, message);
                                }

                                // Returns whether or not errors were recorded, so the error
                                // entries at the bottom are only reached for the
                                // already-classified or incomplete cases.
                                return;
                            }
                        }

                    }
                    else
                    {
                        myErrorSuggestions.Add(selectedSuggestion, DatagridResources.TERM_SUGGESTION_ALREADY_CLASSIFIED_AND_IN_DOMAIN_FORMAT);
                        return;
                    }
                }
                else
                {
                    myErrorSuggestions.Add(selectedSuggestion, Cake.DomainReuser.Properties.Resources.TERM_SUGGESTION_NOT_COMPLETE);
                }
            }
        }

        /// <summary>
        /// Runs approve or reject for term suggestions according to each one's SuggestedAction. The
        /// answer dialog comes first, and nothing changes unless it returns OK. The
        /// pending-suggestions refresh at the end is raised whatever the outcome.
        /// </summary>
        private void ExecuteTermsSuggestions(bool approve, List<Cake.Engine.Suggestion> mySuggestions)
        {
            SuggestionMessageForm form = new SuggestionMessageForm();
            // The modal answer form is told whether this is an approval and how many suggestions
            // it covers.
            form.Init(approve, mySuggestions.Count);
            bool viewOk = form.ShowDialog() == DialogResult.OK;


            string message = form.Message;
            // A blank answer falls back to the standard approved or rejected text. That text is
            // built here even when the dialog was cancelled, but it is only used after OK.
            if (string.IsNullOrWhiteSpace(message))
            {
                if (approve)
                {
                    message = Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_ON_DATE_BY_USER_FORMAT;
                }
                else
                {
                    message = Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_ON_DATE_BY_USER_FORMAT;
                }

                // The standard texts take the short date as {0} and the active user as {1}.
                message = string.Format(message, DateTime.Now.ToShortDateString(), MyDataStore.Engine.ActiveUser);
            }

            

            if (viewOk)
            {

                Dictionary<Cake.Engine.Suggestion, string> myNewAnswerSuggestions = new System.Collections.Generic.Dictionary<Cake.Engine.Suggestion, string>();
                Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();
                string myErrorMessage = string.Empty;

                // Saved before failed suggestions are removed from mySuggestions, so the summary
                // can report successes as the original count minus the errors.
                int suggestionsCount = mySuggestions.Count;

                //se aprueban las sugerencias 
                if (approve)
                {
                    //Se recorren las sugerencias
                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        try
                        {
                            switch (tempSuggestion.SuggestedAction)
                            {
                                case SuggestionAction.Include:
                                    //si la sugerencia es incluir entonces incluimos el termino al dominio de busaqueda
                                    IncludedTermToDomain(tempSuggestion, ref myErrorSuggestions);
                                    break;
                                case SuggestionAction.Rename:
                                    //guardamos el nombre del termino para el mensaje
                                    string oldName = tempSuggestion.Term1.NormalizedNameFormat;


                                    //si la sugerencia es renombrar entonces renombramos el termino a cotejar
                                    string termName = tempSuggestion.RelationshipRole;
                                    // For a rename suggestion the new name is read from
                                    // RelationshipRole and written straight into the term.
                                    tempSuggestion.Term1.NormalizedName = termName;

                                    //update the term
                                    tempSuggestion.Term1 = tempSuggestion.Term1;

                                    //agregamos la respuesta para la tabla de sugerencias
                                    if (!myNewAnswerSuggestions.ContainsKey(tempSuggestion))
                                    {
                                        // ContainsKey protects against a suggestion that appears
                                        // twice in the list, because Dictionary.Add throws on a
                                        // duplicate key. The answer text gets the old name, the
                                        // new name and the shared message.
                                        myNewAnswerSuggestions.Add(tempSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.TERM_RENAMED_BY,
                                            oldName,
                                            tempSuggestion.Term1.NormalizedNameFormat,
                                            message));
                                    }
                                    break;
                                case SuggestionAction.Delete:
                                    //guardamos el termino viejo para despues
                                    tempSuggestion.RelationshipRole = tempSuggestion.Term1.NormalizedNameFormat;
                                    Term oldTerm = tempSuggestion.Term1;
                                    tempSuggestion.Term1 = null;

                                    //hacemos el delete del termino
                                    bool delted = oldTerm.Delete();
                                    if (!delted)
                                    {
                                        // The engine's last error text becomes this suggestion's
                                        // error entry.
                                        myErrorSuggestions.Add(tempSuggestion, MyDataStore.Engine._ErrorText);
                                        
                                        //dejar la sugerencia como inicialmente
                                        tempSuggestion.RelationshipRole = null;
                                        tempSuggestion.Term1 = oldTerm;
                                    }
                                    else
                                    {
                                        //si todo esta bien entonces agregamos el mensaje de confimacion
                                        if (!myNewAnswerSuggestions.ContainsKey(tempSuggestion))
                                        {
                                            myNewAnswerSuggestions.Add(tempSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.TERM_DELETION_SUGGESTION_APPROVED_FORMAT,
                                            tempSuggestion.MyTermName, message));
                                        }
                                    }
                                    oldTerm = null;

                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception is logged and recorded against this suggestion only;
                            // the loop goes on with the next one.
                            LogV15.GetInstance().WriteException(ex);
                            myErrorSuggestions.Add(tempSuggestion, ex.Message);
                        }
                    }
                }
                else
                {

                    //se recorren las sugerencias rechazadas
                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        try
                        {
                            switch (tempSuggestion.SuggestedAction)
                            {
                                case SuggestionAction.Include:


                                    // Rejecting an Include removes the term that the suggestion
                                    // brought in. A suggestion without Term1 is skipped here,
                                    // records no error, and later gets the shared answer.
                                    Term oldTerm = tempSuggestion.Term1;
                                    if (oldTerm != null)
                                    {
                                        tempSuggestion.RelationshipRole = tempSuggestion.Term1.NormalizedNameFormat;
                                        tempSuggestion.Term1 = null;

                                        var result = oldTerm.Delete();
                                        if (!result)
                                        {
                                            myErrorSuggestions.Add(tempSuggestion, tempSuggestion.Engine._ErrorText);
                                        }
                                        else if (!myNewAnswerSuggestions.ContainsKey(tempSuggestion))
                                        {
                                            myNewAnswerSuggestions.Add(tempSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.NEW_TERM_SUGGESTION_REJECTED_FORMAT,
                                            tempSuggestion.MyTermName,
                                            message));
                                        }
                                    }

                                    break;
                                case SuggestionAction.Rename:
                                    // Rejecting a rename leaves the term as it is. The answer
                                    // reports the current name and the proposed name kept in
                                    // RelationshipRole.
                                    string termName = tempSuggestion.Term1.NormalizedNameFormat;
                                    string oldName = tempSuggestion.RelationshipRole;

                                    if (!myNewAnswerSuggestions.ContainsKey(tempSuggestion))
                                    {
                                        myNewAnswerSuggestions.Add(tempSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.ORIGINAL_TERM_KEPT_FORMAT,
                                            termName, oldName,
                                            message));
                                    }
                                    break;
                                case SuggestionAction.Delete:
                                    //no hacen cambios
                                    if (!myNewAnswerSuggestions.ContainsKey(tempSuggestion))
                                    {
                                        // Rejecting a delete changes no data; it only records an
                                        // answer that names the kept term.
                                        myNewAnswerSuggestions.Add(tempSuggestion, string.Format(Cake.DomainReuser.Properties.Resources.DELETE_SUGGESTION_REJECTED_FORMAT,
                                        tempSuggestion.MyTermName, message));
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                            myErrorSuggestions.Add(tempSuggestion, ex.Message);
                        }
                    }
                }

                // Any failure switches to the partial-result path. Failed suggestions are listed,
                // set back to Suggested and removed from mySuggestions, so the status and answer
                // step below only touches the successful ones.
                if (myErrorSuggestions.Count > 0)
                {
                    StringBuilder errors;
                    if (approve)
                    {
                        errors = new StringBuilder(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_WITH_ERROR_MESSAGE);
                    }
                    else
                    {
                        errors = new StringBuilder(Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_WITH_ERROR_MESSAGE);
                    }

                    errors.AppendLine();

                    foreach (var item in myErrorSuggestions)
                    {
                        errors.AppendLine();
                        // Each error line is the suggestion's term name, a tab, and then the error
                        // text.
                        errors.Append(item.Key.MyTermName);
                        errors.Append(":\t");
                        errors.AppendLine(item.Value);

                        if (item.Key.Status != SuggestionStatus.Suggested)
                        {
                            item.Key.Status = SuggestionStatus.Suggested;
                        }
                        mySuggestions.Remove(item.Key);
                    }
                    myErrorMessage = errors.ToString();
                    errors.Clear();
                    errors = null;

                    // isQuarinor is false, so term suggestions get a status and an answer here but are
                    // not saved explicitly from this method.
                    SetSuggestionStatusAndAnswer(approve, mySuggestions, message, myNewAnswerSuggestions, false);

                    // The header resource is used as a format string, with the number that
                    // succeeded as {0} and the number that failed as {1}. With 5 suggestions
                    // selected and 2 failures it becomes Format(text, 3, 2).
                    myErrorMessage = string.Format(myErrorMessage, suggestionsCount - myErrorSuggestions.Count, myErrorSuggestions.Count);
                    // Shows the combined report, owned by the window that contains this control.
                    DeleteErrors.ShowErrors(myErrorMessage, Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                }
                else
                {
                    SetSuggestionStatusAndAnswer(approve, mySuggestions, message, myNewAnswerSuggestions, false);

                    string msg;
                    if (approve)
                    {
                        // Success reports the full original count, because nothing was removed
                        // from the list.
                        msg = string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_SUCCESSFULLY, suggestionsCount);
                    }
                    else
                    {
                        msg = string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_SUCCESSFULLY, suggestionsCount);
                    }

                    System.Windows.MessageBox.Show(msg,
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // Raised even when the answer dialog was cancelled, so the host reloads after every
            // attempt.
            OnRefreshPendingSuggestions();
        }

        /// <summary>
        /// Opens Term1 of the suggestion in a modal term window owned by this control's window. The
        /// menus only offer this for a single pending Rename or Delete, or a single approved
        /// Include.
        /// </summary>
        private void ViewTerm(Cake.Engine.Suggestion selectedSuggestion)
        {
            GenericTermWindow genericTermWindow = new GenericTermWindow();
            genericTermWindow.Owner = Window.GetWindow(this);
            genericTermWindow.Init(MyDataStore, selectedSuggestion.Term1, false, true, null, false, false);
            genericTermWindow.ShowDialog();
        }
        #endregion
        #region Patterns

        private void AddNewPatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            EditSuggestion(null, SuggestionType.PatternSuggestion, false);
        }

        private void EditPatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            EditSuggestion(SelectedSuggestion, Cake.Engine.Enums.SuggestionType.PatternSuggestion, false);
        }


        private void RemovePatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSuggestions();
        }

        private void DuplicatePatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DuplicateSuggestion();
        }

        private void ApprovePatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = true;
            ExecutePatternSuggestion(approve, SelectedSuggestions);
        }

        private void RejectPatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = false;
            ExecutePatternSuggestion(approve, SelectedSuggestions);
        }

        private void ViewPatternSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ViewPattern(SelectedSuggestion);
        }

        /// <summary>
        /// Builds an inference-rule pattern from the suggestion's text through the wizard. On OK
        /// the rule's description is written into RelationshipRole, where ViewPattern later reads
        /// it, and the answer and date are saved at once with Save(true). Any other dialog result,
        /// a missing PatternSuggestion or an exception records CANNOT_INSERT_INFERENCE_RULES for
        /// the suggestion.
        /// </summary>
        private void CreateNewPatternFromSuggestion(Cake.Engine.Suggestion selectedSuggestion, ref Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions, string msg)
        {
            // aparece la interfaz datos para insertar en la base datos            
            bool insertDone = false;
            try
            {
                if (selectedSuggestion == null)
                {
                    ///si el suggestion viene nulo le asignamos el que esta seleccionado
                    selectedSuggestion = SelectedSuggestion;
                }

                if (selectedSuggestion != null && selectedSuggestion.PatternSuggestion != null)
                {
                    // Crear y añadir un nuevo patrón con la descripción dada
                    NewStandardBoilerPlateWizardControllerInForms newInterface = new NewStandardBoilerPlateWizardControllerInForms(MyDataStore);
                    // The literal 2 is passed to the wizard unchanged; ViewPattern passes the same
                    // value.
                    int pattern = 2;
                    Pattern editingInferenceRule = null;
                    DialogResult dialogResult = newInterface.ShowWizardForSuggestions(pattern, selectedSuggestion.PatternSuggestion);

                    // si el ok, entonces el patrón generado se salva en la base de datos
                    if (dialogResult == DialogResult.OK)
                    {
                        editingInferenceRule = newInterface.EditingInferenceRule;
                        //todo bien
                        insertDone = true;

                        selectedSuggestion.RelationshipRole = editingInferenceRule.Description;
                        selectedSuggestion.AnswerDate = DateTime.Now;
                        selectedSuggestion.Answer = msg;
                        // Unlike the term path, the suggestion is saved here, before the caller
                        // sets its status to Approved.
                        selectedSuggestion.Save(true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                insertDone = false;
            }

            // si la inserción falló, la sugerencia de patrón se le da la respuesta negativa
            if (!insertDone)
            {
                myErrorSuggestions.Add(selectedSuggestion, Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_INFERENCE_RULES);
            }
        }

        /// <summary>
        /// Pattern approve/reject follows the same shape as the term flow, but only Include does
        /// any work on approval; Rename and Delete are approved as they are. Rejection changes no
        /// data and marks every selected suggestion Rejected.
        /// </summary>
        private void ExecutePatternSuggestion(bool approve, List<Cake.Engine.Suggestion> mySuggestions)
        {
            string message = string.Empty;
            string myErrorMessage = string.Empty;

            int suggestionsCount = mySuggestions.Count;
            Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();
            int myErrorsCount = 0;


            SuggestionMessageForm form = new SuggestionMessageForm();
            form.Init(approve, mySuggestions.Count);
            bool viewOk = form.ShowDialog() == DialogResult.OK;

            if (viewOk)
            {
                // Here the answer text is read only after the dialog was confirmed.
                message = form.Message;
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (approve)
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_ON_DATE_BY_USER_FORMAT;
                    }
                    else
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_ON_DATE_BY_USER_FORMAT;
                    }

                    message = string.Format(message, DateTime.Now.ToShortDateString(), MyDataStore.Engine.ActiveUser);
                }

                //se recorren los ids seleccionados                    
                if (approve)
                {
                    Dictionary<Cake.Engine.Suggestion, string> myNewAnswerSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();

                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        try
                        {
                            switch (tempSuggestion.SuggestedAction)
                            {
                                case SuggestionAction.Include:
                                    CreateNewPatternFromSuggestion(tempSuggestion, ref myErrorSuggestions, message);
                                    break;
                                case SuggestionAction.Rename:
                                    //no hacen cambios
                                    break;
                                case SuggestionAction.Delete:
                                    //no hacen cambios
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                            myErrorSuggestions.Add(tempSuggestion, ex.Message);
                        }
                    }

                    if (myErrorSuggestions.Count > 0)
                    {
                        // The error count is taken before the failed items are removed, for the
                        // {0}/{1} counts in the report.
                        myErrorsCount = myErrorSuggestions.Count;
                        StringBuilder errors = new StringBuilder(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_WITH_ERROR_MESSAGE);
                        errors.AppendLine();
                        string newAnswerTemp;
                        foreach (var item in myErrorSuggestions)
                        {
                            errors.AppendLine();
                            // Pattern errors are listed by the suggestion's pattern text, not by a
                            // term name.
                            errors.Append(item.Key.PatternSuggestion);
                            errors.Append(":\t");
                            errors.AppendLine(item.Value);

                            // Set back to Suggested and removed from the list, so the approval
                            // loop below skips it.
                            item.Key.Status = SuggestionStatus.Suggested;
                            mySuggestions.Remove(item.Key);
                        }
                        myErrorMessage = errors.ToString();
                        errors.Clear();
                        errors = null;

                        //dejarle respuesta a todas las sugerencias
                        foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                        {
                            // Status, answer and date are only set in memory here; this method
                            // does not call Save for them.
                            tempSuggestion.Status = SuggestionStatus.Approved;
                            newAnswerTemp = null;
                            if (myNewAnswerSuggestions.TryGetValue(tempSuggestion, out newAnswerTemp) && !string.IsNullOrWhiteSpace(newAnswerTemp))
                            {
                                tempSuggestion.Answer = newAnswerTemp;
                            }
                            else
                            {
                                tempSuggestion.Answer = message;
                            }

                            tempSuggestion.AnswerDate = DateTime.Now;
                        }
                        myNewAnswerSuggestions.Clear();
                        myNewAnswerSuggestions = null;

                        myErrorMessage = string.Format(myErrorMessage, suggestionsCount - myErrorsCount, myErrorsCount);
                        DeleteErrors.ShowErrors(myErrorMessage, Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                    }
                    else
                    {
                        //dejarle respuesta a todas las sugerencias
                        foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                        {
                            tempSuggestion.Status = SuggestionStatus.Approved;
                            tempSuggestion.Answer = message;
                            tempSuggestion.AnswerDate = DateTime.Now;
                        }

                        System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_SUCCESSFULLY, suggestionsCount),
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    //dejarle respuesta a todas las sugerencias
                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        tempSuggestion.Answer = message;
                        tempSuggestion.Status = SuggestionStatus.Rejected;
                        tempSuggestion.Answer = message;
                        tempSuggestion.AnswerDate = DateTime.Now;
                    }
                    System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_SUCCESSFULLY, suggestionsCount),
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // Raised whether the dialog was confirmed or cancelled.
            OnRefreshPendingSuggestions();
        }

        /// <summary>
        /// Reopens the wizard from the rule description stored in RelationshipRole. When the wizard
        /// is confirmed, the description is overwritten with the edited rule's and the suggestion
        /// is saved.
        /// </summary>
        private void ViewPattern(Cake.Engine.Suggestion selectedSuggestion)
        {
            bool done = false;
            DialogResult dialogResult = DialogResult.None;
            try
            {
                NewStandardBoilerPlateWizardControllerInForms newInterface = new NewStandardBoilerPlateWizardControllerInForms(MyDataStore);
                int pattern = 2;
                Pattern editingInferenceRule = null;
                dialogResult = newInterface.ShowWizardForSuggestions(pattern, string.Empty, selectedSuggestion.RelationshipRole);

                // si el ok, entonces el patrón generado se salva en la base de datos
                if (dialogResult == DialogResult.OK)
                {
                    editingInferenceRule = newInterface.EditingInferenceRule;
                    //todo bien
                    done = true;

                    selectedSuggestion.RelationshipRole = editingInferenceRule.Description;
                    selectedSuggestion.Save(true);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                done = false;
            }

            // The warning appears only when the wizard did not finish and was not cancelled. For
            // example, an exception thrown before the dialog returns leaves dialogResult at None,
            // which shows the warning.
            if (!done && dialogResult != DialogResult.Cancel)
            {
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_OPEN_PATTERN,
                    WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region Relationships
        private void AddNewRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditSuggestion(null, SuggestionType.RelationshipSuggestion, false);
        }

        private void EditRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditSuggestion(SelectedSuggestion, SuggestionType.RelationshipSuggestion, false);
        }


        private void RemoveRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSuggestions();
        }

        private void DuplicateRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DuplicateSuggestion();
        }

        private void ApproveRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = true;
            ExecuteRelationshipsSuggestions(approve, SelectedSuggestions);
        }

        private void RejectRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool approve = false;
            ExecuteRelationshipsSuggestions(approve, SelectedSuggestions);
        }

        private void ViewRelationshipSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ViewRelationship(SelectedSuggestion);
        }

        /// <summary>
        /// Needs both terms and a relationship type; otherwise the suggestion is recorded as
        /// incomplete. The relationship window is filled in from the suggestion and handles its own
        /// saving. Any dialog result other than true records the window's
        /// ErrorMessageForSuggestion.
        /// </summary>
        private void CreateRelationshipFromSuggestion(Cake.Engine.Suggestion selectedSuggestion, ref Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions)
        {
            //se esta tratando de persistir
            //abrir la ventana de relaciones con los valores asignados a esta sugerencia valga la redundancia.
            //en caso de que el guardado sea exitoso, asignarle al estado algo como una respuesta correcta 

            if (selectedSuggestion == null)
            {
                ///si el suggestion viene nulo le asignamos el que esta seleccionado
                selectedSuggestion = SelectedSuggestion;
            }

            if (selectedSuggestion != null && selectedSuggestion.Term1 != null && selectedSuggestion.Term2 != null && selectedSuggestion.RelationshipType != null)
            {
                RelationshipWindow relationshipForm = new RelationshipWindow();
                relationshipForm.InitForSuggestions(MyDataStore, selectedSuggestion, false);
                relationshipForm.Owner = Window.GetWindow(this);
                bool? dialogResult = relationshipForm.ShowDialog();

                //aqui hay que revisar que el codigo de respuesta haya sido satisfactorio y si lo fue entonces hay
                //que actualizar el campo de estado de la sugerencia.
                if (!(dialogResult == true))
                {
                    myErrorSuggestions.Add(selectedSuggestion, relationshipForm.ErrorMessageForSuggestion);
                }
            }
            else
            {
                myErrorSuggestions.Add(selectedSuggestion, Cake.DomainReuser.Properties.Resources.RELATIONSHIP_SUGGESTION_NOT_COMPLETE);
            }
        }

        /// <summary>
        /// Relationship approve/reject mirrors the pattern flow. On approval only Include opens a
        /// window, and Rename and Delete are approved without changes. Rejection marks every
        /// selected suggestion Rejected.
        /// </summary>
        private void ExecuteRelationshipsSuggestions(bool approve, List<Cake.Engine.Suggestion> mySuggestions)
        {
            string message = string.Empty;
            string myErrorMessage = string.Empty;

            int suggestionsCount = mySuggestions.Count;
            Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();
            int myErrorsCount = 0;

            SuggestionMessageForm form = new SuggestionMessageForm();
            form.Init(approve, mySuggestions.Count);
            bool viewOk = form.ShowDialog() == DialogResult.OK;

            if (viewOk)
            {
                message = form.Message;
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (approve)
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_ON_DATE_BY_USER_FORMAT;
                    }
                    else
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_ON_DATE_BY_USER_FORMAT;
                    }

                    message = string.Format(message, DateTime.Now.ToShortDateString(), MyDataStore.Engine.ActiveUser);
                }

                //se recorren los ids seleccionados                    
                if (approve)
                {
                    Dictionary<Cake.Engine.Suggestion, string> myNewAnswerSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();
                    
                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        try
                        {
                            switch (tempSuggestion.SuggestedAction)
                            {
                                case SuggestionAction.Include:
                                    CreateRelationshipFromSuggestion(tempSuggestion, ref myErrorSuggestions);
                                    break;
                                case SuggestionAction.Rename:
                                    //no hacen cambios
                                    break;
                                case SuggestionAction.Delete:
                                    //no hacen cambios
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                            myErrorSuggestions.Add(tempSuggestion, ex.Message);
                        }
                    }

                    if (myErrorSuggestions.Count > 0)
                    {
                        // Counted before removal so the report can give successes as the original
                        // count minus this number.
                        myErrorsCount = myErrorSuggestions.Count;
                        StringBuilder errors = new StringBuilder(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_WITH_ERROR_MESSAGE);
                        errors.AppendLine();
                        string newAnswerTemp;
                        foreach (var item in myErrorSuggestions)
                        {
                            errors.AppendLine();
                            // Reads Term1 of each failed suggestion. A suggestion that failed
                            // because Term1 was missing is listed with an empty name.
                            errors.Append(item.Key.Term1 != null ? item.Key.Term1.NormalizedNameFormat : string.Empty);
                            errors.Append(":\t");
                            errors.AppendLine(item.Value);

                            // Failed suggestions go back to Suggested and leave the list, so only
                            // successful ones are approved below.
                            item.Key.Status = SuggestionStatus.Suggested;
                            mySuggestions.Remove(item.Key);
                        }
                        myErrorMessage = errors.ToString();
                        errors.Clear();
                        errors = null;

                        //dejarle respuesta a todas las sugerencias
                        foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                        {
                            tempSuggestion.Status = SuggestionStatus.Approved;
                            newAnswerTemp = null;
                            if (myNewAnswerSuggestions.TryGetValue(tempSuggestion, out newAnswerTemp) && !string.IsNullOrWhiteSpace(newAnswerTemp))
                            {
                                tempSuggestion.Answer = newAnswerTemp;
                            }
                            else
                            {
                                tempSuggestion.Answer = message;
                            }

                            tempSuggestion.AnswerDate = DateTime.Now;
                        }
                        myNewAnswerSuggestions.Clear();
                        myNewAnswerSuggestions = null;

                        myErrorMessage = string.Format(myErrorMessage, suggestionsCount - myErrorsCount, myErrorsCount);
                        DeleteErrors.ShowErrors(myErrorMessage, Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                    }
                    else
                    {
                        //dejarle respuesta a todas las sugerencias
                        foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                        {
                            tempSuggestion.Status = SuggestionStatus.Approved;
                            tempSuggestion.Answer = message;
                            tempSuggestion.AnswerDate = DateTime.Now;
                        }

                        System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_SUCCESSFULLY, suggestionsCount),
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    //dejarle respuesta a todas las sugerencias
                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        tempSuggestion.Answer = message;
                        tempSuggestion.Status = SuggestionStatus.Rejected;
                        tempSuggestion.Answer = message;
                        tempSuggestion.AnswerDate = DateTime.Now;
                    }
                    System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_SUCCESSFULLY, suggestionsCount),
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // Raised whether the answer dialog was confirmed or cancelled.
            OnRefreshPendingSuggestions();
        }

        /// <summary>
        /// Opens the thesaurus selector on the suggestion's relationship type, modally and without
        /// setting an owner window.
        /// </summary>
        private void ViewRelationship(Cake.Engine.Suggestion selectedSuggestion)
        {
            ThesaurusSelectorWindow relationshipTerminologyForm = new ThesaurusSelectorWindow();
            relationshipTerminologyForm.Init(MyDataStore, selectedSuggestion.RelationshipType);
            relationshipTerminologyForm.ShowDialog();
        }
        #endregion
        #region Special Sentences suggestions
        private void AddNewSpecialSentenceSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditSuggestion(null, SuggestionType.SpecialSentenceSuggestion, false);
        }

        private void EditSpecialSentenceSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditSuggestion(SelectedSuggestion, SuggestionType.SpecialSentenceSuggestion, false);
        }

        private void RemoveSpecialSentenceSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSuggestions();
        }

        private void DuplicateSpecialSentenceSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DuplicateSuggestion();
        }

        private void ResolveSpecialSentenceSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Resolving works on the focused suggestion only.
            CreateSpecialSentenceFromSuggestion();
        }

        private void SpecialSentenceSuggestionResponseMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Opens the editor with the focus on the answer field.
            this.EditSuggestion(SelectedSuggestion, SuggestionType.SpecialSentenceSuggestion, true);
        }

        /// <summary>
        /// Turns the focused special-sentence suggestion into a special sentence. The type name is
        /// looked up by the suggestion's WorkProductID and stays null when the type table is
        /// missing or has no row for that id.
        /// </summary>
        private void CreateSpecialSentenceFromSuggestion()
        {
            Cake.Engine.Suggestion singleselectedSuggestion = SelectedSuggestion;
            if (singleselectedSuggestion != null && singleselectedSuggestion.Term1 != null)
            {
                SpecialSentenceManager.UI.SpecialSentence specialSentenceForm = new SpecialSentenceManager.UI.SpecialSentence();
                string specialSentenceTypeName = null;
                if (KnowledgeManager.PL.Base.StringConstants.SpecialSentencesTypes != null
                    && singleselectedSuggestion != null)
                {
                    SpecialSentencesGUIDataSet.SpecialSentenceTypeRow row = KnowledgeManager.PL.Base.StringConstants.SpecialSentencesTypes.FindByTypeId(singleselectedSuggestion.WorkProductID);
                    if (row != null)
                    {
                        specialSentenceTypeName = row.Name;
                    }
                }
                // Term1 must be set. A suggestion without it is reported as not complete below.
                specialSentenceForm.Init(specialSentenceTypeName, singleselectedSuggestion.Term1.NormalizedNameFormat, null);
                // On OK the sentence is inserted for the suggestion's work product. ChangeStatus
                // then marks the grid's whole current selection Approved, not only this
                // suggestion. A cancelled form changes nothing.
                if (specialSentenceForm.ShowDialog() == DialogResult.OK)
                {
                    //add special sentence
                    MyDataStore.SpecialSentencesRepository.InsertSpecialSentence(specialSentenceForm.Sentence, singleselectedSuggestion.WorkProductID,
                        specialSentenceForm.ChangeSuggestion, false);
                    ChangeStatus(SuggestionStatus.Approved);

                    System.Windows.Forms.MessageBox.Show(
                            Cake.DomainReuser.Properties.Resources.SUGGESTION_FINISHED,
                            WindowExtension.GetCurrentExeTitle(),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // A missing selection or a missing Term1 only shows this warning.
                System.Windows.Forms.MessageBox.Show(
                            Cake.DomainReuser.Properties.Resources.SPECIAL_SENTENCE_SUGGESTION_NOT_COMPLETE,
                            WindowExtension.GetCurrentExeTitle(),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region ManualAssesment suggestions
        private void ApproveQUARINORSuggestionContainer_Click(object sender, RoutedEventArgs e)
        {
            bool approve = true;
            // Sends every selected row into the shared manual-assessment and metric flow.
            this.ExecuteManualAssessmentOrMetricConfigurationSuggestions(approve, SelectedSuggestions);
        }

        private void RejectQUARINORSuggestionContainer_Click(object sender, RoutedEventArgs e)
        {
            bool approve = false;
            this.ExecuteManualAssessmentOrMetricConfigurationSuggestions(approve, SelectedSuggestions);
        }

        private void EditQUARINORSuggestionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no suggestion is selected.
            if (SelectedSuggestion != null)
            {
                // The type comes from the suggestion itself, so manual-assessment and metric items
                // open the editor with their own type.
                this.EditSuggestion(SelectedSuggestion, (SuggestionType)SelectedSuggestion.Type, true);
            }
        }

        /// <summary>
        /// Bulk approve or reject for manual-assessment and metric-configuration suggestions.
        /// Applying each approval is left to the ApproveSuggestion subscriber, which returns an
        /// error text, or empty for success. With no subscriber every approval succeeds without
        /// doing anything. Suggestions are saved one by one (isQuarinor = true).
        /// </summary>
        private void ExecuteManualAssessmentOrMetricConfigurationSuggestions(bool approve, List<Cake.Engine.Suggestion> mySuggestions)
        {
            string message = string.Empty;
            string myErrorMessage = string.Empty;

            int suggestionsCount = mySuggestions.Count;
            Dictionary<Cake.Engine.Suggestion, string> myErrorSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();
            int myErrorsCount = 0;

            SuggestionMessageForm form = new SuggestionMessageForm();
            // Sets the form's icon for the two types this flow serves before the form is shown.
            if (MySuggestionType == SuggestionType.MetricConfigurationChangeSuggestion || MySuggestionType == SuggestionType.ManualAssesmentSuggestion)
            {
                form.Icon = Cake.DomainReuser.Properties.Resources.quarinor;
            }
            form.Init(approve, mySuggestions.Count);
            bool viewOk = form.ShowDialog() == DialogResult.OK;

            if (viewOk)
            {
                message = form.Message;
                // These standard answers are used as they are, with no date or user filled in.
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (approve)
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_STANDART_APPROVE_QUALITY_ASSESMENT_MESSAGE;
                    }
                    else
                    {
                        message = Cake.DomainReuser.Properties.Resources.SUGGESTION_STANDART_REJECTED_QUALITY_ASSESMENT_MESSAGE;
                    }
                }

                //se recorren los ids seleccionados                    
                if (approve)
                {
                    Dictionary<Cake.Engine.Suggestion, string> myNewAnswerSuggestions = new Dictionary<Cake.Engine.Suggestion, string>();

                    foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
                    {
                        try
                        {
                            string resultError = string.Empty;
                            // A non-blank return marks the suggestion as failed. An exception from
                            // a subscriber is caught for this suggestion and recorded in the same
                            // way.
                            resultError = this.OnApproveSuggestion(tempSuggestion);

                            if (!string.IsNullOrWhiteSpace(resultError))
                            {
                                myErrorSuggestions.Add(tempSuggestion, resultError);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogV15.GetInstance().WriteException(ex);
                            myErrorSuggestions.Add(tempSuggestion, ex.Message);
                        }
                    }

                    if (myErrorSuggestions.Count > 0)
                    {
                        myErrorsCount = myErrorSuggestions.Count;
                        StringBuilder errors = new StringBuilder(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_WITH_ERROR_MESSAGE);
                        errors.AppendLine();

                        foreach (var item in myErrorSuggestions)
                        {
                            errors.AppendLine();
                            // Errors here are listed by the suggestion's InternalCode.
                            errors.Append(item.Key.InternalCode);
                            errors.Append(":\t");
                            errors.AppendLine(item.Value);

                            //dejar como sugerida
                            item.Key.Status = SuggestionStatus.Suggested;
                            mySuggestions.Remove(item.Key);
                        }

                        myErrorMessage = errors.ToString();
                        errors.Clear();
                        errors = null;

                        //dejarle respuesta a todas las sugerencias
                        this.SetSuggestionStatusAndAnswer(approve, mySuggestions, message, myNewAnswerSuggestions, true);

                        // Same count formatting as the other flows: {0} is the number that
                        // succeeded and {1} the number that failed.
                        myErrorMessage = string.Format(myErrorMessage, suggestionsCount - myErrorsCount, myErrorsCount);
                        DeleteErrors.ShowErrors(myErrorMessage, Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                    }
                    else
                    {
                        ///dejarle respuesta a todas las sugerencias
                        this.SetSuggestionStatusAndAnswer(approve, mySuggestions, message, myNewAnswerSuggestions, true);

                        System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_APPROVED_SUCCESSFULLY, suggestionsCount),
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    //dejarle respuesta a todas las sugerencias
                    this.SetSuggestionStatusAndAnswer(approve, mySuggestions, message, null, true);

                    System.Windows.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SUGGESTION_REJECTED_SUCCESSFULLY, suggestionsCount),
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            // UpdateRequirements gets mySuggestions after the failed ones were removed. When the
            // dialog was cancelled it gets the full selection, with nothing changed.
            this.OnReloadRequirements(mySuggestions);
            this.OnRefreshPendingSuggestions();
        }

        /// <summary>
        /// A subscriber returns an error text for a suggestion it could not apply, or an empty
        /// string for success.
        /// </summary>
        public delegate string ApproveSuggestionEventHandler(object sender, Cake.Engine.Suggestion suggestion);
        public event ApproveSuggestionEventHandler ApproveSuggestion;
        /// <summary>
        /// With several subscribers, the multicast call returns only the last subscriber's result.
        /// With none, the result is empty and the approval counts as successful.
        /// </summary>
        private string OnApproveSuggestion(Cake.Engine.Suggestion suggestion)
        {
            string result = string.Empty;
            if (this.ApproveSuggestion != null)
            {
                result = this.ApproveSuggestion(this, suggestion);
            }
            return result;
        }

        /// <summary>
        /// Sends the suggestions left after an approve/reject run, so the host can reload
        /// requirements.
        /// </summary>
        public delegate void UpdateRequirementsEventHandler(object sender, List<Cake.Engine.Suggestion> resolvedSuggestions);
        public event UpdateRequirementsEventHandler UpdateRequirements;
        private void OnReloadRequirements(List<Cake.Engine.Suggestion> resolvedSuggestions)
        {
            if (this.UpdateRequirements != null)
            {
                this.UpdateRequirements(this, resolvedSuggestions);
            }
        }

        /// <summary>
        /// Raised from the collection-changed handler, with this control as sender.
        /// </summary>
        public delegate void UpdateSuggestionsGridEventHandler(object sender);
        public event UpdateSuggestionsGridEventHandler UpdateSuggestionsGrid;

        public delegate void ManualAssessmentDetailEventHandler(Cake.Engine.Suggestion suggestion);
        public event ManualAssessmentDetailEventHandler ManualAssessmentDetail;
        /// <summary>
        /// Raises MetricConfigurationDetail with the grid's SelectedItem cast to a suggestion,
        /// which is null when nothing suitable is selected. Nothing happens without a subscriber.
        /// </summary>
        private void OpenMetricDetailMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.MetricConfigurationDetail != null)
            {
                Cake.Engine.Suggestion selectedSuggestion = null;
                if (this.SuggestionsDataGridWPF != null)
                {
                    selectedSuggestion = this.SuggestionsDataGridWPF.SelectedItem as Cake.Engine.Suggestion;
                }
                this.MetricConfigurationDetail(selectedSuggestion);
            }
        }

        public delegate void MetricConfigurationDetailEventHandler(Cake.Engine.Suggestion suggestion);
        public event MetricConfigurationDetailEventHandler MetricConfigurationDetail;
        /// <summary>
        /// Raises ManualAssessmentDetail in the same way as the metric handler, with the focused
        /// item cast to a suggestion or null.
        /// </summary>
        private void OpenRequirementDetailMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.ManualAssessmentDetail != null)
            {
                Cake.Engine.Suggestion selectedSuggestion = null;
                if (this.SuggestionsDataGridWPF != null)
                {
                    selectedSuggestion = this.SuggestionsDataGridWPF.SelectedItem as Cake.Engine.Suggestion;
                }
                this.ManualAssessmentDetail(selectedSuggestion);
            }
        }

        /// <summary>
        /// Sets status, answer and date for each suggestion. A per-suggestion answer from
        /// newAnswerMessages wins when it is non-blank; otherwise the shared message is used. Save
        /// is called only when isQuarinor is true. The passed dictionary is cleared afterwards, so it
        /// cannot be reused.
        /// </summary>
        private void SetSuggestionStatusAndAnswer(bool approve, List<Cake.Engine.Suggestion> mySuggestions, string message, Dictionary<Cake.Engine.Suggestion, string> newAnswerMessages, bool isQuarinor)
        {
            string newAnswerTemp;
            foreach (Cake.Engine.Suggestion tempSuggestion in mySuggestions)
            {
                if (approve)
                {
                    tempSuggestion.Status = SuggestionStatus.Approved;
                }
                else
                {
                    tempSuggestion.Status = SuggestionStatus.Rejected;
                }

                newAnswerTemp = null;
                // A null dictionary, as passed by manual-assessment rejection, skips the
                // per-suggestion lookup and gives the shared message.
                if (newAnswerMessages != null && newAnswerMessages.TryGetValue(tempSuggestion, out newAnswerTemp) && !string.IsNullOrWhiteSpace(newAnswerTemp))
                {
                    tempSuggestion.Answer = newAnswerTemp;
                }
                else
                {
                    tempSuggestion.Answer = message;
                }
                tempSuggestion.AnswerDate = DateTime.Now;
                if (isQuarinor)
                {
                    tempSuggestion.Save(true);
                }
            }

            if (newAnswerMessages != null)
            {
                newAnswerMessages.Clear();
            }
        }

      

        #endregion

        #endregion
        #region General
        /// <summary>
        /// A double-click on a pending suggestion approves it through the flow of this grid's
        /// type. For manual-assessment and metric grids, and for
        /// suggestions already decided, it opens the editor instead. In selector mode it does
        /// nothing.
        /// </summary>
        private void SuggestionsDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            if (!selector)
            {
                Cake.Engine.Suggestion selectedSuggestion = SuggestionsDataGridWPF.GetSelectedCakeElementFromDataGrid<Cake.Engine.Suggestion>();
                if (selectedSuggestion != null)
                {
                    // Decided suggestions, and every row in view-details grids, open the editor
                    // with the type stored on the suggestion rather than the grid's type.
                    if (selectedSuggestion.Status == SuggestionStatus.Suggested && !doubleClickMeansViewDetails)
                    {
                        if (MySuggestionType == SuggestionType.TermSuggestion)
                        {
                            // A one-item list lets the bulk flow run on just the double-clicked
                            // row, answer dialog included.
                            ExecuteTermsSuggestions(true, new List<Cake.Engine.Suggestion>() { selectedSuggestion });
                        }
                        else if (MySuggestionType == SuggestionType.PatternSuggestion)
                        {
                            ExecutePatternSuggestion(true, new List<Cake.Engine.Suggestion>() { selectedSuggestion });
                        }
                        else
                        {
                            ExecuteRelationshipsSuggestions(true, new List<Cake.Engine.Suggestion>() { selectedSuggestion });
                        }
                    }
                    else
                    {
                        EditSuggestion(selectedSuggestion, (SuggestionType)selectedSuggestion.Type, false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the suggestion form; a null editingSuggestion means insert. On OK an existing
        /// suggestion is updated through the store, while a new one is built from the form fields,
        /// added to the grid and selected. Exceptions are logged and reported with the edit or
        /// insert message; nothing is returned.
        /// </summary>
        private void EditSuggestion(Cake.Engine.Suggestion editingSuggestion, SuggestionType suggestionType, bool focusOnAnswer)
        {
            try
            {
                Suggestion suggestionForm = new Suggestion();
                suggestionForm.Init(MyDataStore, suggestionType, editingSuggestion, focusOnAnswer, false, editingInReadOnlyMode);

                if (suggestionForm.ShowDialog() == DialogResult.OK)
                {
                    if (editingSuggestion != null)
                    {
                        // Status.Value and Action.Value throw InvalidOperationException if the
                        // form left them null; the catch below turns that into a message.
                        bool done = MyDataStore.Suggestions.UpdateSuggestion(editingSuggestion,
                            suggestionForm.Term1,
                            suggestionForm.RelationshipType,
                            suggestionForm.RelationshipRole,
                            suggestionForm.Term2,
                            suggestionForm.Pattern,
                            suggestionForm.Answer,
                            suggestionForm.Description,
                            suggestionForm.Status.Value,
                            suggestionForm.Action.Value,
                            suggestionForm.SpecialSentenceId,
                            editingInReadOnlyMode);

                        if (!done)
                        {
                            System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_SUGGESTION,
                                WindowExtension.GetCurrentExeTitle(),
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // Refresh is requested only after a successful update.
                            this.OnRefreshPendingSuggestions();
                        }
                    }
                    else
                    {
                        //insertar nuevo
                        bool close = false;
                        int specialSentenceId = 0;
                        specialSentenceId = suggestionForm.SpecialSentenceId;

                        // A new suggestion gets the active user as author, the current time as
                        // creation date, DateTime.MinValue as answer date, a closed flag of false
                        // and the grid's type stored as a byte.
                        editingSuggestion = new Cake.Engine.Suggestion(MyDataStore.Engine,
                            suggestionForm.Term1,
                            suggestionForm.RelationshipType,
                            suggestionForm.Term2,
                            MyDataStore.Engine.ActiveUser,
                            DateTime.Now,
                            suggestionForm.Action.Value,
                            suggestionForm.Description,
                            suggestionForm.Status.Value,
                            suggestionForm.Answer,
                            DateTime.MinValue,
                            close,
                            (byte)suggestionType,
                            suggestionForm.Pattern,
                            specialSentenceId,
                            suggestionForm.RelationshipRole);

                        // Raised before the grid adds and selects the new row.
                        if (MustRefreshView != null)
                        {
                            MustRefreshView(this, EventArgs.Empty);
                        }

                        // Passes the store, the engine's observable collection, the new suggestion
                        // and the label format to the grid's add-element helper.
                        SuggestionsDataGridWPF.RefreshCollectionAfterAddElement<Cake.Engine.Suggestion>(
                        MyDataStore,
                        MyDataStore.Engine.Suggestions.ObservableCollection,
                        editingSuggestion,
                        this.MySuggestionNumberLabel);

                        SuggestionsDataGridWPF.SetSelectedRow(editingSuggestion);

                        this.OnRefreshPendingSuggestions();
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);

                if (editingSuggestion != null)
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_SUGGESTION,
                       WindowExtension.GetCurrentExeTitle(),
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_SUGGESTION,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Confirms and then deletes every selected suggestion. The question and success texts
        /// depend on the number selected: one row gives the single texts, and three rows give the N
        /// texts formatted with 3. A cancelled question or an empty selection shows nothing more; a
        /// failed or thrown deletion shows the cannot-delete message.
        /// </summary>
        private void DeleteSuggestions()
        {
            bool result = false;
            bool cancel = false;
            string resultMesssage = null;
            string cancelMessage;
            List<Cake.Engine.Suggestion> selectedSuggestions;

            try
            {
                // SelectedItems is read directly, so the question counts every selected row.
                if (SuggestionsDataGridWPF.SelectedItems != null && SuggestionsDataGridWPF.SelectedItems.Count > 0)
                {
                    if (SuggestionsDataGridWPF.SelectedItems.Count == 1)
                    {
                        cancelMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_SUGGESTION_QUESTION;
                        resultMesssage = Cake.DomainReuser.Properties.Resources.DELETE_1_SUGGESTION_OK;
                    }
                    else
                    {
                        cancelMessage = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_SUGGESTIONS_QUESTION_FORMAT, SuggestionsDataGridWPF.SelectedItems.Count);
                        resultMesssage = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_SUGGESTIONS_OK_FORMAT, SuggestionsDataGridWPF.SelectedItems.Count);
                    }

                    if (System.Windows.Forms.MessageBox.Show(cancelMessage,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // The wait cursor is reset in finally, so it is cleared even if deletion
                        // throws.
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                        selectedSuggestions = SuggestionsDataGridWPF.GetSelectedCakeElementsFromDataGrid<Cake.Engine.Suggestion>();
                        result = DeleteSuggestions(selectedSuggestions, ref cancel);
                        if (result)
                        {
                            this.OnRefreshPendingSuggestions();
                        }
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
                // An exception counts as a failure, not a cancel, so the error message below is
                // shown.
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (result && !string.IsNullOrEmpty(resultMesssage))
            {
                System.Windows.Forms.MessageBox.Show(resultMesssage,
                                       WindowExtension.GetCurrentExeTitle(),
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {
                // The failure text reads the grid's selection again at this point to choose the
                // single or N wording.
                string format = null;
                if (SuggestionsDataGridWPF.SelectedItems != null && SuggestionsDataGridWPF.SelectedItems.Count > 0)
                {
                    if (SuggestionsDataGridWPF.SelectedItems.Count == 1)
                    {
                        format = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_SUGGESTION;
                    }
                    else
                    {
                        format = string.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_SUGGESTIONS_FORMAT, SuggestionsDataGridWPF.SelectedItems.Count);
                    }
                }
                else
                {
                    cancel = true;
                }
                // No message is shown when the user cancelled, or when no format was chosen
                // because nothing is selected.
                if (!cancel && !string.IsNullOrEmpty(format))
                {
                    System.Windows.Forms.MessageBox.Show(
                        format,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Deletes the suggestions.
        /// </summary>
        /// <param name="selectedSuggestions">The selected suggestions.</param>
        /// <param name="cancel">if set to <c>true</c> [cancel].</param>
        /// <returns></returns>
        private bool DeleteSuggestions(List<Cake.Engine.Suggestion> selectedSuggestions, ref bool cancel)
        {

            bool result = false;

            if (selectedSuggestions != null && selectedSuggestions.Count > 0)
            {

                result = true;
                int i = 0;
                Cake.Engine.Suggestion tempSuggestion;
                // Stops at the first suggestion that fails validation or deletion; earlier ones
                // stay deleted and later ones are not tried. With three suggestions where the
                // second fails, the first is deleted, the third is untouched and the result is
                // false. A null or empty list returns false, and cancel is never changed here.
                while (result && i < selectedSuggestions.Count)
                {
                    tempSuggestion = selectedSuggestions[i];

                    result = MyDataStore.Suggestions.ValidateDeleting(tempSuggestion);

                    if (result)
                    {
                        result = MyDataStore.Suggestions.DeleteSuggestion(tempSuggestion);
                    }

                    if (result)
                    {
                        i++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Duplicates the selected suggestion.
        /// </summary>
        private void DuplicateSuggestion()
        {
            bool result = false;
            bool cancel = false;
            Cake.Engine.Suggestion duplicatedSuggestion = null;
            Cake.Engine.Suggestion selectedSuggestion = null;
            try
            {
                selectedSuggestion = SelectedSuggestion;
                if (selectedSuggestion != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.DUPLICATE_SUGGESTION_QUESTION,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                        // The copy comes back through the ref argument.
                        result = MyDataStore.Suggestions.DuplicateSuggestion(selectedSuggestion, ref duplicatedSuggestion);
                        if (result)
                        {
                            this.OnRefreshPendingSuggestions();
                        }
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and treated as a failure rather than a cancel, so the
                // cannot-duplicate message appears.
                LogV15.GetInstance().WriteException(ex);
                result = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Success needs both a true result and a returned copy. Any other outcome that was not
            // cancelled shows the cannot-duplicate message.
            if (result && duplicatedSuggestion != null)
            {
                if (MustRefreshView != null)
                {
                    MustRefreshView(this, EventArgs.Empty);
                }
                // The copy is selected after MustRefreshView, so the host's refresh runs first.
                SuggestionsDataGridWPF.SetSelectedRow(duplicatedSuggestion);
            }
            else if (!cancel)
            {
                System.Windows.Forms.MessageBox.Show(
                    Cake.DomainReuser.Properties.Resources.CANNOT_DUPLICATE_SUGGESTION,
                    WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        #region ChangeState
        private void SuggestedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ChangeStatus(SuggestionStatus.Suggested);
        }

        private void RejectedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ChangeStatus(SuggestionStatus.Rejected);
        }

        private void ApprovedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ChangeStatus(SuggestionStatus.Approved);
        }

        /// <summary>
        /// Sets the status of every selected suggestion in memory, with no answer, date or save,
        /// then asks the host to refresh. An empty selection does nothing.
        /// </summary>
        private void ChangeStatus(SuggestionStatus newStatus)
        {
            List<Cake.Engine.Suggestion> selectedSuggestions = SelectedSuggestions;
            if (selectedSuggestions != null && selectedSuggestions.Count > 0)
            {
                foreach (Cake.Engine.Suggestion suggestion in selectedSuggestions)
                {
                    suggestion.Status = newStatus;
                }
                this.OnRefreshPendingSuggestions();
            }
        }
        #endregion
        #region Columns
        /// <summary>
        /// Configure the columns for lessons learned
        /// </summary>
        private void ColumnsForLessonsLearned()
        {
            // FrozenColumnCount keeps that many leading columns fixed while the grid scrolls
            // horizontally.
            SuggestionsDataGridWPF.FrozenColumnCount = 9;

            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;
            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Configure the columns for Pattern suggestion.
        /// </summary>
        private void ColumnsForPatternSuggestions()
        {
            SuggestionsDataGridWPF.FrozenColumnCount = 7;

            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.PatternSuggestionColumn.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;
            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SuggestedActionColumn.Visibility = System.Windows.Visibility.Visible;
            this.StatusColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SendNotificationColumn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Configure the columns for Term Suggestion.
        /// </summary>
        private void ColumnsForTermSuggestions()
        {
            SuggestionsDataGridWPF.FrozenColumnCount = 7;

            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.Term1Column.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;
            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SuggestedActionColumn.Visibility = System.Windows.Visibility.Visible;
            this.StatusColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SendNotificationColumn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Configure the columns for Relationship Suggestion.
        /// </summary>
        private void ColumnsForRelationshipSuggestions()
        {
            SuggestionsDataGridWPF.FrozenColumnCount = 7;

            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.RelationshipTypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.Term1Column.Visibility = System.Windows.Visibility.Visible;
            this.Term2Column.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;
            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SuggestedActionColumn.Visibility = System.Windows.Visibility.Visible;
            this.StatusColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SendNotificationColumn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Configure the columns for Special Sentences suggestion.
        /// </summary>
        private void ColumnsForSpecialSentenceSuggestions()
        {
            SuggestionsDataGridWPF.FrozenColumnCount = 5;

            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.Term1Column.Visibility = System.Windows.Visibility.Visible;
            // In special-sentence grids the Term1 column holds the sentence name, so its header is
            // replaced.
            this.Term1Column.Header = DatagridResources.SpecialSentenceNameColumn;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;
            this.SpecialSentenceTypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SuggestedActionColumn.Visibility = System.Windows.Visibility.Visible;
            this.StatusColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SendNotificationColumn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Configure the columns for manual assessment and metric configuration suggestions.
        /// </summary>
        private void ColumnsForManualAssesmentSuggestions()
        {
            // No frozen count is set for this layout, so the grid keeps its XAML value.
            this.TypeColumn.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionColumn.Visibility = System.Windows.Visibility.Visible;

            this.AuthorColumn.Visibility = System.Windows.Visibility.Visible;
            this.CreationDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.StatusColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerColumn.Visibility = System.Windows.Visibility.Visible;
            this.AnswerDateColumn.Visibility = System.Windows.Visibility.Visible;
            this.SendNotificationColumn.Visibility = System.Windows.Visibility.Visible;

            this.RequirementID.Visibility = System.Windows.Visibility.Visible;
            this.RequirementHeader.Visibility = System.Windows.Visibility.Visible;
            this.RequirementDescription.Visibility = System.Windows.Visibility.Visible;
            this.SuggestedQualityIdImageColumn.Visibility = System.Windows.Visibility.Visible;
            this.AlreadySetQualityIdImageColumn.Visibility = System.Windows.Visibility.Visible;
            this.RelatedMetricColumn.Visibility = System.Windows.Visibility.Visible;
            this.ModuleNameColumn.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion
        #region ContextMenuStrip
        /// <summary>
        /// Es el evento que da paso a la construccion del menu contextual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SuggestionsDataGridWPF_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Only the manual-assessment and metric menu uses this to tell single from multiple
            // selection.
            bool multiSelection = SuggestionsDataGridWPF.SelectedItems != null && SuggestionsDataGridWPF.SelectedItems.Count > 1;

            // The menu is rebuilt on every opening because its visibility and checked states
            // depend on the current selection. Selector grids keep the menu that Init built.
            if (!this.selector)
            {

                if (MySuggestionType == SuggestionType.LessonLearned)
                {
                    this.ContextMenuForLessonsLearned();
                }
                else if (MySuggestionType == SuggestionType.TermSuggestion)
                {
                    this.ContextMenuForTermSuggestions();
                }
                else if (MySuggestionType == SuggestionType.PatternSuggestion)
                {
                    this.ContextMenuForPatternSuggestions();
                }
                else if (MySuggestionType == SuggestionType.RelationshipSuggestion)
                {
                    this.ContextMenuForRelationshipSuggestions(_isReadOnly);
                }
                else if (MySuggestionType == SuggestionType.SpecialSentenceSuggestion)
                {
                    this.ContextMenuForSpecialSentenceSuggestions();
                }
                else if (MySuggestionType == SuggestionType.ManualAssesmentSuggestion
                    || MySuggestionType == SuggestionType.MetricConfigurationChangeSuggestion)
                {
                    this.ContextMenuForManualAssesmentAndMetricConfigurationSuggestions(multiSelection);
                }
            }
        }

        /// <summary>
        /// Determine if all the selected rows have the same status for the suggestion result menu
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private bool AllTheSelectedRowsHasTheSameStatus(ref SuggestionStatus? status)
        {
            bool result = false;
            status = null;
            List<Cake.Engine.Suggestion> selected = SelectedSuggestions;
            if (selected != null && selected.Count > 0)
            {
                // Counts the distinct statuses. Suggested and Suggested give one value, so the
                // result is true and status is Suggested. Suggested and Approved give two, so the
                // result is false and status stays null. An empty selection also returns false
                // with null.
                result = selected.Select(t => t.Status).Distinct().Count() == 1;
                //todos tienen el mismo estado
                if (result)
                {
                    status = selected[0].Status;
                }
            }

            return result;
        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Lessons learned
        /// </summary>
        private void ContextMenuForLessonsLearned()
        {
            AddNewLessonLearnedMenuItem.Visibility = Visibility.Visible;
            EditLessonLearnedMenuItem.Visibility = Visibility.Visible;
            LessonsLearnedSeparator1.Visibility = Visibility.Visible;
            DuplicateLessonLearnedMenuItem.Visibility = Visibility.Visible;
            RemoveLessonLearnedMenuItem.Visibility = Visibility.Visible;


            bool isenabled = false;
            // Edit, duplicate and remove are enabled only when the grid's current item is a
            // suggestion; add is always enabled.
            isenabled = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;

            EditLessonLearnedMenuItem.IsEnabled = isenabled;
            DuplicateLessonLearnedMenuItem.IsEnabled = isenabled;
            RemoveLessonLearnedMenuItem.IsEnabled = isenabled;
        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Terms
        /// </summary>
        private void ContextMenuForTermSuggestions()
        {
            // Everything that depends on the selection's status is collapsed first, and the switch
            // below turns on what applies, so nothing carries over from the previous opening.
            ApproveTermSuggestionContainer.Visibility = Visibility.Collapsed;
            RejectTermSuggestionContainer.Visibility = Visibility.Collapsed;
            ViewTermSuggestionContainer.Visibility = Visibility.Collapsed;
            TermsSuggestionSeparator1.Visibility = Visibility.Collapsed;
            ViewTermSuggestionSeparator.Visibility = Visibility.Collapsed;
            AddNewTermSuggestionMenuItem.Visibility = Visibility.Visible;
            EditTermSuggestionMenuItem.Visibility = Visibility.Visible;
            TermSuggestionSeparator2.Visibility = Visibility.Visible;
            RemoveTermSuggestionMenuItem.Visibility = Visibility.Visible;
            DuplicateTermSuggestionMenuItem.Visibility = Visibility.Visible;
            ChangeTermSuggestionSeparator.Visibility = Visibility.Collapsed;
            ChangeTermSuggestionStateMenuItem.Visibility = Visibility.Collapsed;

            bool isenabled = false;
            // True whenever the current item is a suggestion, even with several rows selected. In
            // that case remove and status change act on all selected rows, while edit and
            // duplicate use the focused one.
            isenabled = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;

            ChangeTermSuggestionStateMenuItem.IsEnabled = isenabled;
            EditTermSuggestionMenuItem.IsEnabled = isenabled;
            RemoveTermSuggestionMenuItem.IsEnabled = isenabled;
            DuplicateTermSuggestionMenuItem.IsEnabled = isenabled;

            SuggestedMenuItem_Terms.IsChecked = false;
            ApprovedMenuItem_Terms.IsChecked = false;
            RejectedMenuItem_Terms.IsChecked = false;
            SuggestionStatus? myStatus = null;
            bool allRowsHavesSameStatus = this.AllTheSelectedRowsHasTheSameStatus(ref myStatus);
            if (allRowsHavesSameStatus && myStatus.HasValue)
            {
                switch (myStatus.Value)
                {
                    case SuggestionStatus.Suggested:
                        SuggestedMenuItem_Terms.IsChecked = true;
                        //agregar que las sugerencias pueden ser aceptadas o rechzadas y editar
                        ApproveTermSuggestionContainer.Visibility = Visibility.Visible;
                        RejectTermSuggestionContainer.Visibility = Visibility.Visible;
                        TermsSuggestionSeparator1.Visibility = Visibility.Visible;
                        ChangeTermSuggestionSeparator.Visibility = Visibility.Visible;
                        ChangeTermSuggestionStateMenuItem.Visibility = Visibility.Visible;
                        // View is offered only when exactly one pending Rename or Delete
                        // suggestion is selected.
                        if (SelectedSuggestion != null
                            && SelectedSuggestions != null
                            && SelectedSuggestions.Count == 1
                            && (SelectedSuggestion.SuggestedAction == SuggestionAction.Rename
                            || SelectedSuggestion.SuggestedAction == SuggestionAction.Delete))
                        {
                            ViewTermSuggestionContainer.Visibility = Visibility.Visible;
                            ViewTermSuggestionSeparator.Visibility = Visibility.Visible;
                        }
                        break;
                    case SuggestionStatus.Approved:
                        ApprovedMenuItem_Terms.IsChecked = true;
                        //agregar que las sugerencias solo pueden editarse
                        if (SelectedSuggestion != null
                            && SelectedSuggestions != null
                            && SelectedSuggestions.Count == 1
                            && SelectedSuggestion.SuggestedAction == SuggestionAction.Include)
                        {
                            ViewTermSuggestionContainer.Visibility = Visibility.Visible;
                            ViewTermSuggestionSeparator.Visibility = Visibility.Visible;
                        }
                        break;
                    case SuggestionStatus.Rejected:
                        RejectedMenuItem_Terms.IsChecked = true;
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Patterns
        /// </summary>
        private void ContextMenuForPatternSuggestions()
        {
            // Same reset-then-enable scheme as the term menu, except that pending pattern
            // suggestions get no view item.
            ApprovePatternSuggestionContainer.Visibility = Visibility.Collapsed;
            RejectPatternSuggestionContainer.Visibility = Visibility.Collapsed;
            ViewPatternSuggestionContainer.Visibility = Visibility.Collapsed;
            PatternSuggestionSeparator1.Visibility = Visibility.Collapsed;
            ViewPatternSuggestionSeparator.Visibility = Visibility.Collapsed;
            AddNewPatternSuggestionMenuItem.Visibility = Visibility.Visible;
            EditPatternSuggestionMenuItem.Visibility = Visibility.Visible;
            PatternSuggestionSeparator2.Visibility = Visibility.Visible;
            RemovePatternSuggestionMenuItem.Visibility = Visibility.Visible;
            DuplicatePatternSuggestionMenuItem.Visibility = Visibility.Visible;
            ChangePatternSuggestionSeparator.Visibility = Visibility.Collapsed;
            ChangePatternSuggestionStateMenuItem.Visibility = Visibility.Collapsed;

            bool isenabled = false;
            isenabled = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;

            ChangePatternSuggestionStateMenuItem.IsEnabled = isenabled;
            EditPatternSuggestionMenuItem.IsEnabled = isenabled;
            RemovePatternSuggestionMenuItem.IsEnabled = isenabled;
            DuplicatePatternSuggestionMenuItem.IsEnabled = isenabled;

            SuggestedMenuItem_Patterns.IsChecked = false;
            ApprovedMenuItem_Patterns.IsChecked = false;
            RejectedMenuItem_Patterns.IsChecked = false;
            SuggestionStatus? myStatus = null;
            bool allRowsHavesSameStatus = this.AllTheSelectedRowsHasTheSameStatus(ref myStatus);
            if (allRowsHavesSameStatus && myStatus.HasValue)
            {
                switch (myStatus.Value)
                {
                    case SuggestionStatus.Suggested:
                        SuggestedMenuItem_Patterns.IsChecked = true;
                        //agregar que las sugerencias pueden ser aceptadas o rechzadas y editar
                        ApprovePatternSuggestionContainer.Visibility = Visibility.Visible;
                        RejectPatternSuggestionContainer.Visibility = Visibility.Visible;
                        PatternSuggestionSeparator1.Visibility = Visibility.Visible;
                        ChangePatternSuggestionSeparator.Visibility = Visibility.Visible;
                        ChangePatternSuggestionStateMenuItem.Visibility = Visibility.Visible;
                        break;
                    case SuggestionStatus.Approved:
                        ApprovedMenuItem_Patterns.IsChecked = true;
                        //agregar que las sugerencias solo pueden editarse
                        if (SelectedSuggestion != null
                            && SelectedSuggestions != null
                            && SelectedSuggestions.Count == 1
                            && SelectedSuggestion.SuggestedAction == SuggestionAction.Include)
                        {
                            ViewPatternSuggestionContainer.Visibility = Visibility.Visible;
                            ViewPatternSuggestionSeparator.Visibility = Visibility.Visible;
                        }
                        break;
                    case SuggestionStatus.Rejected:
                        RejectedMenuItem_Patterns.IsChecked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Relationships
        /// </summary>
        private void ContextMenuForRelationshipSuggestions(bool isReadOnly)
        {
            // In read-only mode these items are never switched to visible here, and Init has
            // already disabled the add item.
            if (!isReadOnly)
            {
                AddNewRelationshipSuggestionMenuItem.Visibility = Visibility.Visible;
                EditRelationshipSuggestionMenuItem.Visibility = Visibility.Visible;
                RelationshipSuggestionSeparator2.Visibility = Visibility.Visible;
                RemoveRelationshipSuggestionMenuItem.Visibility = Visibility.Visible;
                DuplicateRelationshipSuggestionMenuItem.Visibility = Visibility.Visible;
            }

            ApproveRelationshipSuggestionContainer.Visibility = Visibility.Collapsed;
            RejectRelationshipSuggestionContainer.Visibility = Visibility.Collapsed;
            ViewRelationshipSuggestionContainer.Visibility = Visibility.Collapsed;
            RelationshipSuggestionSeparator1.Visibility = Visibility.Collapsed;
            ViewRelationshipSuggestionSeparator.Visibility = Visibility.Collapsed;
            ChangeRelationshipSuggestionSeparator.Visibility = Visibility.Collapsed;
            ChangeRelationshipSuggestionStateMenuItem.Visibility = Visibility.Collapsed;


            bool isenabled = false;
            isenabled = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;

            ChangeRelationshipSuggestionStateMenuItem.IsEnabled = isenabled;
            EditRelationshipSuggestionMenuItem.IsEnabled = isenabled;
            RemoveRelationshipSuggestionMenuItem.IsEnabled = isenabled;
            DuplicateRelationshipSuggestionMenuItem.IsEnabled = isenabled;

            SuggestedMenuItem_Relationships.IsChecked = false;
            ApprovedMenuItem_Relationships.IsChecked = false;
            RejectedMenuItem_Relationships.IsChecked = false;
            SuggestionStatus? myStatus = null;
            bool allRowsHavesSameStatus = this.AllTheSelectedRowsHasTheSameStatus(ref myStatus);
            if (allRowsHavesSameStatus && myStatus.HasValue)
            {
                switch (myStatus.Value)
                {
                    case SuggestionStatus.Suggested:
                        SuggestedMenuItem_Relationships.IsChecked = true;
                        //agregar que las sugerencias pueden ser aceptadas o rechzadas y editar
                        ApproveRelationshipSuggestionContainer.Visibility = Visibility.Visible;
                        RejectRelationshipSuggestionContainer.Visibility = Visibility.Visible;
                        RelationshipSuggestionSeparator1.Visibility = Visibility.Visible;
                        ChangeRelationshipSuggestionSeparator.Visibility = Visibility.Visible;
                        ChangeRelationshipSuggestionStateMenuItem.Visibility = Visibility.Visible;
                        break;
                    case SuggestionStatus.Approved:
                        ApprovedMenuItem_Relationships.IsChecked = true;
                        //agregar que las sugerencias solo pueden editarse
                        if (SelectedSuggestion != null
                            && SelectedSuggestions != null
                            && SelectedSuggestions.Count == 1
                            && SelectedSuggestion.SuggestedAction == SuggestionAction.Include)
                        {
                            ViewRelationshipSuggestionContainer.Visibility = Visibility.Visible;
                            ViewRelationshipSuggestionSeparator.Visibility = Visibility.Visible;
                        }
                        break;
                    case SuggestionStatus.Rejected:
                        RejectedMenuItem_Relationships.IsChecked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Special Sentences
        /// </summary>
        private void ContextMenuForSpecialSentenceSuggestions()
        {
            ResolveSpecialSentenceSuggestionContainer.Visibility = Visibility.Visible;
            ResolveSpecialSentenceSuggestionMenuItem.Visibility = Visibility.Visible;
            ChangeSpecialSentenceSuggestionStateMenuItem.Visibility = Visibility.Visible;
            SpecialSentenceSuggestionResponseMenuItem.Visibility = Visibility.Visible;
            SpecialSentenceSuggestionSeparator1.Visibility = Visibility.Visible;
            AddNewSpecialSentenceSuggestionMenuItem.Visibility = Visibility.Visible;
            EditSpecialSentenceSuggestionMenuItem.Visibility = Visibility.Visible;
            SpecialSentenceSuggestionSeparator2.Visibility = Visibility.Visible;
            RemoveSpecialSentenceSuggestionMenuItem.Visibility = Visibility.Visible;
            DuplicateSpecialSentenceSuggestionMenuItem.Visibility = Visibility.Visible;

            bool singleSelection = false;
            // Special-sentence items are always visible and are only enabled by whether a
            // suggestion is the current item. The status check only decides which state item is
            // checked.
            singleSelection = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;

            ResolveSpecialSentenceSuggestionMenuItem.IsEnabled = singleSelection;
            ChangeSpecialSentenceSuggestionStateMenuItem.IsEnabled = singleSelection;
            SpecialSentenceSuggestionResponseMenuItem.IsEnabled = singleSelection;
            EditSpecialSentenceSuggestionMenuItem.IsEnabled = singleSelection;
            RemoveSpecialSentenceSuggestionMenuItem.IsEnabled = singleSelection;
            DuplicateSpecialSentenceSuggestionMenuItem.IsEnabled = singleSelection;

            this.SuggestedMenuItem_SpecialSentences.IsChecked = false;
            this.ApprovedMenuItem_SpecialSentences.IsChecked = false;
            this.RejectedMenuItem_SpecialSentences.IsChecked = false;
            SuggestionStatus? myStatus = null;
            bool allRowsHavesSameStatus = this.AllTheSelectedRowsHasTheSameStatus(ref myStatus);
            if (allRowsHavesSameStatus && myStatus.HasValue)
            {
                switch (myStatus.Value)
                {
                    case SuggestionStatus.Suggested:
                        this.SuggestedMenuItem_SpecialSentences.IsChecked = true;
                        break;
                    case SuggestionStatus.Approved:
                        this.ApprovedMenuItem_SpecialSentences.IsChecked = true;
                        break;
                    case SuggestionStatus.Rejected:
                        this.RejectedMenuItem_SpecialSentences.IsChecked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adding the features of the contextual menu related with the type of suggetions Manuel Assessment
        /// </summary>
        private void ContextMenuForManualAssesmentAndMetricConfigurationSuggestions(bool multiSelection)
        {
            // This menu reuses the term-suggestion check items and separator, because the QUARINOR
            // items have no status submenu of their own.
            CommonSeparator1.Visibility = Visibility.Visible;
            ApproveQUARINORSuggestionContainer.Visibility = Visibility.Collapsed;
            RejectQUARINORSuggestionContainer.Visibility = Visibility.Collapsed;
            TermsSuggestionSeparator1.Visibility = Visibility.Collapsed;
            OpenRequirementDetailMenuItem.Visibility = Visibility.Collapsed;
            OpenMetricDetailMenuItem.Visibility = Visibility.Collapsed;

            bool singleSelection = false;
            singleSelection = this.SuggestionsDataGridWPF.SelectedItem != null && this.SuggestionsDataGridWPF.SelectedItem is Cake.Engine.Suggestion;
            // Edit and the detail items need exactly one selected row. Approve and reject only
            // need a current suggestion, so they also work on a multi-row selection whose rows are
            // all Suggested.
            bool edit = singleSelection && !multiSelection;

            this.SuggestedMenuItem_Terms.IsChecked = false;
            this.ApprovedMenuItem_Terms.IsChecked = false;
            this.RejectedMenuItem_Terms.IsChecked = false;
            SuggestionStatus? myStatus = null;
            bool allRowsHavesSameStatus = this.AllTheSelectedRowsHasTheSameStatus(ref myStatus);
            this.EditQUARINORSuggestionMenuItem.Visibility = Visibility.Visible;
            this.EditQUARINORSuggestionMenuItem.IsEnabled = edit;

            this.OpenRequirementDetailMenuItem.Visibility = Visibility.Collapsed;
            this.OpenMetricDetailMenuItem.Visibility = Visibility.Collapsed;
            Cake.Engine.Suggestion tempSuggestion = this.SuggestionsDataGridWPF.SelectedItem as Cake.Engine.Suggestion;
            if (tempSuggestion != null)
            {
                // The detail item follows the focused suggestion's own type, so each row shows the
                // item that matches it.
                if (tempSuggestion.Type == (byte)SuggestionType.ManualAssesmentSuggestion)
                {
                    this.OpenRequirementDetailMenuItem.Visibility = Visibility.Visible;
                    this.OpenRequirementDetailMenuItem.IsEnabled = edit;
                }
                else if (tempSuggestion.Type == (byte)SuggestionType.MetricConfigurationChangeSuggestion)
                {
                    this.OpenMetricDetailMenuItem.Visibility = Visibility.Visible;
                    this.OpenMetricDetailMenuItem.IsEnabled = edit;
                }
            }

            // Approve and reject appear only when every selected row is still Suggested; decided
            // rows offer neither.
            if (allRowsHavesSameStatus && myStatus.HasValue)
            {
                switch (myStatus.Value)
                {
                    case SuggestionStatus.Suggested:
                        this.ApproveQUARINORSuggestionContainer.Visibility = Visibility.Visible;
                        this.ApproveQUARINORSuggestionContainer.IsEnabled = singleSelection;
                        this.RejectQUARINORSuggestionContainer.Visibility = Visibility.Visible;
                        this.RejectQUARINORSuggestionContainer.IsEnabled = singleSelection;
                        break;
                    case SuggestionStatus.Approved:
                        break;
                    case SuggestionStatus.Rejected:
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region Commons
        /// <summary>
        /// Select all the rows in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            // Acts on the grid's rows only; the selector checkboxes are handled by the Checked and
            // Unchecked items.
            SuggestionsDataGridWPF.SelectedAllRows();
        }

        /// <summary>
        /// Unselect all the rows in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            SuggestionsDataGridWPF.UnSelectedRows();
        }
        /// <summary>
        /// Invert the current selection of rows in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvertSelection_Click(object sender, RoutedEventArgs e)
        {
            SuggestionsDataGridWPF.InvertSelection();
        }

        /// <summary>
        /// Copy the content of grid to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            SuggestionsDataGridWPF.CopyContentToClipboard();
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the host's delegate; the grid itself reloads nothing.
            if (this.OnRefreshMenuItemClicked != null)
            {
                OnRefreshMenuItemClicked(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Selector
        /// <summary>
        /// Action in the grid when exist a changed produced in the checkbox property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Hands the clicked checkbox and the grid to the GetCheckboxValue extension, typed for
            // Suggestion rows.
            sender.GetCheckboxValue<Cake.Engine.Suggestion>(SuggestionsDataGridWPF);
        }
        /// <summary>
        /// Action in the grid when the user select to seleccionate all elements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // true checks every row through the shared extension, and the Unchecked handler passes
            // false to clear them.
            Extensions.CheckedMenuItem_Click<Cake.Engine.Suggestion>(true, SuggestionsDataGridWPF);
        }
        /// <summary>
        /// Action in the grid when the user select to unseleccionate all elements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Extensions.CheckedMenuItem_Click<Cake.Engine.Suggestion>(false, SuggestionsDataGridWPF);
        }

        /// <summary>
        /// Collects the checked suggestions of this grid's type from the engine's whole suggestion
        /// set, not from the grid's rows. The HashSet keeps each suggestion once, and a missing
        /// collection gives an empty set.
        /// </summary>
        public HashSet<Cake.Engine.Suggestion> GetSelectedSuggestions()
        {
            HashSet<Cake.Engine.Suggestion> result = new HashSet<Cake.Engine.Suggestion>();
            if (MyDataStore.Engine.Suggestions != null && (MyDataStore.Engine.Suggestions).Values != null)
            {
                foreach (Cake.Engine.Suggestion tempSuggestion in (MyDataStore.Engine.Suggestions).Values)
                {
                    if (tempSuggestion.Type == (byte)MySuggestionType)
                    {
                        if (tempSuggestion.SelectedCakeElement == true)
                        {
                            result.Add(tempSuggestion);
                        }
                    }
                }
            }
            return result;
        }

        public void ClearPropertiesCheckbox()
        {
            // Passes the engine's whole suggestion set to the extension that clears checkbox
            // properties.
            Extensions.ClearPropertiesCheckboxInDataGrid<Cake.Engine.Suggestion>(MyDataStore.Engine.Suggestions);
        }
        /// <summary>
        /// Construction of the contextual menu for the selector button
        /// </summary>
        private void ContextMenuForSelector()
        {
            // Collapsing every item first means only the items switched on below remain in the
            // selector menu.
            SetVisibilityAsCollapsedForEveryItem();
            CheckedMenuItem.Visibility = Visibility.Visible;
            UncheckedMenuItem.Visibility = Visibility.Visible;
            CheckBoxSeparator.Visibility = Visibility.Visible;

            SelectAllRows.Visibility = Visibility.Visible;
            UnselectRows.Visibility = Visibility.Visible;
            CommonSeparator2.Visibility = Visibility.Visible;

            CopyToClipboardMenuItem.Visibility = Visibility.Visible;
            CommonSeparator3.Visibility = Visibility.Visible;

            RefreshMenuItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets the visibility as collapsed for every item.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            // Skipped when the grid has no context menu.
            if (this.SuggestionsDataGridWPF.ContextMenu != null)
            {
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetVisibilityAsCollapsedForEveryItem(this.SuggestionsDataGridWPF.ContextMenu);
            }
        }
        #endregion
        #endregion
    }
}
