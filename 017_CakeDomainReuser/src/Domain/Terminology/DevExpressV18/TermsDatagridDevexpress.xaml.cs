/*
 * Shows the engine's terms in a DevExpress grid that is bound to a view model, and runs the term
 * operations offered by the grid's context menu and buttons. Init must be called after
 * construction. It stores the owner window and data store, fills ViewModel.Terms from the engine,
 * and builds the DelegateCommands. Their can-execute checks read SelectedTerm, SelectedTerms,
 * LanguageToFilter and the active user's privileges. Inline creation goes through the grid's
 * new-item row: AddingNewRow supplies an AutoCreatedTerm, ValidateRow checks it and inserts the
 * real term, and the key and focus handlers move the editor between columns. Other commands open
 * dialogs or work through the selection, and the OtherLanguages collection adds and removes
 * language columns at run time.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Privara.Windows;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// Interaction logic for TermsDatagridDevexpress.xaml
    /// </summary>
    public partial class TermsDatagridDevexpress : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {
        const string directoryPath = @"Contoso Labs\Knowledge Manager\ZALDATIX";
        /// <summary>
        /// Base name of the temporary JSON file used by both Write and LoadJson. Each combines it
        /// with JSON_EXTENSION under the user's temp folder, so the two methods address the same
        /// path.
        /// </summary>
        const string TermsAndPropertiesJsonSerialized = "TermsAndPropertiesJsonSerialized";
        private const string JSON_EXTENSION = ".json";
        /// <summary>
        /// Owner window passed to Init. Most dialogs opened here use it as their Owner so they stay
        /// above it. The quality-checker selector instead uses the window that hosts this control.
        /// </summary>
        System.Windows.Window _owner;
        /// <summary>
        /// Language passed to Init as the filter. It is compared by JC with the engine's working
        /// and pivot languages. That comparison decides whether Return in the search panel can
        /// create a term and whether single-term editing opens read-only.
        /// </summary>
        Language internalLanguage;
        List<Language> PreviousLanguages;

        /// <summary>
        /// Grid layout captured in the constructor before the save-layout style is applied further
        /// down. OnRestoreLayout rewinds this stream and replays it to return the grid to that
        /// first layout.
        /// </summary>
        System.IO.Stream _defaultGridControlLayout;

        /// <summary>
        /// Placeholder object most recently handed to the grid's new-item row by AddingNewRow.
        /// ValidateRow removes it from ViewModel.Terms, if it is there, before inserting the real
        /// term, so the placeholder and the new term do not both appear in the list.
        /// </summary>
        private AutoCreatedTerm lastAutoCreatedTerm;

        /// <summary>
        /// Signature for NavigateToTermInLanguage: the translation term that was found and the
        /// language it belongs to.
        /// </summary>
        internal delegate void TranslationNavigationEventHandler(Term termToNavigate, Language languageToNavigate);

        public TermsDatagridDevexpress()
        {
            // Must run first: the named XAML elements used below (TermsGridControl,
            // TermsTableView, the columns and menu items) are only assigned once
            // InitializeComponent has run.
            this.InitializeComponent();

            // Any failure while capturing the layout is ignored, so construction continues.
            // _defaultGridControlLayout may then hold an empty or partial stream, which
            // OnRestoreLayout tolerates because it also ignores restore errors.
            try
            {
                if (PreviousLanguages == null)
                {
                    PreviousLanguages = new List<Language> { };
                }

                // The MemoryStream is kept for the control's whole life. Saving leaves its
                // position at the end, which is why OnRestoreLayout sets Position to 0 before each
                // read.
                _defaultGridControlLayout = new System.IO.MemoryStream();
                TermsGridControl.SaveLayoutToStream(_defaultGridControlLayout);
            }
            catch (Exception) { }

            // A WPF context menu is shown in its own popup outside this control's visual tree.
            // Giving it the control's name scope lets names and ElementName bindings inside the
            // menu resolve against this control's elements.
            NameScope.SetNameScope(this.TermsGridControlContextMenu, NameScope.GetNameScope(this));
            // XtraLocalizer<T>.Active is static. Assigning it replaces the grid string localizer
            // for every DevExpress grid in the process, not only this one.
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.Xpf.Grid.GridControlStringId>.Active
                = new CustomGridResourceText();

            // Registers SearchControlFocus as this control's focus action. It focuses the search
            // box if one exists, or opens the search panel otherwise.
            this.SetFocusOnUIElement(
                new System.Action(() =>
                {
                    SearchControlFocus(null);
                }));

            //Hides some UI options
            if (Program.Ralsaren)
            {
                TranslationInPivotColumn.ShowInColumnChooser = false;
                TranslationInWorkingColumn.ShowInColumnChooser = false;
                MCColumn.ShowInColumnChooser = false;
                IsConsolidatedColumn.ShowInColumnChooser = false;
            }

            // Only when neither Program.Zaldatix nor Program.Ralsaren is set does the grid get the
            // style resource named GridControlStyleDevExpress_SaveLayout. TryFindResource returns
            // null when the key is absent, and any error is logged rather than thrown, so the grid
            // keeps its default style in that case.
            if (!Program.Zaldatix && !Program.Ralsaren && this.TermsGridControl != null)
            {
                try
                {
                    var res = this.TryFindResource("GridControlStyleDevExpress_SaveLayout");

                    if (res != null)
                    {
                        this.TermsGridControl.Style = res as Style;
                    }
                }
                catch (Exception ex)
                {
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                }
            }

        }

        /// <summary>
        /// Must be called once after construction and before the control is used. base.Init stores
        /// the data store that every handler reads, then InitViewModel subscribes to language
        /// changes, fills the view model and creates the commands. The method always returns true.
        /// </summary>
        public bool Init(System.Windows.Window owner, DataStore dataStore, Language languageToFilter,
                                            bool isFromQualityValidation = false)
        {
            base.Init(dataStore);
            _owner = owner;

            this.internalLanguage = languageToFilter;

            InitViewModel(languageToFilter, isFromQualityValidation);
            return true;
        }
        /// <summary>
        /// Raised by MyMenuItem_Click with the selected term's translation and the chosen language.
        /// When nothing is subscribed, the click does nothing beyond the lookup.
        /// </summary>
        internal event TranslationNavigationEventHandler NavigateToTermInLanguage;
        /// <summary>
        /// Order matters here. The engine and terms are pushed into the view model before the
        /// commands are built, and the commands exist before visibility and row-editing handlers
        /// are adjusted. The adjustments read ViewModel.CanAddNewRowsInList and the active user's
        /// privileges.
        /// </summary>
        private void InitViewModel(Language languageToFilter, bool isFromQualityValidation)
        {
            ((ObservableCollection<Language>)this.dataStore.OtherLanguages).CollectionChanged += Otherlanguages_CollectionChanged;

            if (dataStore != null)
            {
                this.ViewModel.Engine = this.dataStore.Engine;
            }
            // When the engine keeps an observable term collection, the grid binds to that same
            // instance, so engine insertions and removals appear live. Otherwise it gets a new
            // ObservableCollection filled from a snapshot of Terms.Values, and later changes to
            // the engine's term set do not change that list.
            if (this.dataStore.Engine.Terms.WorksAsObservable && this.dataStore.Engine.Terms.ObservableCollection != null)
            {
                this.ViewModel.Terms = this.dataStore.Engine.Terms.ObservableCollection;
            }
            else
            {
                this.ViewModel.Terms = new ObservableCollection<Term>(this.dataStore.Engine.Terms.Values);
            }

            this.ViewModel.LanguageToFilter = languageToFilter;
            this.ViewModel.WorkingLanguageInEngine = this.dataStore.Engine.WorkingLanguage;

            // Both flags fall back to false when there is no active user or the user has no
            // privileges object.
            this.ViewModel.CanAutoConsolidateTerms = this.dataStore.Engine.ActiveUser != null && this.dataStore.Engine.ActiveUser.Privileges != null && this.dataStore.Engine.ActiveUser.Privileges.AutoConsolidateNewTerms;
            this.ViewModel.CanImportFromExcel = this.dataStore.Engine.ActiveUser != null && this.dataStore.Engine.ActiveUser.Privileges != null && this.dataStore.Engine.ActiveUser.Privileges.CanImportFromExcel;

            // Each command pairs a handler in this class with an optional can-execute method. The
            // CanExecute methods below depend on the current selection, so
            // TermsGridControl_CurrentItemChanged asks the view model to re-evaluate them as the
            // selection moves.
            this.ViewModel.ViewTranslationCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteViewTranslationCommand,
                        (object param) =>
            {
                OnViewTranslationCommand(param);
            });

            this.ViewModel.AddTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                this.CanExecuteAddCommand,
                (object param) =>
                {
                    OnAddTermCommand(param);
                });

            this.ViewModel.AddSynonymCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteAddSynonymCommand,
                        (object param) =>
            {
                OnCreateSynonymCommand(param);
            });
            // Association creation deliberately uses the same enable rule as synonym creation,
            // CanExecuteAddSynonymCommand. Both therefore require a single selected term that is
            // not itself a synonym.
            this.ViewModel.AddAssociationCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteAddSynonymCommand,
                        (object param) =>
            {
                OnCreateAssociationCommand(param);
            });
            this.ViewModel.EditTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteEditCommand,
                        (object param) =>
                        {
                            OnEditTermCommand(param);
                        });

            this.ViewModel.DeleteTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteDeleteCommand,
                        (object param) =>
            {
                OnDeleteTermsCommand(param);
            });

            this.ViewModel.DuplicateTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteDuplicateCommand,
                        (object param) =>
            {
                OnDuplicateTermCommand(param);
            });

            // Copy, export, import, consolidation, refresh and layout restore are built without a
            // can-execute method. Their handlers do their own empty-selection or empty-collection
            // checks.
            this.ViewModel.CopyToClipboardCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
            {
                OnCopyToClipboardCommand(param);
            });

            this.ViewModel.ExportToWordCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
                        {
                            OnExportToWord(param);
                        });

            this.ViewModel.ImportFromExcelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
                        {
                            OnImportFromExcel(param);
                        });

            this.ViewModel.SynchronizePropertiesCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteSynchronizePropertiesCommand,
                        (object param) =>
            {
                OnSynchronizeProperties(param);
            });

            this.ViewModel.ConsolidateTermsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
                        {
                            OnConsolidateTerms(param);
                        });
            this.ViewModel.CheckConsolidationsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
            {
                OnCheckConsolidationIssues(param);
            });
            // Inserting properties uses the edit rule: there must be a selection and the new-item
            // row must not be focused.
            this.ViewModel.InsertPropertiesCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteEditCommand,
                        (object param) =>
            {
                OnImportProperties(param);
            });
            this.ViewModel.SendTermsToValidateCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        this.CanExecuteSendTermsToValidateCommand,
                        (object param) =>
            {
                OnSendTermsToValidate(param);
            });

            this.ViewModel.RefreshCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                        (object param) =>
            {
                OnRefreshCommand(param);
            });

            this.ViewModel.RestoreGridLayoutCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(
                (object param) =>
                {
                    OnRestoreLayout(param);
                });

            // Quality-validation mode turns the grid into a review list: the validation column is
            // shown, editing, synonym, translation, property and consolidation entries are hidden
            // along with their separators, and the button bar is collapsed. EditTermCommand is
            // also set to null, so nothing bound to it can start an edit.
            if (isFromQualityValidation)
            {
                this.ViewModel.MustShowValidationColumn = isFromQualityValidation;
                AddTermItem.Visibility = Visibility.Collapsed;
                EditTermMenuItem.Visibility = Visibility.Collapsed;
                AddSynonymItem.Visibility = Visibility.Collapsed;
                DeleteTermMenuItem.Visibility = Visibility.Collapsed;
                DuplicateTermMenuItem.Visibility = Visibility.Collapsed;
                ViewTranslationTermsMenuItem.Visibility = Visibility.Collapsed;
                Shortcut_ViewTranslationTermsMenuItem.Visibility = Visibility.Collapsed;
                InsertPropertiesMenuItem.Visibility = Visibility.Collapsed;
                ConsolidateTermsMenuItem.Visibility = Visibility.Collapsed;
                CheckConsolidationsMenuItem.Visibility = Visibility.Collapsed;
                SeparatorUsers1.Visibility = Visibility.Collapsed;
                SynchronizePropertiesSeparator.Visibility = Visibility.Collapsed;
                TranslationsSeparator.Visibility = Visibility.Collapsed;
                ConsolidateTermsSeparator.Visibility = Visibility.Collapsed;
                PreChargePropertiesSeparator.Visibility = Visibility.Collapsed;
                ButtonsGrid.Visibility = Visibility.Collapsed;
                this.ViewModel.EditTermCommand = null;
            }
            else
            {
                this.ViewModel.MustShowValidationColumn = isFromQualityValidation;
                ButtonsGrid.Visibility = Visibility.Visible;
            }

            // In the Zaldatix build, the validation column and menu entry follow the
            // CanSendTermsToValidate privilege. This overrides the isFromQualityValidation value
            // set just above, whenever an active user exists.
            if (Program.Zaldatix)
            {
                // The null-conditional chain only guards the data store, engine and user.
                // Privileges itself is read without a null check.
                if (dataStore?.Engine?.ActiveUser != null)
                {
                    this.ViewModel.MustShowValidationColumn = dataStore.Engine.ActiveUser.Privileges.CanSendTermsToValidate;
                }
            }

            // Each handler is removed before it is added so that a second call to Init cannot
            // attach it twice. The inline-add handlers are attached only when the view model
            // allows new rows, so without that flag the new-item row logic in this class never
            // runs.
            if (TermsTableView != null)
            {
                TermsTableView.AddingNewRow -= TermsTableView_AddingNewRow;
                TermsTableView.ValidateRow -= TermsTableView_ValidateRow;
                TermsTableView.InvalidRowException -= TermsTableView_InvalidRowException;
                TermsTableView.FocusedRowChanged -= TermsTableView_FocusedRowChanged;
                if (ViewModel.CanAddNewRowsInList)
                {
                    TermsTableView.AddingNewRow += TermsTableView_AddingNewRow;
                    TermsTableView.ValidateRow += TermsTableView_ValidateRow;
                    TermsTableView.InvalidRowException += TermsTableView_InvalidRowException;
                    TermsTableView.FocusedRowChanged += TermsTableView_FocusedRowChanged;
                }
            }

            // With Program.Zaldatix set, the two description columns take headers from the
            // ScopeNote resources instead of their XAML headers.
            if (Program.Zaldatix)
            {
                if (DescriptionColumn != null)
                {
                    DescriptionColumn.Header = Properties.DatagridResources.ScopeNoteColumn_Zaldatix;
                }

                if (DescriptionInEnglishColumn != null)
                {
                    DescriptionInEnglishColumn.Header = Properties.DatagridResources.ScopeNoteBColumn_Zaldatix;
                }
            }

        }

        /// <summary>
        /// Adds one LanguageMenuItem under the translation shortcut submenu. Null languages produce
        /// nothing, and addedLanguages is created on demand through the ref parameter. With a
        /// filter language set, a language is skipped if it is already in the set or has the same
        /// InternalCode as the filter. With no filter language, the condition is true for every
        /// non-null language, whether or not the set already holds it.
        /// </summary>
        private void CheckIfBuildShortcutForLanguage(Language language, ref HashSet<Language> addedLanguages)
        {
            if (language != null)
            {
                if (addedLanguages == null)
                {
                    addedLanguages = new HashSet<Language>();
                }
                if (this.ViewModel.LanguageToFilter == null || (!addedLanguages.Contains(language)
                    && this.ViewModel.LanguageToFilter.InternalCode != language.InternalCode))
                {
                    LanguageMenuItem menuItem = new LanguageMenuItem(language);
                    menuItem.Click += MyMenuItem_Click;
                    Shortcut_ViewTranslationTermsMenuItem.Items.Add(menuItem);
                    addedLanguages.Add(language);
                }
            }
        }

        /// <summary>
        /// Looks up the selected term's translation in the language carried by the clicked
        /// LanguageMenuItem. If one exists, NavigateToTermInLanguage is raised so a subscriber can
        /// move to it. If none exists, a warning names the term and the language. Nothing happens
        /// without a selected term.
        /// </summary>
        private void MyMenuItem_Click(object sender, RoutedEventArgs e)
        {

            if (sender != null && sender is LanguageMenuItem && this.ViewModel.SelectedTerm != null)
            {
                LanguageMenuItem menuItem = (LanguageMenuItem)sender;

                if (menuItem != null && menuItem.MyLanguage != null)
                {
                    var translationTerm = this.ViewModel.SelectedTerm.GetTranslationTerm(menuItem.MyLanguage);
                    if (translationTerm != null)
                    {
                        if (NavigateToTermInLanguage != null)
                        {
                            NavigateToTermInLanguage(translationTerm, menuItem.MyLanguage);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.TRANSLATION_NOT_FOUND_FORMAT,
                            this.ViewModel.SelectedTerm.NormalizedNameFormat, menuItem.MyLanguage.WordLanguage),
                            Program.AssemblyTitle,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds the translation shortcut submenu from scratch. The working language is tried
        /// first, then the pivot language, then each entry of otherVisibleLanguages in order. All
        /// of them share one HashSet, so each language normally appears once and the filter
        /// language is left out.
        /// </summary>
        internal void BuildShortcutsForTranslation(List<Language> otherVisibleLanguages)
        {
            if (Shortcut_ViewTranslationTermsMenuItem != null && Shortcut_ViewTranslationTermsMenuItem.Items != null
                && Shortcut_ViewTranslationTermsMenuItem.Items.Count > 0)
            {
                Shortcut_ViewTranslationTermsMenuItem.Items.Clear();
            }

            HashSet<Language> addedLanguages = new HashSet<Language>();

            CheckIfBuildShortcutForLanguage(this.dataStore.Engine.WorkingLanguage, ref addedLanguages);
            CheckIfBuildShortcutForLanguage(this.dataStore.Engine.PivotLanguage, ref addedLanguages);

            if (otherVisibleLanguages != null && otherVisibleLanguages.Count > 0)
            {
                foreach (Language item in otherVisibleLanguages)
                {
                    CheckIfBuildShortcutForLanguage(item, ref addedLanguages);
                }
            }

        }

        /// <summary>
        /// The parameter is ignored. If the table view already has a search control it receives
        /// focus; otherwise the search panel is shown, which creates one.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (TermsTableView != null)
            {
                if (TermsTableView.SearchControl != null)
                {
                    TermsTableView.SearchControl.Focus();
                }
                else
                {
                    TermsTableView.ShowSearchPanel(true);
                }

            }
        }

        /// <summary>
        /// Runs on every context-menu opening. When Program.ZaldatixOrRalsaren is set, the
        /// restore-layout entry and its separator are collapsed; this handler never makes them
        /// visible again.
        /// </summary>
        private void TermsTableView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (Program.ZaldatixOrRalsaren)
            {
                this.RestoreLayoutSeparator.Visibility = Visibility.Collapsed;
                this.RestoreGridLayoutMenuItem.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// May run more than once, for example when the control is reloaded into the tree.
        /// AddLanguageColumnsDynamically only adds columns for languages that lack one, so repeated
        /// loads do not duplicate columns.
        /// </summary>
        private void TermsDataGridView_Loaded(object sender, RoutedEventArgs e)
        {
            if (PreviousLanguages == null)
            {
                PreviousLanguages = new List<Language> { };
            }

            AddLanguageColumnsDynamically();
        }

        /// <summary>
        /// Delegates search-panel filtering for each row to DevExpressExtensions. It passes the
        /// term column, the Japanese flag of the data store and the filter language.
        /// searchRegexCompiled is passed by ref so the helper can keep a regex in this field across
        /// rows and calls.
        /// </summary>
        private void TermsGridControl_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (this.dataStore != null && e != null)
            {
                DevExpressExtensions.OnCustomRowFilterNeeded(e, this.TermColumn, false, this.dataStore.IsJapanese,
                                                                                this.ViewModel?.LanguageToFilter, ref searchRegexCompiled);
            }
        }

        private Regex searchRegexCompiled;

        /// <summary>
        /// A row counts as being edited when an editor is active or the focused row is the
        /// AutoCreatedTerm placeholder. In that state, keys move the user through the two-column
        /// new-row flow: Tab goes from the term column to the pivot translation column, then leaves
        /// the row, and Return or Down leaves the row. Setting Handled stops the grid's own
        /// navigation for those keys.
        /// </summary>
        private void TermsTableView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool isEditionMode = (this.TermsTableView.ActiveEditor != null) ||
                        (this.TermsTableView.FocusedRow != null && this.TermsTableView.FocusedRow is AutoCreatedTerm);
            if (isEditionMode)
            {
                if (e.Key == Key.Tab)
                {
                    if (TermsGridControl.CurrentColumn == TermColumn)
                    {
                        NewRow_SetFocusOnColumn(TranslationInPivotColumn);
                        e.Handled = true;
                    }
                    else if (TermsGridControl.CurrentColumn == TranslationInPivotColumn)
                    {
                        NewRow_QuitFocus();
                        e.Handled = true;
                    }
                }
                else if (e.Key == Key.Return || (e.Key == Key.Down && !(TermsTableView.ActiveEditor is ComboBoxEdit)))
                {
                    NewRow_QuitFocus();
                    e.Handled = true;
                }
            }
            else
            {
                // Outside edit mode, pressing Return in the search panel offers to create a noun
                // with the searched text. This needs the Zaldatix build, the CanManageTerms
                // privilege, and a shown language that is either the working language or the pivot
                // language with CanManagePivot.
                if (Program.Zaldatix && sender != null)
                {
                    if (internalLanguage != null && this.dataStore != null && this.dataStore.Engine != null
                        && this.dataStore.Engine.ActiveUser != null && this.dataStore.Engine.ActiveUser.Privileges != null
                        && this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms)
                    {
                        if ((this.internalLanguage.JC == this.dataStore.Engine.WorkingLanguage.JC) ||
                            (this.internalLanguage.JC == this.dataStore.Engine.PivotLanguage.JC && this.dataStore.Engine.ActiveUser.Privileges.CanManagePivot))
                        {
                            if (e.Key == Key.Return)
                            {
                                var textToTerm = ((DataViewBase)sender).SearchString;
                                if (!string.IsNullOrWhiteSpace(textToTerm))
                                {
                                    // Case-insensitive exact comparison of NormalizedName among
                                    // noun terms in the shown language. For example, searching
                                    // "pump" matches an existing noun "Pump", but not "pumps" and
                                    // not a verb "pump".
                                    var firstTermFound = internalLanguage.Terms().Where(
                                        term => term.Kind == this.dataStore.Engine.NounType &&
                                                string.Compare(term.NormalizedName, textToTerm, true) == 0).FirstOrDefault();

                                    // If no noun matches, the user is asked whether to create one.
                                    // Yes inserts it and returns without marking the key handled,
                                    // and No falls through the same way. If a noun already exists,
                                    // Handled is set so the grid does not act on that Return.
                                    if (firstTermFound == null)
                                    {
                                        if (System.Windows.MessageBox.Show(
                                            String.Format(Cake.DomainReuser.Properties.Resources.AUTO_CREATE_TERM_QUESTION_FORMAT, textToTerm,
                                                            dataStore.Engine.NounType.DescriptionFormat,
                                                            internalLanguage.WordLanguage),
                                            Program.AssemblyTitle,
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Question,
                                            MessageBoxResult.Yes) == MessageBoxResult.Yes)
                                        {
                                            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                                            //First we create the term...
                                            var newTerm = this.dataStore.Vocabulary.InserTerm_Light(textToTerm, this.dataStore.Engine.NounType,
                                                                this.internalLanguage, Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(textToTerm));

                                            Mouse.OverrideCursor = null;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        e.Handled = true;
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deferred at ContextIdle so it runs after the grid has finished handling the current key,
        /// focus or validation event. Setting the column immediately could be undone by that
        /// handling. ShowEditor then opens the editor on the chosen column.
        /// </summary>
        private void NewRow_SetFocusOnColumn(GridColumn columnToFocus)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                TermsGridControl.CurrentColumn = columnToFocus;
                TermsTableView.ShowEditor();
            }), DispatcherPriority.ContextIdle);

        }

        /// <summary>
        /// Also deferred until the grid is idle. It closes the active editor and moves focus to row
        /// handle 0, the first data row, which takes focus off the new-item row and lets the grid
        /// commit or validate it.
        /// </summary>
        private void NewRow_QuitFocus()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                TermsTableView.CloseEditor();
                TermsTableView.FocusedRowHandle = 0;
            }), DispatcherPriority.ContextIdle);

        }

        /// <summary>
        /// Only the new-item row holding an AutoCreatedTerm is checked, and other rows pass
        /// untouched. A blank name is rejected with FIELD_CANNOT_BE_EMPTY. Otherwise
        /// Vocabulary.ValidateTerm decides. On success the placeholder is removed, the real term is
        /// inserted and linked to any translation given, and focus returns to the new-item row for
        /// the next entry. On failure the row stays invalid with an explanatory message.
        /// </summary>
        private void TermsTableView_ValidateRow(object sender, GridRowValidationEventArgs e)
        {
            if (e.RowHandle == GridControl.NewItemRowHandle && e.Row != null && e.Row is AutoCreatedTerm)
            {
                AutoCreatedTerm rowDataContext = (AutoCreatedTerm)e.Row;

                if (string.IsNullOrWhiteSpace(rowDataContext.NormalizedNameFormat))
                {
                    e.IsValid = false;
                    e.ErrorContent = Cake.DomainReuser.Properties.Resources.FIELD_CANNOT_BE_EMPTY;
                }
                else
                {


                    Mouse.OverrideCursor = Cursors.Wait;

                    List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> result = null;
                    Term lastFoundTerm = null;
                    string normalizedNameConstrainResolution = string.Empty;

                    // ValidateTerm receives the typed name, kind and language. When it fails
                    // because the name clashes, lastFoundTerm holds the existing term, which picks
                    // the 'already exists' message below.
                    if (this.dataStore.Vocabulary.ValidateTerm(null, rowDataContext.NormalizedNameFormat, rowDataContext.Kind,
                                                        null, false, out result, null, null, null, out lastFoundTerm,
                                                        out normalizedNameConstrainResolution, rowDataContext.Language))

                    {
                        // The placeholder may already sit in ViewModel.Terms. Removing it before
                        // insertion keeps the list from showing both it and the real term.
                        if (lastAutoCreatedTerm != null && ViewModel.Terms.Contains(lastAutoCreatedTerm))
                        {
                            ViewModel.Terms.Remove(lastAutoCreatedTerm);
                        }

                        //First we create the term...
                        var newTerm = this.dataStore.Vocabulary.InserTerm_Light(rowDataContext.NormalizedNameFormat,
                                                                                rowDataContext.Kind, rowDataContext.Language,
                                                                                Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(rowDataContext.NormalizedNameFormat));

                        //And we create the translation if specified...
                        bool somethingChanged = false;
                        // The pivot translation wins: if both translations were filled in, only
                        // the pivot link is built. The argument order differs on purpose. With a
                        // pivot translation the new term is passed first, while a working-language
                        // translation is passed first and the new term second.
                        if (rowDataContext.TranslationInPivot != null)
                        {
                            somethingChanged = this.dataStore.Engine.BuildOrUpdateTranslation(newTerm, rowDataContext.TranslationInPivot, true, true);
                        }
                        else if (rowDataContext.TranslationInWorking != null)
                        {
                            somethingChanged = this.dataStore.Engine.BuildOrUpdateTranslation(rowDataContext.TranslationInWorking, newTerm, true, true);
                        }

                        AfterAddingOperations(newTerm);

                        // Deferred so the grid has processed the committed row before focus goes
                        // back to the new-item row, ready for the next term to be typed.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            TermsTableView.FocusedRowHandle = GridControl.NewItemRowHandle;
                        }), DispatcherPriority.ContextIdle);

                    }
                    else
                    {
                        e.IsValid = false;

                        if (lastFoundTerm != null)
                        {
                            string errorContent = string.Empty;

                            // Without a language on the row, the message only names the term. With
                            // a language, the language's display name is added, for example "X
                            // already exists in <WordLanguage>".
                            if (rowDataContext.Language == null)
                            {
                                errorContent =
                                    string.Format(Cake.DomainReuser.Properties.Resources.VALIDATE_TERM_ALREADY_EXISTS_KO_FORMAT,
                                                                                    rowDataContext.NormalizedNameFormat);
                            }
                            else
                            {
                                errorContent =
                                    string.Format(Cake.DomainReuser.Properties.Resources.VALIDATE_TERM_ALREADY_EXISTS_IN_LANGUAGE_KO_FORMAT,
                                                                                rowDataContext.NormalizedNameFormat,
                                                                                rowDataContext.Language.WordLanguage);
                            }

                            e.ErrorContent = errorContent;
                        }
                        else
                        {
                            e.ErrorContent = Cake.DomainReuser.Properties.Resources.VALIDATE_TERM_ERROR_GENERIC;
                        }
                    }

                    // Reached on both the success and failure paths, after the optional 'already
                    // exists' lookup, to clear the wait cursor set above.
                    Mouse.OverrideCursor = null;
                }

            }
        }

        /// <summary>
        /// Fires when the grid rejects the new row. The validation text becomes the error window's
        /// caption, and editing goes back to the term column so the user can correct the name.
        /// </summary>
        private void TermsTableView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.ErrorText))
            {
                e.WindowCaption = e.ErrorText;
                NewRow_SetFocusOnColumn(this.TermColumn);

            }
        }

        /// <summary>
        /// Row handle seen by the previous FocusedRowChanged, starting at -1. Comparing against it
        /// lets the handler open the term editor only when focus newly arrives at the new-item row.
        /// </summary>
        private int _lastRowHandled = -1;

        /// <summary>
        /// Supplies the object the grid edits in its new-item row: an AutoCreatedTerm tied to the
        /// view model's engine and filter language. It is kept in lastAutoCreatedTerm so
        /// ValidateRow can remove it from the list later.
        /// </summary>
        private void TermsTableView_AddingNewRow(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            lastAutoCreatedTerm = new AutoCreatedTerm(this.ViewModel.Engine, this.ViewModel.LanguageToFilter);
            e.NewObject = lastAutoCreatedTerm;
            TermsTableView.FocusedRowHandle = GridControl.NewItemRowHandle;
        }

        /// <summary>
        /// Example: focus moves from row 3 to the new-item row. _lastRowHandled is 3, which differs
        /// from NewItemRowHandle, so the term column editor opens. A second event while the
        /// new-item row stays focused finds them equal and does nothing. The field is updated on
        /// every call.
        /// </summary>
        private void TermsTableView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (TermsTableView != null && TermsTableView.FocusedRowHandle == GridControl.NewItemRowHandle
                && _lastRowHandled != TermsTableView.FocusedRowHandle)
            {
                NewRow_SetFocusOnColumn(TermColumn);
            }

            _lastRowHandled = TermsTableView.FocusedRowHandle;
        }
        /// <summary>
        /// Same rule as duplicating, with two additions: a single SelectedTerm must exist, and
        /// get_IsSynonym(null) must be false. A synonym therefore cannot receive further synonyms
        /// or associations from here.
        /// </summary>
        private bool CanExecuteAddSynonymCommand(object a)
        {
            return CanExecuteDuplicateCommand(a) && this.ViewModel.SelectedTerm != null && this.ViewModel.SelectedTerm.get_IsSynonym(null) == false;
        }
        /// <summary>
        /// Disabled while the new-item row is focused. Otherwise it needs either a single
        /// SelectedTerm, or a filter language together with a non-empty SelectedTerms list. No
        /// privilege is checked here; EditSingleTerm decides read-only mode instead.
        /// </summary>
        private bool CanExecuteEditCommand(object a)
        {
            bool canEdit = false;

            if (TermsTableView.FocusedRowHandle != GridControl.NewItemRowHandle) //To avoid problems with new rows
            {
                if ((this.ViewModel.LanguageToFilter != null && this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0) ||
                    (this.ViewModel.SelectedTerm != null))
                {
                    canEdit = true;
                }
            }

            return canEdit;
        }
        /// <summary>
        /// Disabled on the new-item row and when nothing is selected. With Program.Zaldatix set, a
        /// pivot-language grid needs CanManageTerms, CanManagePivot and CanEditPivotTerms all true.
        /// A grid filtered to the working language needs CanManageTerms. Any other language gives
        /// false. Without that flag, any selection enables it.
        /// </summary>
        private bool CanExecuteDuplicateCommand(object a)
        {
            bool canEdit = false;

            if (TermsTableView.FocusedRowHandle != GridControl.NewItemRowHandle) //To avoid problems with new rows
            {
                if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0 ||
                this.ViewModel.SelectedTerm != null)
                {
                    if (Program.Zaldatix)
                    {
                        if (ViewModel.IsPivotLanguage)
                        {
                            canEdit = this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms &&
                                            this.dataStore.Engine.ActiveUser.Privileges.CanManagePivot &&
                                            this.dataStore.Engine.ActiveUser.Privileges.CanEditPivotTerms;
                        }
                        else if (this.ViewModel.LanguageToFilter != null && this.ViewModel.LanguageToFilter != null
                            && this.dataStore.Engine != null && this.dataStore.Engine.WorkingLanguage != null
                            && this.ViewModel.LanguageToFilter.InternalCode == this.dataStore.Engine.WorkingLanguage.InternalCode)
                        {
                            canEdit = this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms;
                        }
                    }
                    else
                    {
                        canEdit = true;
                    }
                }
            }

            return canEdit;
        }
        /// <summary>
        /// Passes isEdit false, so the selection is not required for adding; only the language and
        /// privilege rules of CanExecuteAddOrEditCommand apply.
        /// </summary>
        private bool CanExecuteAddCommand(object a)
        {
            return CanExecuteAddOrEditCommand(isEdit: false);
        }
        /// <summary>
        /// Needs a view model, data store, engine and working language, plus either a non-empty
        /// SelectedTerms list or a single term with a filter language. The grid must show the pivot
        /// language or the working language, and the active user must hold CanManageTranslations.
        /// With no active user it stays false.
        /// </summary>
        private bool CanExecuteViewTranslationCommand(object a)
        {
            bool canView = false;

            if (this.ViewModel != null && this.dataStore != null && this.dataStore.Engine != null
                && this.dataStore.Engine.WorkingLanguage != null)
            {
                if ((this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0) || (this.ViewModel.SelectedTerm != null
                    && this.ViewModel.LanguageToFilter != null))
                {
                    if ((this.ViewModel.IsPivotLanguage) ||
                            (this.ViewModel.LanguageToFilter != null && this.ViewModel.LanguageToFilter.InternalCode == this.dataStore.Engine.WorkingLanguage.InternalCode))
                    {
                        if (this.dataStore.Engine.ActiveUser != null)
                        {
                            canView = this.dataStore.Engine.ActiveUser.Privileges.CanManageTranslations;
                        }
                    }
                }
            }

            return canView;
        }
        /// <summary>
        /// With isEdit false the first clause is already true, so the selection is never needed for
        /// adding. With Program.Zaldatix set, a pivot-language grid always allows it, a
        /// working-language grid needs CanManageTerms, and any other language gives false. Without
        /// that flag it always allows it.
        /// </summary>
        private bool CanExecuteAddOrEditCommand(bool isEdit)
        {
            bool canEdit = false;

            if (!isEdit || (isEdit && this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0) || (this.ViewModel.SelectedTerm != null))
            {

                if (Program.Zaldatix)
                {
                    if (this.ViewModel.IsPivotLanguage)
                    {
                        if (isEdit)
                        {
                            canEdit = true;
                        }
                        else
                        {
                            canEdit = true;
                        }
                    }
                    else if (this.ViewModel.LanguageToFilter != null
                            && this.dataStore.Engine != null && this.dataStore.Engine.WorkingLanguage != null
                            && this.ViewModel.LanguageToFilter.InternalCode == this.dataStore.Engine.WorkingLanguage.InternalCode)
                    {
                        canEdit = this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms;
                    }
                }
                else
                {
                    canEdit = true;
                }
            }

            return canEdit;
        }
        /// <summary>
        /// Mirrors CanExecuteDuplicateCommand: no new-item row, some selection, and with
        /// Program.Zaldatix set the same pivot and working-language privilege rules.
        /// </summary>
        private bool CanExecuteDeleteCommand(object a)
        {
            bool canEdit = false;

            if (TermsTableView.FocusedRowHandle != GridControl.NewItemRowHandle) //To avoid problems with new rows
            {
                if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0 ||
                this.ViewModel.SelectedTerm != null)
                {
                    if (Program.Zaldatix)
                    {
                        if (ViewModel.IsPivotLanguage)
                        {
                            canEdit = this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms &&
                                            this.dataStore.Engine.ActiveUser.Privileges.CanManagePivot &&
                                            this.dataStore.Engine.ActiveUser.Privileges.CanEditPivotTerms;
                        }
                        else if (this.ViewModel.LanguageToFilter != null
                            && this.dataStore.Engine != null && this.dataStore.Engine.WorkingLanguage != null
                            && this.ViewModel.LanguageToFilter.InternalCode == this.dataStore.Engine.WorkingLanguage.InternalCode)
                        {
                            canEdit = this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms;
                        }
                    }
                    else
                    {
                        canEdit = true;
                    }
                }
            }

            return canEdit;
        }

        /// <summary>
        /// Enabled by a single SelectedTerm, or by a filter language together with a non-empty
        /// SelectedTerms list. Unlike the edit rule, a focused new-item row does not disable it.
        /// </summary>
        private bool CanExecuteSynchronizePropertiesCommand(object a)
        {
            return (this.ViewModel.LanguageToFilter != null
                                      && this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0) ||
                                      (this.ViewModel.SelectedTerm != null);
        }

        /// <summary>
        /// Copies meta properties from each selected term's own artifact to the artifact of its
        /// translation in each target language. The only target is the working language stored in
        /// settings; if none is stored, the method returns silently. A property is copied only when
        /// its tag is not blank and the target has no property with that tag, so existing target
        /// values are kept.
        /// </summary>
        private void OnSynchronizeProperties(object a)
        {
            if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0)
            {
                try
                {
                    List<Language> otherLang = null;
                    // Target language read from the multi-language configuration settings of this
                    // engine. The list below exists so more targets could share the same loop and
                    // message.
                    Language alsoSynchronizeIn = KnowledgeManager.PL.MultiLanguage.MultiLanguageConfigurationWindow.GetWorkingLanguageFromSettings(this.dataStore.Engine);

                    if (alsoSynchronizeIn != null)
                    {
                        if (otherLang == null)
                        {
                            otherLang = new List<Language>();
                        }

                        if (!otherLang.Contains(alsoSynchronizeIn))
                        {
                            otherLang.Add(alsoSynchronizeIn);
                        }

                    }

                    if (otherLang != null && otherLang.Count > 0)
                    {
                        // Joins the target language names with ", " for the confirmation text,
                        // which also states how many selected terms will be processed.
                        string otherLanguageString = otherLang.Select(t => t.WordLanguage).ConcatElementsWithSeparator(", ", 3);
                        var toLog = System.Windows.Forms.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.SYNCHRONIZE_ATTRIBUTES_IN_N_LANGUAGES_QUESTION_FORMAT, this.ViewModel.SelectedTerms.Count, otherLanguageString),
                                                                        Program.AssemblyTitle,
                                                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                        System.Windows.Forms.MessageBoxIcon.Question,
                                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        if (toLog == System.Windows.Forms.DialogResult.Yes)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;

                            base.SplashNeeded_Internal(true);
                            base.SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.SYNCHRONIZING_ATTRIBUTES);

                            bool someError = false;
                            // Source artifacts are looked up once, before any copying, with
                            // createArtifactIfNotExists false. Terms without an artifact get no
                            // entry here and are skipped in the loop below.
                            Dictionary<Term, Artifact> originalTermOriginalArtifact = new Dictionary<Term, Artifact>();
                            Artifact originalArtifact = null;

                            foreach (Term term in this.ViewModel.SelectedTerms)
                            {
                                originalArtifact = this.dataStore.Engine.GetOrCreateContainerFromTermInsideOfLanguageContainer(term, createArtifactIfNotExists: false,
                                                                    insertIfContainerNotExists: false, error: ref someError);
                                if (originalArtifact != null && !originalTermOriginalArtifact.ContainsKey(term))
                                {
                                    originalTermOriginalArtifact.Add(term, originalArtifact);
                                }
                            }

                            // termsTetragonados and oldNewCatIds are built once and passed to
                            // every CopyMetaToArtifact call in the run, so state collected while
                            // copying one property is available to later copies.
                            Dictionary<string, Dictionary<string, Term>> termsTetragonados = new Dictionary<string, Dictionary<string, Term>>();
                            dataStore.Engine.CreateDictionaryTargetTerms(dataStore.Engine, ref termsTetragonados);
                            Dictionary<int, int> oldNewCatIds = new Dictionary<int, int>();

                            HashSet<Term> termsUpdated = new HashSet<Term>();

                            int numLanguage = 1;
                            int numTerms = 1;

                            Term originalTermFormTerm = null;

                            foreach (Language langToUpdate in otherLang)
                            {
                                string progressFormat = string.Format(Cake.DomainReuser.Properties.Resources.SYNCHRONIZING_TO_FORMAT, langToUpdate.WordLanguage, numLanguage, otherLang.Count);
                                base.SetStatusNeeded_Internal(progressFormat);
                                numTerms = 1;

                                foreach (Term term in this.ViewModel.SelectedTerms)
                                {
                                    // Status is refreshed on the first term and then on every
                                    // fifth. For example, with 12 selected terms it updates at
                                    // terms 1, 5 and 10 for each language.
                                    if (numTerms == 1 || numTerms % 5 == 0)
                                    {
                                        base.SetStatusNeeded_Internal(String.Format(Cake.DomainReuser.Properties.Resources.SYNCHRONIZING_TO_TERMS_FORMAT,
                                            progressFormat, numTerms, this.ViewModel.SelectedTerms.Count));
                                    }

                                    if (originalTermOriginalArtifact.TryGetValue(term, out originalArtifact) && originalArtifact != null)
                                    {
                                        if (originalArtifact.MetaProperties != null && originalArtifact.MetaProperties.Count > 0)
                                        {
                                            // A term is counted as soon as its source artifact has
                                            // properties, before checking whether a translation
                                            // exists or anything is copied. The HashSet counts a
                                            // term once even across several target languages.
                                            termsUpdated.Add(term);

                                            originalTermFormTerm = dataStore.Engine.GetTranslationTerm(term, langToUpdate);
                                            if (originalTermFormTerm != null)
                                            {
                                                // The translation's artifact is created if missing
                                                // (createArtifactIfNotExists true) but not inserted
                                                // into a container (insertIfContainerNotExists
                                                // false).
                                                Artifact artifact =
                                                    dataStore.Engine.GetOrCreateContainerFromTermInsideOfLanguageContainer(originalTermFormTerm, createArtifactIfNotExists: true,
                                                                                                    insertIfContainerNotExists: false, error: ref someError);
                                                if (artifact != null)
                                                {
                                                    foreach (Meta metaProperty in originalArtifact.MetaProperties)
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(metaProperty.TagAsString)
                                                            && artifact.get_MetaPropertiesByTagFirstMeta(metaProperty.TagAsString, false) == null)
                                                        {
                                                            Artifact.CopyMetaToArtifact(metaProperty, artifact, termsTetragonados, oldNewCatIds);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    numTerms++;
                                }

                                numLanguage++;
                            }


                            base.SetStatusNeeded_Internal(string.Empty);
                            base.SplashNeeded_Internal(false);

                            Mouse.OverrideCursor = null;

                            // The final message depends on how many distinct source terms had
                            // properties: none, exactly one, or N, where N is placed in the text.
                            if (termsUpdated.Count == 0)
                            {
                                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SYNCHRONIZE_METAPROPERTIES_SUCCESS_BUT_0, Program.AssemblyTitle,
                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            else if (termsUpdated.Count == 1)
                            {
                                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SYNCHRONIZE_METAPROPERTIES_SUCCESS_1, Program.AssemblyTitle,
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(String.Format(Cake.DomainReuser.Properties.Resources.SYNCHRONIZE_METAPROPERTIES_SUCCESS_FORMAT, termsUpdated.Count), Program.AssemblyTitle,
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    base.SetStatusNeeded_Internal(string.Empty);
                    base.SplashNeeded_Internal(false);
                    Mouse.OverrideCursor = null;
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SYNCHRONIZE_METAPROPERTIES_ERROR, Program.AssemblyTitle,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                finally
                {
                    base.SetStatusNeeded_Internal(string.Empty);
                    base.SplashNeeded_Internal(false);
                    Mouse.OverrideCursor = null;
                }

            }

        }

        /// <summary>
        /// Asks for confirmation only when exactly one term is selected; larger selections go
        /// straight to the property entry dialog. After OK, the table from GetFormattedTable is
        /// added to every selected term through AddZALDATIXProperties. The counts in the success
        /// message come from the list returned for the last term processed.
        /// </summary>
        private void OnImportProperties(object a)
        {
            if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0)
            {
                try
                {
                    bool continueProcess = true;
                    if (this.ViewModel.SelectedTerms.Count == 1)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.ADD_PROPERTIES_QUESTION_1_TERM,
                                                                        Program.AssemblyTitle,
                                                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                        System.Windows.Forms.MessageBoxIcon.Question,
                                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            continueProcess = true;
                        }
                        else
                        {
                            continueProcess = false;
                        }
                    }

                    if (continueProcess)
                    {
                        Cake.DomainReuser.Domain.Terminology.DevExpressV18.InsertAttributesByHandWindow window =
                                                    new Cake.DomainReuser.Domain.Terminology.DevExpressV18.InsertAttributesByHandWindow();
                        window.Owner = _owner;

                        bool? result = window.ShowDialog();
                        if (result.HasValue && result.Value)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;

                            List<Tuple<string, string, string, string>> ok = new List<Tuple<string, string, string, string>>();
                            foreach (Term term in this.ViewModel.SelectedTerms)
                            {
                                // GetFormattedTable is called again for each term, so every term
                                // receives a table built from the same dialog input.
                                ok = term.AddZALDATIXProperties(window.GetFormattedTable());
                            }

                            Mouse.OverrideCursor = null;
                        // One returned entry uses the singular format. Otherwise the format
                        // receives the entry count and the number of selected terms.
                        if(ok.Count == 1)
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.INSERT_METAPROPERTIES_SUCCESS_1_FORMAT,
                                                                                            this.ViewModel.SelectedTerms.Count), Program.AssemblyTitle,
                                                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.INSERT_METAPROPERTIES_SUCCESS_N_FORMAT,ok.Count,
                                                                                            this.ViewModel.SelectedTerms.Count), Program.AssemblyTitle,
                                                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.INSERT_METAPROPERTIES_ERROR, Program.AssemblyTitle,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }

        }

        /// <summary>
        /// Opens the translations dialog modally for the single SelectedTerm. The can-execute rule
        /// has already checked the translation privilege and the language.
        /// </summary>
        private void OnViewTranslationCommand(object a)
        {
            Subdomains.Thesaurus.TranslationsTermsWindow window = new Subdomains.Thesaurus.TranslationsTermsWindow();
            window.Init(this.dataStore, this.ViewModel.SelectedTerm);
            window.Owner = _owner;
            window.ShowDialog();

        }

        private void OnAddTermCommand(object a)
        {
            this.AddTerm();
        }

        /// <summary>
        /// A synonym is an equivalence relationship starting from the selected term.
        /// </summary>
        private void OnCreateSynonymCommand(object a)
        {
            this.CreateRshpForCurrentTerm(base.engine.Semantics_EquivalenceType);
        }
        /// <summary>
        /// Same relationship dialog as synonyms, but with the engine's association type.
        /// </summary>
        private void OnCreateAssociationCommand(object a)
        {
            this.CreateRshpForCurrentTerm(base.engine.Semantics_AssociationType);
        }

        private void OnEditTermCommand(object a)
        {
            this.EditTerm(isDuplicate: false, originalTerm: null);
        }
        private void OnDeleteTermsCommand(object a)
        {
            DeleteTerms();
        }
        private void OnDuplicateTermCommand(object a)
        {
            this.DuplicateTerm();
        }
        private void OnCopyToClipboardCommand(object a)
        {
            // Wait cursor around the copy, because copying many selected rows can take noticeable
            // time.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            TermsGridControl.CopySelectedItemsToClipboard();
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Exports the selection, or the single SelectedTerm when the list is empty, to a .docx
        /// table. Confirmation is asked only for one or two terms; three or more go straight to the
        /// save dialog. Any failure while building or saving is logged and reported, and the wait
        /// cursor is always cleared.
        /// </summary>
        private void OnExportToWord(object a)
        {
            List<Term> selectedTerms = this.ViewModel.SelectedTerms; ;

            if (selectedTerms == null || selectedTerms.Count == 0)
            {
                if (this.ViewModel.SelectedTerm != null)
                {
                    selectedTerms = new List<Term> { this.ViewModel.SelectedTerm };
                }
            }

            if (selectedTerms != null && selectedTerms.Count > 0 && selectedTerms != null && selectedTerms.Count > 0)
            {
                bool continueProcess = true;
                if (selectedTerms.Count < 3)
                {
                    string questionMessage = string.Empty;

                    if (selectedTerms.Count == 1)
                    {
                        questionMessage = Cake.DomainReuser.Properties.Resources.EXPORT_TERMS_QUESTION_1_TERM;
                    }
                    else
                    {
                        questionMessage = string.Format(Cake.DomainReuser.Properties.Resources.EXPORT_TERMS_QUESTION_N_TERMS_FORMAT, selectedTerms.Count);
                    }


                    if (System.Windows.Forms.MessageBox.Show(questionMessage, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        continueProcess = true;
                    }
                    else
                    {
                        continueProcess = false;
                    }
                }

                if (continueProcess)
                {
                    // OverwritePrompt asks before replacing an existing file. The dialog opens in
                    // the user's Documents folder and adds .docx when the extension is left out.
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    dlg.OverwritePrompt = true;
                    dlg.CheckPathExists = true;
                    dlg.CheckFileExists = false;
                    dlg.Filter = "Word Document (*.docx)|*.docx";
                    dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    dlg.AddExtension = true;

                    // Show save file dialog box
                    bool? result = dlg.ShowDialog();
                    if (result == true)
                    {
                        try
                        {
                            Mouse.OverrideCursor = Cursors.Wait;

                            DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                            server.CreateNewDocument();

                            // The table starts with one 3-column row, which later becomes the
                            // title. Append adds the Identifier/Term/Description header row after
                            // it, then one row per term. Final layout: title row, header row, data
                            // rows.
                            DevExpress.XtraRichEdit.API.Native.Table table = server.Document.Tables.Create(server.Document.Range.Start, 1, 3);
                            table.BeginUpdate();

                            DevExpress.XtraRichEdit.API.Native.TableRow row = table.Rows.Append();
                            DevExpress.XtraRichEdit.API.Native.TableCell cell = row.Cells[0];
                            server.Document.InsertText(cell.Range.Start, "Identifier");

                            DevExpress.XtraRichEdit.API.Native.TableCell cell2 = row.Cells[1];
                            server.Document.InsertText(cell2.Range.Start, "Term");

                            DevExpress.XtraRichEdit.API.Native.TableCell cell3 = row.Cells[2];
                            server.Document.InsertText(cell3.Range.Start, "Description");

                            cell = null;
                            cell2 = null;
                            cell3 = null;

                            DevExpress.XtraRichEdit.API.Native.TableRow rowForData;
                            foreach (Term term in selectedTerms)
                            {
                                rowForData = table.Rows.Append();

                                cell = rowForData.Cells[0];
                                server.Document.InsertText(cell.Range.Start, term.InternalCode.ToString());

                                cell2 = rowForData.Cells[1];
                                server.Document.InsertText(cell2.Range.Start, term.NormalizedName);

                                cell3 = rowForData.Cells[2];
                                // The scope note is inserted as HTML, so formatting stored in it
                                // carries over into the Word cell instead of appearing as markup
                                // text.
                                server.Document.InsertHtmlText(cell3.Range.Start, term.ScopeNote);
                            }

                            DevExpress.XtraRichEdit.API.Native.TableRow firstRow = table.FirstRow;

                            if (firstRow != null)
                            {
                                // The initial row is merged into a single cell spanning the three
                                // columns, then filled with a title. The title names the filter
                                // language when there is one and always includes the current date
                                // and time.
                                table.MergeCells(firstRow.FirstCell, firstRow.LastCell);
                                string descriptionToExport = string.Empty;
                                if (this.ViewModel.LanguageToFilter?.WordLanguage != null)
                                {
                                    descriptionToExport = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_EXPORT_LANG_FORMAT,
                                                            this.ViewModel.LanguageToFilter.WordLanguage, System.DateTime.Now);
                                }
                                else
                                {
                                    descriptionToExport = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_EXPORT_FORMAT, System.DateTime.Now);
                                }

                                server.Document.InsertText(firstRow.FirstCell.Range.Start, descriptionToExport);
                            }

                            // EndUpdate pairs with BeginUpdate above, so the table is laid out
                            // once after all rows are added instead of after each insertion.
                            table.EndUpdate();

                            server.SaveDocument(dlg.FileName, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                            server.Dispose();
                            server = null;

                            Mouse.OverrideCursor = null;
                            System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.EXPORTING_TERMS_TO_WORD_SUCCESS, Program.AssemblyTitle,
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            Mouse.OverrideCursor = null;
                            Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                            System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.EXPORTING_TERMS_TO_WORD_ERROR,
                                        Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports rows from a workbook into the working language. Row 0 is treated as a header.
        /// From row 1, six cells are read: pivot identifier, pivot term, pivot description,
        /// national term, national description and national description in English. Each row
        /// becomes a national noun, created if missing, optionally linked to an existing pivot
        /// noun. The outcome of each row is shown in ImportResultsWindow.
        /// </summary>
        private void OnImportFromExcel(object a)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.CheckPathExists = true;
            dlg.CheckFileExists = false;
            dlg.Filter = "Excel Document (*.xlsx)|*.xlsx";

            bool? result = dlg.ShowDialog();
            if (result == true)
            {

                if (MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.IMPORT_EXCEL_FILE_QUESTION_FORMAT,
                    System.IO.Path.GetFileNameWithoutExtension(dlg.FileName), dataStore.Engine.WorkingLanguage),
                    Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    DevExpress.Spreadsheet.Workbook wb = null;
                    try
                    {
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        ViewModel.LoadingDecoratorText = Cake.DomainReuser.Properties.Resources.LoadingFromExcel;
                        this.TheLoadingDecorator.IsSplashScreenShown = true;
                        wb = new DevExpress.Spreadsheet.Workbook();
                        wb.LoadDocument(dlg.FileName, DevExpress.Spreadsheet.DocumentFormat.Xlsx);

                        // The active worksheet is used, falling back to the first sheet when none
                        // is active.
                        DevExpress.Spreadsheet.Worksheet ws = wb.Worksheets.ActiveWorksheet;

                        if (ws == null)
                        {
                            ws = wb.Worksheets[0];
                        }

                        if (ws != null)
                        {
                            Import.ZaldatixImportDataSet.TermsToImportDataTable dataTable = null;

                            if (ws.Rows != null)
                            {
                                dataTable = new Import.ZaldatixImportDataSet.TermsToImportDataTable();
                                string pivotIdentifier;
                                string pivotTerm;
                                string pivotDescription;
                                string nationalTerm;
                                string nationalDescription;
                                string nationalDescriptionInEnglish;

                                Import.ZaldatixImportDataSet.TermsToImportRow newRowInput;
                                DevExpress.Spreadsheet.Row row = null;

                                // Reads at most rows 1 to 9998. The first row whose column-A
                                // identifier is blank ends the scan, as does a null row.
                                for (int rowIndex = 1; rowIndex < 9999; rowIndex++)
                                {
                                    try
                                    {
                                        row = ws.Rows[rowIndex];

                                        if (row != null)
                                        {
                                            pivotIdentifier = row[0].DisplayText;

                                            if (!string.IsNullOrWhiteSpace(pivotIdentifier))
                                            {
                                                pivotTerm = row[1].DisplayText;
                                                pivotDescription = row[2].DisplayText;
                                                nationalTerm = row[3].DisplayText;
                                                nationalDescription = row[4].DisplayText;
                                                nationalDescriptionInEnglish = row[5].DisplayText;

                                                newRowInput = dataTable.NewTermsToImportRow();
                                                newRowInput.PivotIdentifier = pivotIdentifier;
                                                newRowInput.PivotTerm = pivotTerm;
                                                newRowInput.PivotDescription = pivotDescription;
                                                newRowInput.NationalName = nationalTerm;
                                                newRowInput.NationalDescription = nationalDescription;
                                                newRowInput.NationalDescriptionInEnglish = nationalDescriptionInEnglish;

                                                dataTable.AddTermsToImportRow(newRowInput);


                                                // continue is reached only after a row has been
                                                // added. Any row without an identifier falls through
                                                // to break. An IndexOutOfRangeException also ends
                                                // the scan, while any other exception skips just
                                                // that row.
                                                continue;
                                            }

                                        }

                                        break;

                                    }
                                    catch (IndexOutOfRangeException) { break; }
                                    catch (Exception) { continue; }
                                }

                                if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                                {
                                    // Every national term is created or looked up in the engine's
                                    // working language.
                                    Language nationalLanguage = dataStore.Engine.WorkingLanguage;

                                    bool forceSynchronizeDescantions = false;

                                    Term nationalTermEntry;
                                    bool newTermForNational = false;
                                    bool newNounForPivotFound = false;

                                    Term pivotTermFound;
                                    bool createdTranslation = false;

                                    int rowCount = 1;
                                    foreach (Import.ZaldatixImportDataSet.TermsToImportRow item in dataTable)
                                    {
                                        // Progress text is refreshed every fifth row. For example,
                                        // with 12 rows it updates at rows 5 and 10.
                                        if (rowCount % 5 == 0)
                                        {
                                            ViewModel.LoadingDecoratorText = String.Format(Cake.DomainReuser.Properties.Resources.LoadingFromExcel_Format, rowCount, dataTable.Rows.Count);
                                        }

                                        if (!string.IsNullOrWhiteSpace(item.NullableNationalTerm))
                                        {
                                            // Looks up an existing noun with the trimmed name in
                                            // the working language. When none is found, a new noun
                                            // is inserted and marked new, which also lets its
                                            // descriptions be written below.
                                            nationalTermEntry = dataStore.Engine.Term(item.NullableNationalTerm.Trim(), dataStore.Engine.NounType, false, nationalLanguage);
                                            if (nationalTermEntry == null)
                                            {
                                                newTermForNational = true;
                                                nationalTermEntry = dataStore.Vocabulary.InserTerm_Light(item.NullableNationalTerm.Trim(), dataStore.Engine.NounType,
                                                                                                            nationalLanguage, Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(item.NullableNationalTerm));
                                            }
                                            else
                                            {
                                                newTermForNational = false;
                                            }

                                            if (nationalTermEntry != null)
                                            {
                                                //We store the description if needed...
                                                if (forceSynchronizeDescantions || newTermForNational)
                                                {
                                                    nationalTermEntry.ScopeNote = item.NullableNationalDescription.Trim();
                                                    nationalTermEntry.ScopeNoteB = item.NullableNationalDescriptionInEnglish.Trim();
                                                }

                                                if (newTermForNational)
                                                {
                                                    item.ImportComments = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_1_FORMAT, nationalLanguage.WordLanguage);
                                                    item.ImportState = 2; //New national
                                                }
                                                else
                                                {
                                                    item.ImportComments = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_2_FORMAT, nationalLanguage.WordLanguage);
                                                    item.ImportState = 3; //Changed  national                    
                                                }

                                                //Now we process the pivot
                                                if (!string.IsNullOrWhiteSpace(item.PivotTerm))
                                                {
                                                    // If the national term already has a pivot
                                                    // translation, that mapping is reported and left
                                                    // unchanged. Otherwise the pivot noun is looked up
                                                    // by trimmed name, and a translation is built only
                                                    // if it exists; pivot terms are never created here.
                                                    var termInPivot = nationalTermEntry.GetTranslationTerm(dataStore.Engine.PivotLanguage);
                                                    if (termInPivot != null && newNounForPivotFound == false)
                                                    {
                                                        item.TranslationState = 1; //Same translation already exists
                                                        item.TranslationComments = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_MAPPING_ALREADY_EXISTS_FORMAT,
                                                            nationalTermEntry.NormalizedNameFormat, termInPivot.NormalizedNameFormat);
                                                    }
                                                    else
                                                    {
                                                        pivotTermFound = dataStore.Engine.Term(item.PivotTerm.Trim(), dataStore.Engine.NounType, false, dataStore.Engine.PivotLanguage);
                                                        if (pivotTermFound != null)
                                                        {
                                                            createdTranslation = dataStore.Engine.BuildOrUpdateTranslation(nationalTermEntry, pivotTermFound, true, true);
                                                            if (createdTranslation)
                                                            {
                                                                item.TranslationState = 4; //New mapping created
                                                                item.TranslationComments = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_3_FORMAT, pivotTermFound.NormalizedNameFormat);
                                                            }
                                                            else
                                                            {
                                                                item.TranslationState = 1; //Same translation already exists
                                                                item.TranslationComments = Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_4;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            item.TranslationState = 1; //No translation: not found
                                                            item.TranslationComments = string.Format(Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_5_FORMAT, item.PivotTerm.Trim());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Rows whose national term cell is blank are marked as
                                            // errors and get translation state 0.
                                            item.ImportState = 1; //Error
                                            item.ImportComments = Cake.DomainReuser.Properties.Resources.TERMS_IMPORT_VERBOSE_6;
                                            item.TranslationState = 0;
                                        }


                                        rowCount++;
                                    }

                                }

                                // The results window opens whenever the sheet had rows, even if
                                // none were imported, so the user sees an empty result rather than
                                // nothing.
                                var importResultWindow = new Import.ImportResultsWindow();
                                importResultWindow.Owner = _owner;
                                importResultWindow.Init(dataTable);
                                // The cursor and splash are cleared before the modal results
                                // window opens, so they do not stay active while the user reads
                                // it.
                                Mouse.OverrideCursor = null;
                                this.TheLoadingDecorator.IsSplashScreenShown = false;
                                importResultWindow.ShowDialog();

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Mouse.OverrideCursor = null;
                        this.TheLoadingDecorator.IsSplashScreenShown = false;
                        Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                        System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.IMPORTING_TERMS_ERROR,
                                    Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    finally
                    {
                        // The workbook is disposed whether or not the import succeeded, and any
                        // error while disposing is ignored. The loading text, splash and cursor
                        // are always reset.
                        if (wb != null)
                        {
                            try
                            {
                                wb.Dispose();
                                wb = null;
                            }
                            catch (Exception)
                            {

                            }
                        }
                        ViewModel.LoadingDecoratorText = string.Empty;
                        this.TheLoadingDecorator.IsSplashScreenShown = false;
                        Mouse.OverrideCursor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rewinds the stream captured at construction and restores that layout. Restore errors are
        /// ignored and the current layout is left as it is.
        /// </summary>
        private void OnRestoreLayout(object a)
        {
            if (TermsGridControl != null && _defaultGridControlLayout != null)
            {
                try
                {
                    _defaultGridControlLayout.Position = 0;
                    TermsGridControl.RestoreLayoutFromStream(_defaultGridControlLayout);
                }
                catch (Exception)
                {

                }
            }
        }

        private void OnRefreshCommand(object a)
        {

        }

        /// <summary>
        /// Walks every engine term, not just the selection. Each term that is not consolidated, or
        /// whose MC is 0, is consolidated and grouped by language. The summary lists, per language,
        /// how many terms were consolidated and their names. With no such term, an information
        /// message says nothing was pending.
        /// </summary>
        private void OnConsolidateTerms(object a)
        {
            if (dataStore.Engine.Terms != null && dataStore.Engine.Terms.Count > 0)
            {
                Dictionary<Language, List<Term>> dict = new Dictionary<Language, List<Term>>();
                List<Term> dictList = null;

                foreach (var item in dataStore.Engine.Terms.Values)
                {
                    if (!item.IsConsolidated || item.MC == 0)
                    {
                        item.Consolidate();

                        if (dict.TryGetValue(item.Language, out dictList))
                        {
                            dictList.Add(item);
                        }
                        else
                        {
                            dict.Add(item.Language, new List<Term> { item });
                        }

                    }
                }

                if (dict == null || dict.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.NO_PENDING_TERMS_TO_CONSOLIDATE, Program.AssemblyTitle,
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    StringBuilder description = new StringBuilder();

                    description.Append(string.Format(Cake.DomainReuser.Properties.Resources.TERMS_CONSOLIDATED_IN_N_LANGUAGES_FORMAT, dict.Count));
                    description.AppendLine(string.Empty);

                    foreach (var item in dict)
                    {
                        // One line per language, for example "  ● <WordLanguage> (3): a, b, c".
                        // The names are joined with ", ", and 10 is passed as the joining helper's
                        // limit argument.
                        description.AppendLine(string.Format("  ● {0} ({1}): {2}", item.Key.WordLanguage, item.Value.Count, item.Value.Select(t => t.NormalizedNameFormat).ConcatElementsWithSeparator(", ", 10)));
                        description.AppendLine(string.Empty);
                    }

                    {
                        // MessageBoxWpf is used instead of a standard message box so the long
                        // multi-line summary can be shown with the executable's icon and owned by
                        // _owner.
                        var msg = new Cake.Utilities.MessageBoxWpf();

                        msg.Init(Cake.Utilities.Utilities.IconConverters.ImageSourceToIcon(
                                            WindowExtension.GetCurrentExeIconForWPF()),
                                     Program.AssemblyTitle,
                                     description.ToString(),
                                     System.Windows.MessageBoxButton.OK,
                                     System.Windows.MessageBoxImage.Information,
                                     null,
                                     false);

                        msg.Owner = _owner;
                        msg.ShowDialog();

                        msg = null;
                    }
                }
            }
        }

        /// <summary>
        /// Groups consolidated terms with MC above 0 by their (language, MC) pair. Any pair shared
        /// by two or more terms is reported as an issue. For example, two terms in one language
        /// that both have MC 7 produce a line reading "(MC 7-&gt;2)": the MC value, then the number
        /// of terms sharing it.
        /// </summary>
        private void OnCheckConsolidationIssues(object a)
        {
            if (dataStore.Engine.Terms != null && dataStore.Engine.Terms.Count > 0)
            {
                Dictionary<Tuple<Language, int>, List<Term>> dict = new Dictionary<Tuple<Language, int>, List<Term>>();
                List<Term> dictList = null;
                Tuple<Language, int> key;

                foreach (var item in dataStore.Engine.Terms.Values)
                {
                    if (item.IsConsolidated && item.MC > 0)
                    {
                        key = new Tuple<Language, int>(item.Language, item.MC);

                        if (!dict.TryGetValue(key, out dictList))
                        {
                            dict.Add(key, new List<Term> { item });
                        }
                        else
                        {
                            dictList.Add(item);
                        }
                    }

                }

                Dictionary<Tuple<Language, int>, List<Term>> dictErrors = new Dictionary<Tuple<Language, int>, List<Term>>();

                if (dict != null && dict.Count > 0)
                {
                    foreach (var item in dict)
                    {
                        if (item.Value != null && item.Value.Count > 1)
                        {
                            dictErrors.Add(item.Key, item.Value);
                        }
                    }
                }

                if (dictErrors == null || dictErrors.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.NO_ISSUES_IN_CONSOLIDATION, Program.AssemblyTitle,
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    StringBuilder description = new StringBuilder();

                    description.Append(Cake.DomainReuser.Properties.Resources.CONSOLIDATION_ISSUES_FOUND);
                    description.AppendLine(string.Empty);

                    foreach (var item in dictErrors)
                    {
                        description.AppendLine(string.Format("  ● {0} (MC {1}->{2}): {3}", item.Key.Item1.WordLanguage, item.Key.Item2,
                                                item.Value.Count, item.Value.Select(t => t.NormalizedNameFormat).ConcatElementsWithSeparator(", ", 10)));
                        description.AppendLine(string.Empty);
                    }

                    {
                        var msg = new Cake.Utilities.MessageBoxWpf();

                        msg.Init(Cake.Utilities.Utilities.IconConverters.ImageSourceToIcon(
                                            WindowExtension.GetCurrentExeIconForWPF()),
                                     Program.AssemblyTitle,
                                     description.ToString(),
                                     System.Windows.MessageBoxButton.OK,
                                     System.Windows.MessageBoxImage.Information,
                                     null,
                                     false);

                        msg.Owner = _owner;
                        msg.ShowDialog();

                        msg = null;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the selected terms to a quality checker. It refuses if nothing is selected or the
        /// engine has unsaved changes, then lets the user pick a checker. Each term is wrapped in a
        /// temporary artifact and converted by the visitor, and the results are serialized and
        /// compressed by Write. The file bytes go to StoreNewQualityRevision with the author id
        /// from settings.
        /// </summary>
        private void OnSendTermsToValidate(object param)
        {
            if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0)
            {

                if (!dataStore.ChangesInEngine())
                {
                    var window = new Cake.DomainReuser.ZALDATIXQualityCheckerSelector.QualityCheckerSelectorWindow();
                    bool anyQualityChecker = false;
                    // anyQualityChecker is filled by Init. When it stays false, no selector is
                    // shown and the method ends without a message.
                    window.Init(this.dataStore, ref anyQualityChecker);

                    if (anyQualityChecker)
                    {
                        window.Owner = Window.GetWindow(this);

                        Artifact artifactForKM = null;
                        bool? result = window.ShowDialog();
                        if (result.HasValue && result.Value && window.SelectedQualityChecker != null)
                        {
                            if (this.ViewModel?.SelectedTerms?.Count > 0)
                            {
                                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                                var parser =
                                    new Oslc.Km.Rshp2CakeParser.Visitor.Cake2OSLCRSHP(dataStore.Engine, false);
                                List<SRL.Artifact> artifactsOSLC = new List<SRL.Artifact>();
                                Artifact artifactVisited;
                                List<Artifact> containersCreatedForSend = new List<Artifact>();

                                foreach (var item in this.ViewModel.SelectedTerms)
                                {
                                    // Looks up the term's container artifact, creating it if
                                    // missing but not inserting it into a container.
                                    artifactVisited = dataStore.Engine.GetContainerFromTermInsideOfLanguageContainer(item, createArtifactIfNotExists: true,
                                                                                                                                    insertIfContainerNotExists: false);
                                    if (artifactVisited == null)
                                    {
                                        // Both branches build a fresh artifact of the requirement
                                        // type, named "Dummy", whose KE points at the term. Only
                                        // the second branch copies meta properties and
                                        // relationships from the existing container. Each
                                        // temporary artifact is recorded in
                                        // containersCreatedForSend.
                                        artifactForKM = new Artifact(dataStore.Engine, "Dummy", dataStore.Engine.RequirementArtifactType, string.Empty, null, item.Language, false, null, false, null, null, null, null, null, 0);
                                        (artifactForKM as KE).Term = item;
                                        artifactVisited = artifactForKM;
                                        containersCreatedForSend.Add(artifactVisited);
                                    }
                                    else
                                    {
                                        artifactForKM = new Artifact(dataStore.Engine, "Dummy", dataStore.Engine.RequirementArtifactType, string.Empty, null, item.Language, false, null, false, null, null, null, null, null, 0);
                                        if (artifactForKM != null)
                                        {
                                            artifactForKM.SetMetaProperties(artifactVisited.MetaProperties);
                                            artifactForKM.SetRSHPs(artifactVisited.RSHPs);
                                            (artifactForKM as KE).Term = item;
                                            artifactVisited = artifactForKM;
                                            containersCreatedForSend.Add(artifactVisited);
                                        }
                                    }

                                    if (artifactVisited != null && parser != null)
                                    {
                                        // For a term with a pivot translation, each relationship
                                        // of that pivot term in the thesaurus repository is
                                        // recreated on the temporary artifact. The new RSHP copies
                                        // the relationship's kind and flags, and two KEs are built
                                        // from the source's left and right KEs with the same term,
                                        // order and position.
                                        if (item.TranslationInPivot != null)
                                        {
                                            RSHP newRSHPARtifact;

                                            Cake.Engine.KE firstKE = null;
                                            Cake.Engine.KE secondKE = null;

                                            var rshpDT = this.dataStore.Rshps.GetRSHPsForRelationshipsView(item.TranslationInPivot, this.dataStore.Vocabulary.ThesaurusRepository.Artifact, null);
                                            foreach (var rshp in rshpDT)
                                            {
                                                newRSHPARtifact = new RSHP(artifactVisited, rshp.Rshp.Kind, rshp.Rshp.SubKind, rshp.Rshp.Negative, rshp.Rshp.Conditional, rshp.Rshp.Perfect_Tense, rshp.Rshp.Domain,
                                                                                                            rshp.Rshp.Power, rshp.Rshp.Perfect, rshp.Rshp.Pasive, rshp.Rshp.Question, rshp.Rshp.Rank, 0);

                                                rshp.Rshp.GetLeftAndRightKEs(ref firstKE, ref secondKE);
                                                var notNeeded = new KE(newRSHPARtifact, firstKE.Term, firstKE.Concept_order, firstKE.Position, 0.0d, 0.0d, 0);
                                                var notNeeded2 = new KE(newRSHPARtifact, secondKE.Term, secondKE.Concept_order, secondKE.Position, 0.0d, 0.0d, 0);
                                            }
                                        }
                                        artifactsOSLC.Add(parser.Visit(artifactVisited));
                                    }
                                }
                                try
                                {
                                    // Write returns the compressed file path when compression
                                    // succeeds, or the plain JSON path otherwise; the whole file
                                    // is read into memory.
                                    byte[] content = System.IO.File.ReadAllBytes(Write(artifactsOSLC));

                                    if (dataStore.ZaldatixSoapClient.StoreNewQualityRevision(Cake.DomainReuser.Properties.Settings.Default.AuthorId,
                                                                                        window.SelectedQualityChecker.Id, content))
                                    {
                                        // Temporary artifacts are removed only when the service
                                        // accepted the revision. After a failure or an exception
                                        // they remain in place.
                                        if (containersCreatedForSend?.Count > 0)
                                        {
                                            foreach (var item in containersCreatedForSend)
                                            {
                                                item.Remove();
                                            }
                                        }

                                        System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SEND_TERM_TO_VALIDATE_SUCCESS,
                                                            Program.AssemblyTitle,
                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SEND_TERM_TO_VALIDATE_FAILURE,
                                                            Program.AssemblyTitle,
                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                                    Mouse.OverrideCursor = null;
                                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SEND_TERM_TO_VALIDATE_FAILURE,
                                                            Program.AssemblyTitle,
                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                }
                                finally
                                {
                                    Mouse.OverrideCursor = null;
                                }

                            }
                        }
                    }
                
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CM_CANNOT_SENDTOVALIDATE_DUE_TO_CHANGES_ON_ENGINE,
                                            Program.AssemblyTitle,
                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.MUST_BE_SELECT_ANY_TERM_TO_SEND,
                                                            Program.AssemblyTitle,
                                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Enabled only when at least one term is selected and none of them is marked Revised. A
        /// single revised term in the selection disables sending for all of them.
        /// </summary>
        private bool CanExecuteSendTermsToValidateCommand(object obj)
        {
            if (this.ViewModel.SelectedTerms != null && this.ViewModel.SelectedTerms.Count > 0)
            {
                foreach (Term item in this.ViewModel.SelectedTerms)
                {
                    if (item.Revised)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shared follow-up after creating a term. The accent-stripping normalizer is rebuilt for
        /// the term when the indexer removes accents. Scrolling to and selecting the term is
        /// deferred to ContextIdle so the grid has first had a chance to show the new row.
        /// </summary>
        private void AfterAddingOperations(Term newTerm)
        {
            if (this.dataStore.Indexer.IndexerConfiguration != null && this.dataStore.Indexer.IndexerConfiguration.RemoveAccents)
            {
                this.dataStore.RecreateNormalizer(newTerm);
            }

            Dispatcher.BeginInvoke(new Action(() =>
            {
                TermsTableView.ScrollIntoView(newTerm);
                this.ViewModel.SelectedTerm = newTerm;
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Opens the generic term dialog in add mode for the filter language. After OK, the
        /// dialog's EditingTerm goes through AfterAddingOperations. Errors are logged and reported
        /// as CANNOT_INSERT_TERM, and the cursor is always cleared.
        /// </summary>
        private void AddTerm()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                KnowledgeManager.PL.Terminology.TermEdition.GenericTermWindow window = new KnowledgeManager.PL.Terminology.TermEdition.GenericTermWindow();
                window.Owner = _owner;
                window.Init(this.dataStore, null, true, false, this.ViewModel.LanguageToFilter, true, false);

                Mouse.OverrideCursor = null;

                bool? result = window.ShowDialog();
                if (result == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    AfterAddingOperations(window.EditingTerm);
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                Mouse.OverrideCursor = null;
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_TERM, Program.AssemblyTitle,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Opens the relationship dialog of the given type for the single selected term, with
        /// merging disabled. The merge handler is attached only for the dialog's lifetime, so the
        /// window does not keep calling this control afterwards.
        /// </summary>
        private void CreateRshpForCurrentTerm(SemanticItem rshpType)
        {
            if (this.ViewModel.SelectedTerm != null)
            {
                KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow window = new KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow();
                window.AllowMerge = false;
                window.MergeTerm_WithPreview += MergeTerm_WithPreview;
                window.Init(this.dataStore, rshpType, this.ViewModel.SelectedTerm, null, false, null, 0d, 0d);

                window.ShowDialog();

                window.MergeTerm_WithPreview -= MergeTerm_WithPreview;
            }
        }

        /// <summary>
        /// Chooses the MergeTerms overload by which KEs were supplied: both, only the source, or
        /// neither. OK returns true with cancel false. Any other result returns false with cancel
        /// true.
        /// </summary>
        private bool MergeTerm_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            bool merged = false;
            cancel = false;

            KnowledgeManager.PL.Thesaurus.Terms.MergeTerms mergeTerms = new KnowledgeManager.PL.Thesaurus.Terms.MergeTerms();

            if (sourceKE != null)
            {
                if (destinationKE != null)
                {
                    mergeTerms.Init(this.dataStore, sourceKE, destinationKE);
                }
                else
                {
                    mergeTerms.Init(this.dataStore, sourceKE);
                }
            }
            else
            {
                mergeTerms.Init(this.dataStore);
            }

            if (mergeTerms.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                merged = true;
            }
            else
            {
                cancel = true;
            }

            return merged;
        }

        /// <summary>
        /// Uses SelectedTerms, falling back to the single SelectedTerm. One term opens the
        /// single-term editor. Several terms with Program.Zaldatix set still open the single
        /// editor, on the first term only. Otherwise the batch editor opens if the library allows
        /// batch editing. Errors are logged and reported as CANNOT_EDIT_TERM.
        /// </summary>
        private void EditTerm(bool isDuplicate, Term originalTerm)
        {
            try
            {
                List<Term> selectedTerms = this.ViewModel.SelectedTerms;

                if (selectedTerms == null || selectedTerms.Count == 0)
                {
                    if (this.ViewModel.SelectedTerm != null)
                    {
                        selectedTerms = new List<Term> { this.ViewModel.SelectedTerm };
                    }
                }

                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    if (selectedTerms.Count == 1)
                    {
                        if (KnowledgeManager.PL.Extensions.DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(selectedTerms[0]))
                        {
                            EditSingleTerm(isDuplicate, originalTerm, selectedTerms);
                        }
                    }
                    else if (Program.Zaldatix)
                    {
                        if (KnowledgeManager.PL.Extensions.DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(selectedTerms[0]))
                        {
                            EditSingleTerm(isDuplicate, originalTerm, selectedTerms);
                        }
                    }
                    else if (KnowledgeManager.PL.Extensions.DatagridWPFExtensions.CanOpenElementsInBatch_TakingIntoAccountLibrary(selectedTerms))
                    {
                        EditMultipleTerms(selectedTerms);
                    }
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                Mouse.OverrideCursor = null;
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_TERM, Program.AssemblyTitle,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Edits the first term of the list. When isDuplicate is true, the list is replaced by
        /// ViewModel.SelectedTerms. After OK the normalizer is refreshed when accents are removed,
        /// and the grid scrolls to the edited term.
        /// </summary>
        private void EditSingleTerm(bool isDuplicate, Term originalTerm, List<Term> selectedTerms)
        {
            if (isDuplicate)
            {
                selectedTerms = this.ViewModel.SelectedTerms;
            }

            Term termToEdit = selectedTerms.First();

            Mouse.OverrideCursor = Cursors.Wait;

            KnowledgeManager.PL.Terminology.TermEdition.GenericTermWindow window = new KnowledgeManager.PL.Terminology.TermEdition.GenericTermWindow();
            window.Owner = _owner;

            bool readOnly = false;
            // Read-only when any of three holds: the pivot language is shown and the user lacks
            // CanEditPivotTerms; another language is shown whose JC differs from the working
            // language; or the user lacks CanManageTerms. For example, a user with CanManageTerms
            // viewing the working language can edit, while the same user on a third language gets
            // read-only.
            readOnly = (this.ViewModel.IsPivotLanguage && this.dataStore.Engine.ActiveUser != null && !this.dataStore.Engine.ActiveUser.Privileges.CanEditPivotTerms)
                        || (!this.ViewModel.IsPivotLanguage && this.internalLanguage != null && this.internalLanguage.JC != this.dataStore.Engine.WorkingLanguage.JC)
                        || (this.dataStore.Engine.ActiveUser != null && !this.dataStore.Engine.ActiveUser.Privileges.CanManageTerms);

            window.Init(this.dataStore, termToEdit, isDuplicate, false, termToEdit.Language, true, readOnly);

            bool? result = window.ShowDialog();
            if (result == true)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                if (this.dataStore.Indexer.IndexerConfiguration != null && this.dataStore.Indexer.IndexerConfiguration.RemoveAccents)
                {
                    this.dataStore.RecreateNormalizer(window.EditingTerm);
                }

                TermsTableView.ScrollIntoView(window.EditingTerm);

                Mouse.OverrideCursor = null;
                return;
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Applies the batch dialog's chosen fields to each selected term. Each term's original
        /// values are read, the chosen fields are overlaid with SetNewValuesForFields, and the
        /// result is written back with CreateOrUpdateTerm. A failed update is counted, its
        /// validation message is kept and the loop moves on. If reading a term's original values
        /// fails, the loop stops at that term.
        /// </summary>
        private void EditMultipleTerms(List<Term> selectedTerms)
        {
            Term_Tag termTag = default(Term_Tag);
            Language language = null;
            HashSet<SemanticItem> clusters = null;
            SemanticItem kind = null;
            Cake.Engine.Enums.GenderKind gender = default(Cake.Engine.Enums.GenderKind);
            bool flag1 = false;
            Cake.Engine.Enums.NumberKind number = default(Cake.Engine.Enums.NumberKind);
            bool flag2 = false;
            bool flag3 = false;
            long longValue = 0;
            double double1 = 0;
            double double2 = 0;
            double double3 = 0;
            string text1 = null;
            string text2 = null;
            string text3 = null;
            string text4 = null;
            string text5 = null;
            bool option1 = false;
            bool option2 = false;
            bool option3 = false;
            bool option4 = false;
            bool option5 = false;
            bool option6 = false;
            bool option7 = false;
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> patternsResult = null;
            string validationMessage = null;
            Term lastFoundTerm = null;

            if (selectedTerms != null && selectedTerms.Count > 1)
            {
                KnowledgeManager.PL.Terminology.TermEdition.GenericMultiTermWindow window = new KnowledgeManager.PL.Terminology.TermEdition.GenericMultiTermWindow();
                window.Owner = _owner;
                window.Init(this.dataStore, selectedTerms, false, true);

                bool? result = window.ShowDialog();
                if (result == true && window.MultiTermEditionFields != null)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    KnowledgeManager.PL.Terminology.MultiTermEditionFields fields = window.MultiTermEditionFields;
                    int index = 0;
                    bool ok = true;
                    bool cancel = false;
                    int failedTerms = 0;
                    StringBuilder errors = new StringBuilder();
                    string errorMessage = string.Empty;

                    while (ok && !cancel && index < selectedTerms.Count)
                    {
                        ok = false;
                        Term term = selectedTerms[index];

                        ok = this.dataStore.Vocabulary.GetOriginalFieldValuesFromTerm(term, out termTag, out language, out clusters, out kind, out gender, out flag1,
                                                out number, out flag2, out flag3, out longValue, out double1, out double2, out double3,
                                                out text1, out text2, out text3, out text4, out text5,
                                                out option1, out option2, out option3, out option4, out option5, out option6, out option7);
                        if (ok)
                        {
                            KnowledgeManager.PL.Terminology.TermsDatagrid.SetNewValuesForFields(fields, ref termTag, ref language, ref clusters, ref kind, ref gender, ref flag1,
                                                ref number, ref flag2, ref flag3, ref longValue, ref double1, ref double2, ref double3,
                                                ref text1, ref text2, ref text3, ref text4, ref text5,
                                                ref option1, ref option2, ref option3, ref option4, ref option5, ref option6, ref option7);

                            bool someFlag = false;
                            // The first double field is passed as a long, so a fractional value
                            // such as 2.7 arrives as 2.
                            ok = this.dataStore.Vocabulary.CreateOrUpdateTerm(ref term, term.NormalizedName, termTag, clusters, language, fields.AllowChangeClusters,
                                                kind, gender, flag1, number, flag2, flag3, longValue, (long)double1, double2, double3,
                                                text1, text2, text3, text4, text5,
                                                option1, option2, option3, option4, option5, option6, option7,
                                                out patternsResult, null, null, null, null, out validationMessage, out lastFoundTerm, out someFlag,
                                                null, null, null, null, null, null, null, true);
                            if (!ok)
                            {
                                failedTerms++;
                                errors.Append(validationMessage);
                                errors.AppendLine();
                                ok = true;
                            }
                        }

                        if (ok)
                        {
                            index++;
                        }
                    }

                    // After the batch, the grid scrolls to the first selected term.
                    TermsTableView.ScrollIntoView(selectedTerms[0]);

                    if (failedTerms > 0)
                    {
                        // The summary states how many terms failed out of how many were selected,
                        // for example 2 of 5, followed by one validation message per line.
                        errorMessage = string.Format(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_SOME_TERMS_FORMAT, failedTerms, selectedTerms.Count);
                        errorMessage += errors.ToString();
                        KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(errorMessage, Program.AssemblyTitle, _owner, false);
                    }
                }
            }
        }

        /// <summary>
        /// Duplicates the single selected term after a Yes answer. cancel separates a user who
        /// declined, or had no selection, from a real failure. A failure, including an exception,
        /// shows CANNOT_DUPLICATE_TERM, and on success the copy is selected and scrolled into view.
        /// </summary>
        private void DuplicateTerm()
        {
            bool duplicated = false;
            bool cancel = false;
            Term newTerm = null;
            Term selectedTerm = null;

            try
            {
                selectedTerm = this.ViewModel.SelectedTerm;
                if (selectedTerm != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.DUPLICATE_TERM_QUESTION, Program.AssemblyTitle,
                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        duplicated = this.dataStore.Vocabulary.DuplicateTerm(selectedTerm, out newTerm);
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
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                duplicated = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (duplicated && newTerm != null)
            {
                this.ViewModel.SelectedTerm = newTerm;
                TermsTableView.ScrollIntoView(newTerm);
            }
            else if (!cancel)
            {
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_DUPLICATE_TERM, Program.AssemblyTitle,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Deletes the selection, or the single SelectedTerm, after OK in a confirmation dialog
        /// whose text depends on the count. Full success shows the prepared success message.
        /// Otherwise a detailed report is built when the nine per-term reason lists line up with
        /// notDeletedTerms, and a generic message is used if not. Any engine _ErrorText replaces
        /// the message before it is shown.
        /// </summary>
        private void DeleteTerms()
        {
            bool deleted = false;
            bool cancel = false;
            bool thesaurusChanges = false;
            string successMessage = null;
            string errorMessage = null;
            List<Term> selectedTerms = null;
            int successfullyDeletedTerms = 0;
            List<Term> notDeletedTerms = null;
            List<List<Special_Sentence>> otherSpecialSentencess = null;
            List<List<Contraction>> otherContractionss = null;
            List<List<S_Exception>> otherSubstitutesExceptionss = null;
            List<List<ClarifierRule>> otherClarifierRuless = null;
            List<List<Pattern_SLOT>> otherBoilerplatess = null;
            List<List<Qualification>> otherQualificationss = null;
            List<List<Suggestion>> otherSuggestionss = null;
            List<List<Term>> otherSubArtifactsTermss = null;
            List<string> quarinorErrorMessages = null;

            try
            {
                selectedTerms = this.ViewModel.SelectedTerms;

                if (selectedTerms == null || selectedTerms.Count == 0)
                {
                    if (this.ViewModel.SelectedTerm != null)
                    {
                        selectedTerms = new List<Term> { this.ViewModel.SelectedTerm };
                    }
                }

                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    string question;

                    if (selectedTerms.Count == 1)
                    {
                        question = Cake.DomainReuser.Properties.Resources.DELETE_1_TERM_QUESTION;
                        successMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_TERM_OK;
                    }
                    else
                    {
                        question = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_TERMS_QUESTION_FORMAT, selectedTerms.Count);
                        successMessage = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_TERMS_OK_FORMAT, selectedTerms.Count);
                    }

                    if (System.Windows.Forms.MessageBox.Show(question, Program.AssemblyTitle,
                            System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        deleted = DeleteTerms(selectedTerms, ref cancel, ref thesaurusChanges, out successfullyDeletedTerms, out notDeletedTerms,
                                                out otherSpecialSentencess, out otherContractionss, out otherSubstitutesExceptionss, out otherClarifierRuless,
                                                out otherBoilerplatess, out otherQualificationss, out otherSuggestionss, out otherSubArtifactsTermss,
                                                out quarinorErrorMessages);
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
                errorMessage = ex.Message;
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                deleted = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (!cancel)
            {
                if (deleted && !string.IsNullOrEmpty(successMessage))
                {
                    System.Windows.Forms.MessageBox.Show(successMessage, Program.AssemblyTitle,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    // Returning here skips building any error message after a complete success.
                    return;
                }

                // The detailed message needs every reason list to be non-empty and exactly as long
                // as notDeletedTerms, because the helper reads them by index. For example, 2
                // undeleted terms need 2 entries in each list.
                if (selectedTerms != null && selectedTerms.Count > 0
                    && notDeletedTerms != null && notDeletedTerms.Count > 0
                    && otherSpecialSentencess != null && otherSpecialSentencess.Count > 0 && otherSpecialSentencess.Count == notDeletedTerms.Count
                    && otherContractionss != null && otherContractionss.Count > 0 && otherContractionss.Count == notDeletedTerms.Count
                    && otherSubstitutesExceptionss != null && otherSubstitutesExceptionss.Count > 0 && otherSubstitutesExceptionss.Count == notDeletedTerms.Count
                    && otherClarifierRuless != null && otherClarifierRuless.Count > 0 && otherClarifierRuless.Count == notDeletedTerms.Count
                    && otherBoilerplatess != null && otherBoilerplatess.Count > 0 && otherBoilerplatess.Count == notDeletedTerms.Count
                    && otherQualificationss != null && otherQualificationss.Count > 0 && otherQualificationss.Count == notDeletedTerms.Count
                    && otherSuggestionss != null && otherSuggestionss.Count > 0 && otherSuggestionss.Count == notDeletedTerms.Count
                    && otherSubArtifactsTermss != null && otherSubArtifactsTermss.Count > 0 && otherSubArtifactsTermss.Count == notDeletedTerms.Count
                    && quarinorErrorMessages != null && quarinorErrorMessages.Count > 0 && quarinorErrorMessages.Count == notDeletedTerms.Count)
                {
                    errorMessage = Cake.DomainReuser.Properties.TermResources.GetDeleteErrorMessageForTerms(selectedTerms.Count, successfullyDeletedTerms,
                                        notDeletedTerms, otherSpecialSentencess, otherContractionss, otherSubstitutesExceptionss, otherClarifierRuless,
                                        otherBoilerplatess, otherQualificationss, otherSuggestionss, otherSubArtifactsTermss, quarinorErrorMessages);
                }
                else
                {
                    errorMessage = Cake.DomainReuser.Properties.Resources.CONTACT_PRIVARA;

                    if (selectedTerms.Count == 1)
                    {
                        errorMessage = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_TERM + errorMessage;
                    }
                    else
                    {
                        errorMessage = string.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_TERMS_FORMAT, selectedTerms.Count) + errorMessage;
                    }
                }

                if (!cancel && !string.IsNullOrEmpty(errorMessage))
                {
                    if (!string.IsNullOrWhiteSpace(this.dataStore.Engine._ErrorText))
                    {
                        errorMessage = this.dataStore.Engine._ErrorText;
                    }

                    KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(errorMessage, Program.AssemblyTitle, _owner, false);
                }
            }
        }

        /// <summary>
        /// Deletes the given terms one by one through DeleteTerm. Reasons for each failed term are
        /// added at the same index in nine parallel lists, alongside notDeletedTerms. A splash is
        /// shown for 60 or more terms. Returns true only when every term was deleted, and the out
        /// lists are null when the input is null or empty.
        /// </summary>
        protected bool DeleteTerms(List<Term> selectedTerms, ref bool cancel, ref bool thesaurusChanges, out int successfullyDeletedTerms,
                                    out List<Term> notDeletedTerms, out List<List<Special_Sentence>> otherSpecialSentencess,
                                    out List<List<Contraction>> otherContractionss, out List<List<S_Exception>> otherSubstitutesExceptionss,
                                    out List<List<ClarifierRule>> otherClarifierRuless, out List<List<Pattern_SLOT>> otherBoilerplatess,
                                    out List<List<Qualification>> otherQualificationss, out List<List<Suggestion>> otherSuggestionss,
                                    out List<List<Term>> otherSubArtifactsTermss, out List<string> quarinorErrorMessages)
        {
            bool ok = false;

            successfullyDeletedTerms = 0;
            notDeletedTerms = null;
            otherSpecialSentencess = null;
            otherContractionss = null;
            otherSubstitutesExceptionss = null;
            otherClarifierRuless = null;
            otherBoilerplatess = null;
            otherQualificationss = null;
            otherSuggestionss = null;
            otherSubArtifactsTermss = null;
            quarinorErrorMessages = null;

            if (selectedTerms != null && selectedTerms.Count > 0)
            {
                base.InitProgressNeeded_Internal(selectedTerms.Count);

                bool splashShown = false;
                if (selectedTerms.Count >= 60)
                {
                    splashShown = true;
                    base.SplashNeeded_Internal(true);
                }

                ok = true;

                notDeletedTerms = new List<Term>();
                otherSpecialSentencess = new List<List<Special_Sentence>>();
                otherContractionss = new List<List<Contraction>>();
                otherSubstitutesExceptionss = new List<List<S_Exception>>();
                otherClarifierRuless = new List<List<ClarifierRule>>();
                otherBoilerplatess = new List<List<Pattern_SLOT>>();
                otherQualificationss = new List<List<Qualification>>();
                otherSuggestionss = new List<List<Suggestion>>();
                otherSubArtifactsTermss = new List<List<Term>>();
                quarinorErrorMessages = new List<string>();

                bool askForConfirmation = true;
                bool? confirmed = null;
                bool deleted;
                List<Special_Sentence> otherSpecialSentences;
                List<Contraction> otherContractions;
                List<S_Exception> otherSubstitutesExceptions;
                List<ClarifierRule> otherClarifierRules;
                List<Pattern_SLOT> otherBoilerplates;
                List<Qualification> otherQualifications;
                List<Suggestion> otherSuggestions;
                List<Term> otherSubArtifactsTerms;
                string quarinorErrorMessage;
                int count = 0;

                // Iterates over a copy, so removing terms from the selection while deleting does
                // not disturb the loop.
                foreach (Term term in selectedTerms.ToList())
                {
                    count++;
                    base.NextProgressBarValueNeeded_Internal();

                    // Status text every tenth term. For example, with 25 terms it updates at 10
                    // and 20, while the progress bar advances on every term.
                    if (count % 10 == 0)
                    {
                        base.SetStatusNeeded_Internal(string.Format(Cake.DomainReuser.Properties.Resources.DELETING_TERMS_PROGRESS_FORMAT, count, selectedTerms.Count));
                    }

                    deleted = DeleteTerm(term, ref askForConfirmation, ref confirmed, ref cancel, ref thesaurusChanges,
                                            out otherSpecialSentences, out otherContractions, out otherSubstitutesExceptions,
                                            out otherClarifierRules, out otherBoilerplates, out otherQualifications,
                                            out otherSuggestions, out otherSubArtifactsTerms, out quarinorErrorMessage);

                    if (deleted)
                    {
                        successfullyDeletedTerms = successfullyDeletedTerms + 1;
                    }
                    else
                    {
                        // Null reason lists become empty lists so that every parallel list gains
                        // exactly one entry per failed term and the lengths stay equal.
                        if (otherSpecialSentences == null)
                        {
                            otherSpecialSentences = new List<Special_Sentence>();
                        }
                        if (otherContractions == null)
                        {
                            otherContractions = new List<Contraction>();
                        }
                        if (otherSubstitutesExceptions == null)
                        {
                            otherSubstitutesExceptions = new List<S_Exception>();
                        }
                        if (otherClarifierRules == null)
                        {
                            otherClarifierRules = new List<ClarifierRule>();
                        }
                        if (otherBoilerplates == null)
                        {
                            otherBoilerplates = new List<Pattern_SLOT>();
                        }
                        if (otherQualifications == null)
                        {
                            otherQualifications = new List<Qualification>();
                        }
                        if (otherSuggestions == null)
                        {
                            otherSuggestions = new List<Suggestion>();
                        }
                        if (otherSubArtifactsTerms == null)
                        {
                            otherSubArtifactsTerms = new List<Term>();
                        }

                        notDeletedTerms.Add(term);
                        otherSpecialSentencess.Add(otherSpecialSentences);
                        otherContractionss.Add(otherContractions);
                        otherSubstitutesExceptionss.Add(otherSubstitutesExceptions);
                        otherClarifierRuless.Add(otherClarifierRules);
                        otherBoilerplatess.Add(otherBoilerplates);
                        otherQualificationss.Add(otherQualifications);
                        otherSuggestionss.Add(otherSuggestions);
                        otherSubArtifactsTermss.Add(otherSubArtifactsTerms);
                        quarinorErrorMessages.Add(quarinorErrorMessage);
                    }

                    // A single failure makes the overall result false while the remaining terms
                    // are still processed.
                    ok &= deleted;
                }

                if (splashShown)
                {
                    base.SplashNeeded_Internal(false);
                }

                base.FinalizeProgressBarValueNeeded_Internal();
            }

            return ok;
        }

        /// <summary>
        /// Asks the vocabulary whether the term can be deleted; the reasons come back through the
        /// out lists. A term in the thesaurus must first be removed from it, after a confirmation
        /// asked once per batch. confirmed is shared by ref, so the first answer applies to every
        /// later thesaurus term. Once cancel is set, it stays set for the rest of the batch and the
        /// vocabulary deletion is skipped.
        /// </summary>
        protected bool DeleteTerm(Term term, ref bool askForConfirmation, ref bool? confirmed, ref bool cancel, ref bool thesaurusChanges,
                                    out List<Special_Sentence> otherSpecialSentences, out List<Contraction> otherContractions,
                                    out List<S_Exception> otherSubstitutesExceptions, out List<ClarifierRule> otherClarifierRules,
                                    out List<Pattern_SLOT> otherBoilerplates, out List<Qualification> otherQualifications,
                                    out List<Suggestion> otherSuggestions, out List<Term> otherSubArtifactsTerms, out string quarinorErrorMessage)
        {
            bool ok;
            bool belongsToThesaurus = false;
            bool removedFromThesaurus = false;

            otherSpecialSentences = null;
            otherContractions = null;
            otherSubstitutesExceptions = null;
            otherClarifierRules = null;
            otherBoilerplates = null;
            otherQualifications = null;
            otherSuggestions = null;
            otherSubArtifactsTerms = null;
            quarinorErrorMessage = null;

            ok = this.dataStore.Vocabulary.ValidateDeleting(term, ref otherSpecialSentences, ref otherContractions, ref otherSubstitutesExceptions,
                                    ref otherClarifierRules, ref otherBoilerplates, ref otherQualifications, ref otherSuggestions,
                                    ref otherSubArtifactsTerms, ref quarinorErrorMessage);
            if (ok)
            {
                belongsToThesaurus = term.BelongsToSCM;

                if (belongsToThesaurus)
                {
                    if (!askForConfirmation)
                    {
                        confirmed = true;
                    }

                    if (askForConfirmation && !confirmed.HasValue)
                    {
                        confirmed = System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.REMOVE_1_TERM_OF_THESAURUS_QUESTION, Program.AssemblyTitle,
                                        System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK;
                    }

                    if (confirmed.HasValue && confirmed.Value)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // thesaurusChanges is set once removal has been attempted, even if it
                        // failed. A failed removal sets cancel so the term is not deleted from the
                        // vocabulary.
                        removedFromThesaurus = this.dataStore.Vocabulary.ThesaurusRepository.Term_Remove(term);
                        thesaurusChanges = true;

                        if (!removedFromThesaurus)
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
                    ok = this.dataStore.Vocabulary.DeleteTerm(term);
                }
            }

            return ok;
        }

        /// <summary>
        /// Reads the uncompressed JSON file at the fixed temp path and deserializes it into
        /// artifacts. Any error, such as a missing file, is logged and shown in a message box, and
        /// the method then returns null.
        /// </summary>
        public List<SRL.Artifact> LoadJson()
        {
            List<SRL.Artifact> artifacts = null;

            string filename = null;
            try
            {
                filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                                string.Format("{0}{1}", TermsAndPropertiesJsonSerialized, JSON_EXTENSION));

                using (System.IO.StreamReader file = new System.IO.StreamReader(filename))
                {
                    string lines = file.ReadToEnd();
                    artifacts = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SRL.Artifact>>(lines);
                }

            }
            catch (Exception e)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(e);
                MessageBox.Show(e.Message.ToString(), WindowExtension.GetCurrentExeTitle(),
                                                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            return artifacts;
        }

        /// <summary>
        /// Serializes the artifacts to the fixed temp JSON path, overwriting it, but only when the
        /// list is non-empty. It then tries to compress that file, and on success returns the
        /// compressed file's path from the ref response. Otherwise it returns the JSON path.
        /// Exceptions are swallowed, so a caller may receive a path whose file was never written.
        /// </summary>
        internal static string Write(List<SRL.Artifact> artifacts)
        {
            string fileName = null;
            try
            {
                fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                                                string.Format("{0}{1}", TermsAndPropertiesJsonSerialized, JSON_EXTENSION));

                Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();

                if (artifacts?.Count > 0)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                    using (Newtonsoft.Json.JsonWriter writer = new Newtonsoft.Json.JsonTextWriter(sw))
                    {
                        serializer.Serialize(writer, artifacts);
                    }
                }

                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    string response = string.Empty;
                    if (Cake.Engine.SevenZipBase.CompressFileInTempFileName(fileName, ref response))
                    {
                        fileName = response;
                    }
                }
            }
            catch
            {

            }
            return fileName;
        }

        /// <summary>
        /// Detaches the OtherLanguages handler attached by InitViewModel and clears the data store
        /// and view model references. It must run before the data store is released, because the
        /// cast reads dataStore.OtherLanguages.
        /// </summary>
        public void Dispose()
        {
            ((ObservableCollection<Language>)this.dataStore.OtherLanguages).CollectionChanged -= Otherlanguages_CollectionChanged;
            dataStore = null;

            if (ViewModel != null)
            {
                this.ViewModel = null;
            }
        }

        /// <summary>
        /// Moving the current row changes SelectedTerm and SelectedTerms, so the view model re-runs
        /// the can-execute checks to enable or disable menu items and buttons.
        /// </summary>
        private void TermsGridControl_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            this.ViewModel?.ReevaluateCommands();
        }

        #region Dynamically addding languages

        private void Otherlanguages_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            AddLanguageColumnsDynamically();
        }

        /// <summary>
        /// Keeps one LanguageGridColumn for each language in OtherLanguages; this does nothing when
        /// Program.Zaldatix is set. Existing language columns are indexed by language, and columns
        /// whose language left the collection are removed. Missing languages get a new column. The
        /// grid data is refreshed only if a column was added or removed, and errors are logged
        /// while the cursor is always reset.
        /// </summary>
        private void AddLanguageColumnsDynamically()
        {
            // Per-language columns are not added in the Zaldatix build.
            if (!Program.Zaldatix)
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    Dictionary<Language, LanguageGridColumn> languageGridcolumnoFilter = new Dictionary<Language, LanguageGridColumn>();

                    if (this.TermsGridControl.Columns != null && this.TermsGridControl.Columns.Count > 0)
                    {
                        LanguageGridColumn languageGridcolumn = null;

                        foreach (GridColumn column in this.TermsGridControl.Columns)
                        {
                            if (column is LanguageGridColumn)
                            {
                                languageGridcolumn = (LanguageGridColumn)column;

                                if (!languageGridcolumnoFilter.ContainsKey(languageGridcolumn.TheLanguage))
                                {
                                    languageGridcolumnoFilter.Add(languageGridcolumn.TheLanguage, languageGridcolumn);
                                }
                            }
                        }

                    }

                    bool addedOrRemovedColumns = false;

                    // Iterates over the separate dictionary rather than Columns, so removing
                    // columns does not change the collection being enumerated.
                    foreach (var item in languageGridcolumnoFilter)
                    {
                        if (!this.dataStore.OtherLanguages.Contains(item.Key))
                        {
                            this.TermsGridControl.Columns.Remove(item.Value);

                            if (!addedOrRemovedColumns)
                            {
                                addedOrRemovedColumns = true;
                            }
                        }
                    }

                    //The magic converter
                    TermToStringConverter myConverter = new TermToStringConverter();

                    foreach (Language item in this.dataStore.OtherLanguages as Collection<Language>)
                    {
                        if (!languageGridcolumnoFilter.ContainsKey(item))
                        {
                            LanguageGridColumn newLanguageGridColumn = new LanguageGridColumn(item);

                            newLanguageGridColumn.Header = GetColumnHeaderForLanguage(item);
                            try
                            {
                                // WPF rejects element names that are not valid identifiers. The
                                // try lets the column be added without a Name when the cleaned-up
                                // language name is still invalid.
                                newLanguageGridColumn.Name = GetColumnNameForLanguage(item);
                            }
                            catch { }

                            // Four JC values bind directly to dedicated translation properties
                            // through TermToStringConverter. Any other JC binds to the term
                            // itself, and TermToLanguageTranslationConverter receives the JC as
                            // its parameter. FallbackValue shows an empty cell when that binding
                            // cannot produce a value.
                            if (item.JC == 27)
                            {
                                newLanguageGridColumn.Binding = new System.Windows.Data.Binding
                                {
                                    Path = new PropertyPath("TranslationInEnglish"),
                                    Mode = BindingMode.OneWay,
                                    Converter = myConverter
                                };
                            }
                            else if (item.JC == 12)
                            {
                                newLanguageGridColumn.Binding = new System.Windows.Data.Binding
                                {
                                    Path = new PropertyPath("TranslationInSpanish"),
                                    Mode = BindingMode.OneWay,
                                    Converter = myConverter
                                };
                            }
                            else if (item.JC == 40)
                            {
                                newLanguageGridColumn.Binding = new System.Windows.Data.Binding
                                {
                                    Path = new PropertyPath("TranslationInPortuguese"),
                                    Mode = BindingMode.OneWay,
                                    Converter = myConverter
                                };
                            }
                            else if (item.JC == 31)
                            {
                                newLanguageGridColumn.Binding = new System.Windows.Data.Binding
                                {
                                    Path = new PropertyPath("TranslationInItaliano"),
                                    Mode = BindingMode.OneWay,
                                    Converter = myConverter
                                };
                            }
                            else
                            {
                                newLanguageGridColumn.Binding = new System.Windows.Data.Binding
                                {
                                    Path = new PropertyPath("MySelf"),
                                    Mode = BindingMode.OneWay,
                                    Converter = new DomainReuser.Converters.TermToLanguageTranslationConverter(),
                                    ConverterParameter = item.JC,
                                    FallbackValue = string.Empty
                                };
                            }

                            this.TermsGridControl.Columns.Add(newLanguageGridColumn);

                            if (!addedOrRemovedColumns)
                            {
                                addedOrRemovedColumns = true;
                            }
                        }
                    }

                    if (addedOrRemovedColumns)
                    {
                        this.TermsGridControl.RefreshData();
                    }
                }
                catch (Exception ex)
                {
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Returns the first LanguageGridColumn whose IsSameLanguage accepts the language, or null
        /// when the language, grid or columns are missing or nothing matches.
        /// </summary>
        private GridColumn GetColumnByLanguage(Language lang)
        {
            GridColumn ok = null;

            if (lang != null && this.TermsGridControl != null && this.TermsGridControl.Columns != null)
            {
                foreach (GridColumn col in this.TermsGridControl.Columns)
                {
                    if (col is LanguageGridColumn && ((LanguageGridColumn)col).IsSameLanguage(lang))
                    {
                        ok = col;
                        break;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Header text is the language's WordLanguage, or an empty string for a null language.
        /// </summary>
        private string GetColumnHeaderForLanguage(Language lang)
        {
            string ok = string.Empty;

            if (lang != null)
            {
                ok = lang.WordLanguage;
            }

            return ok;
        }

        /// <summary>
        /// Column name built from Language.Name: spaces are removed and apostrophes become
        /// underscores. For example, "Ab Cd'Ef" becomes "AbCd_Ef". A null language gives an empty
        /// string.
        /// </summary>
        private string GetColumnNameForLanguage(Language lang)
        {
            string ok = string.Empty;

            if (lang != null)
            {
                ok = lang.Name.Replace(" ", string.Empty).Replace("'", "_");
            }

            return ok;
        }

        #endregion

    }
}
