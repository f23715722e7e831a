/*
 * Lets the user pick one or more term tags from a grid filled by the data store. If enabled, it
 * also shows the terms linked to the first selected tag in a second grid. Init must run before the
 * window is shown: it creates the view model, stores the data store, copies the option flags,
 * wires the commands, runs the first search and only then sets DataContext. Changing the tag
 * selection reloads the terms grid. The add and edit dialogs re-run the search and may rebuild the
 * indexer. Ok stores the chosen tag(s) and term in fields, which callers read through the public
 * properties after ShowDialog returns true.
 */
using Cake.DomainReuser.BLL;
using static Cake.DomainReuser.BLL.Rules_FamiliesDataSet;
using static Cake.DomainReuser.BLL.VocabularyDataSet;
using Cake.Engine;
using KnowledgeManager.PL.Terminology.TermEdition;
using KnowledgeManager.PL.Thesaurus;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using DataRowView = System.Data.DataRowView;
using KnowledgeManager.PL.Terminology;
using DevExpress.Xpf.Grid;
using System.Text.RegularExpressions;

namespace KnowledgeManager.PL.TermTags.TermTagSelection
{
    /// <summary>
    /// Lógica de interacción para TermTagSelectionWindow.xaml
    /// </summary>
    public partial class TermTagSelectionWindow : Window
    {
        /// <summary>
        /// Table returned by the last successful Search; the same reference is handed to
        /// ViewModel.termTags and becomes the tag grid's ItemsSource.
        /// </summary>
        private Rules_FamiliesDataSet.TermTagsDataTable termTagsDataTable;
        /// <summary>
        /// First selected tag, set only in Ok; stays null until the user accepts the dialog with at
        /// least one tag selected.
        /// </summary>
        private CAKEElement termTag = null;
        /// <summary>
        /// Set by Init and used by every search, dialog and indexer rebuild, so every other method
        /// depends on a successful Init.
        /// </summary>
        private DataStore dataStore = null;
        /// <summary>
        /// First selected term, set in Ok; the synonyms warning receives it by ref and may replace
        /// it before the dialog closes.
        /// </summary>
        private CAKEElement term = null;
        /// <summary>
        /// Whole tag selection, filled in Ok only when the tag grid allows multi-row selection; in
        /// single-selection mode it stays null and only termTag is set.
        /// </summary>
        private List<Term_Tag> termTags = null;

        /// <summary>
        /// Holds the term column header format copied from the resources during Init.
        /// </summary>
        private string termsHeaderFormat = null;
        /// <summary>
        /// Passed as the tag part of the term column header whenever no tag is shown, both at Init
        /// and in ClearTermColumnHeader.
        /// </summary>
        private const string ClearSemanticResource = "'";

        /// <summary>
        /// Passed by ref to the row filter helper, so whatever regex the helper stores here is kept
        /// between rows and filter passes.
        /// </summary>
        private Regex searchCompiledRegex;

        /// <summary>
        /// Only wires UI behaviour; ViewModel and dataStore stay null until Init runs, so no
        /// command or search can work before that call.
        /// </summary>
        public TermTagSelectionWindow()
        {
            InitializeComponent();

            // The handler removes itself once the first row has been rendered, so it only runs
            // until the grid shows data.
            tagDataGrid.LayoutUpdated += new EventHandler(grid_LayoutUpdated);
            UIElementExtensions.SetFocusOnUIElement(this, () => SearchControlFocus(null));
            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// Null until Ok has run with a selection; the cast assumes termTag holds a Term_Tag, which
        /// is what Ok stores.
        /// </summary>
        public Term_Tag Term_Tag => (Term_Tag)termTag;
        public List<Term_Tag> Term_Tags => termTags;
        /// <summary>
        /// The term chosen in Ok, possibly replaced by the synonyms warning; null when no term was
        /// selected.
        /// </summary>
        public Term TermExample => (Term)term;

        /// <summary>
        /// Returns false and leaves the stored data store unchanged when given null; the public
        /// overload uses that false to skip all setup.
        /// </summary>
        protected bool Init(DataStore dataStore)
        {
            bool result = false;

            if (dataStore != null)
            {
                this.dataStore = dataStore;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Overload for callers that already have a data store; it passes null and false for the
        /// extra parameters and always shows the edit-tag option.
        /// </summary>
        public bool Init(DataStore dataStore, bool withoutNewTermTagButton = false, bool withoutNewTermButton = false, bool multiSelect = false,
            bool showDeletions = false, bool showTermsBelongingToTheSemantics = false, bool selectingSynonymsWarning = false, bool loadCakeElements = false,
            bool changeTitle = false, string newTitle = null, bool myTermIsBelongsToSCM = false)
        {
            bool withoutEditTermTagButton = false;
            return Init(dataStore, null, false, withoutNewTermTagButton, withoutEditTermTagButton, withoutNewTermButton, multiSelect, showDeletions,
                showTermsBelongingToTheSemantics, selectingSynonymsWarning, loadCakeElements, changeTitle, newTitle, myTermIsBelongsToSCM);
        }

        /// <summary>
        /// Builds a fresh DataStore around the engine, stamped with the current time, and then runs
        /// the full initialisation with it.
        /// </summary>
        public bool Init(CAKEEngine engine, string foo, bool RQSTool, bool withoutNewTermTagButton = false, bool withoutEditTermTagButton = false,
            bool withoutNewTermButton = false, bool multiSelect = false, bool showDeletions = false, bool showTermsBelongingToTheSemantics = false, bool selectingSynonymsWarning = false, bool loadCakeElements = false,
            bool changeTitle = false, string newTitle = null, bool myTermIsBelongsToSCM = false)
        {
            dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            return Init(dataStore, foo, RQSTool, withoutNewTermTagButton, withoutEditTermTagButton, withoutNewTermButton, multiSelect, showDeletions,
                showTermsBelongingToTheSemantics, selectingSynonymsWarning, loadCakeElements, changeTitle, newTitle, myTermIsBelongsToSCM);
        }

        /// <summary>
        /// Inicializa el componente.
        /// </summary>
        /// <param name="dataStore">Almacén de datos.</param>
        /// <param name="withoutNewTermTagButton">Si está a <strong>true</strong> no se visualiza la opción para insertar una etiqueta.</param>
        /// <param name="withoutNewTermButton">Si está a <strong>true</strong> no se visualiza la opción para dar de alta un término.</param>
        /// <param name="multiSelect">Si está a <strong>true</strong> se puede seleccionar más de una etiqueta.</param>
        /// <param name="showDeletions">Indica si se deben mostrar los términos eliminados o no.</param>
        /// <returns><strong>true</strong> si todo ha ido bien y el componente se ha inicializado correctamente.</returns>
		public bool Init(DataStore dataStore, string foo, bool RQSTool, bool withoutNewTermTagButton = false, bool withoutEditTermTagButton = false, bool withoutNewTermButton = false,
                  bool multiSelect = false, bool showDeletions = false, bool showTermsBelongingToTheSemantics = false,
                    bool selectingSynonymsWarning = false, bool loadCakeElements = false, bool changeTitle = false, string newTitle = null, bool myTermIsBelongsToSCM = false)
        {
            // The view model and the empty tag table are replaced before the data store is
            // checked, so even a failed call leaves a new view model, but DataContext is then
            // never assigned.
            ViewModel = new TermTagSelectionWindowViewModel();
            termTagsDataTable = new Rules_FamiliesDataSet.TermTagsDataTable();
            // Calls the protected overload; a null data store makes this false, and the method
            // returns without touching the UI.
            bool result = Init(dataStore);

            if (result)
            {
                ViewModel.withoutNewTermTagButton = withoutNewTermTagButton;
                ViewModel.withoutEditTermTagButton = withoutEditTermTagButton;
                ViewModel.withoutNewTermButton = withoutNewTermButton;
                ViewModel.multiSelect = multiSelect;
                ViewModel.showDeletions = showDeletions;
                ViewModel.showTermsBelongingToTheSemantics = showTermsBelongingToTheSemantics;
                ViewModel.selectingSynonymsWarning = selectingSynonymsWarning;
                ViewModel.loadCakeElements = loadCakeElements;

                ViewModel.changeTitle = changeTitle;
                ViewModel.newTitle = newTitle;
                ViewModel.myTermIsBelongsToSCM = myTermIsBelongsToSCM;

                // Default title built from the resource format and the tag resource name; it is
                // replaced by newTitle only when changeTitle is true. With changeTitle true and a
                // null newTitle, the window title ends up null.
                ViewModel.newTitle = string.Format(TermTagSelectionWindowResource.WindowTitleFormat,
                    KnowledgeManager.PL.Properties.Resources.TermTags);

                if (changeTitle)
                {
                    ViewModel.newTitle = newTitle;
                }

                // When RQSTool is true, the label about showing only non-deleted items is hidden.
                if (RQSTool)
                {
                    this.showingOnlyNonDeletionMessageLabel.Visibility = System.Windows.Visibility.Collapsed;
                }
                //Para que se pinte correctamente el nombre de las columnas
                termColumn.Header = string.Format(StringFormatter.GetInstance(), TermTagSelectionWindowResource.TermsColumnHeaderFormat,
                    TermTagSelectionWindowResource.TermTagColumnHeader, ClearSemanticResource);

                semanticColumn.Header = Properties.Resources.Clusters;

                // Ok checks this selection mode to decide whether to keep the full list in
                // termTags.
                if (ViewModel.multiSelect)
                {
                    tagDataGrid.SelectionMode = MultiSelectMode.Row;
                }

                this.termsHeaderFormat = TermTagSelectionWindowResource.TermsColumnHeaderFormat;

                // Resets the term column header to its no-tag form before any tag is selected.
                ClearTermColumnHeader();

                //Carga los elementos si loadCakeElements es true
                if (loadCakeElements)
                {
                    Search(string.Empty);
                }

                // The message label is visible only while deleted terms are hidden, matching the
                // showDeletions flag that is passed to the term query.
                if (ViewModel.showDeletions)
                {
                    this.messageLabel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.messageLabel.Visibility = Visibility.Visible;
                }
                // The commands are created after the flags they depend on and before DataContext
                // is set, so bindings see them as soon as the context arrives.
                ViewModel.AddNewTermTagCommand = new DelegateCommand<object>((param) => AddTermTag());
                ViewModel.EditTermTagCommand = new DelegateCommand<object>((param) => EditTermTag());
                ViewModel.SelectAllTermTagCommand = new DelegateCommand<object>((param) => SelectAllTermTag());
                ViewModel.InverseSelectTermTagCommand = new DelegateCommand<object>((param) => InvertSelectTermTag());
                ViewModel.SelectNoneTermTagCommand = new DelegateCommand<object>((param) => SelectNoneTermTag());
                ViewModel.CopytoClipboardTermTagCommand = new DelegateCommand<object>((param) => CopyToCipboardTermTag());
                ViewModel.RefreshTermTagCommand = new DelegateCommand<object>((param) => RefreshTermTag());

                ViewModel.AddNewTermCommand = new DelegateCommand<object>((param) => AddTerm());
                ViewModel.EditTermCommand = new DelegateCommand<object>((param) => EditTerm());
                ViewModel.SelectAllTermCommand = new DelegateCommand<object>((param) => SelectAllTerm());
                ViewModel.InverseSelectTermCommand = new DelegateCommand<object>((param) => InvertSelectTerm());
                ViewModel.SelectNoneTermCommand = new DelegateCommand<object>((param) => SelectNoneTerm());
                ViewModel.CopytoClipboardTermCommand = new DelegateCommand<object>((param) => CopyToClipboardTerm());
                ViewModel.RefreshTermCommand = new DelegateCommand<object>((param) => RefreshTerm());

                ViewModel.OkCommand = new DelegateCommand<object>((param) => Ok());
                ViewModel.CancelCommand = new WindowCancelCommand(this);
                ViewModel.UpdateTermsCommand = new DelegateCommand<object>((param) => ShowTermsForTermTag());

                // Runs every time, so the tag grid always ends up filled from a null-text search,
                // whether or not loadCakeElements triggered an earlier one.
                Search(null);

                // Set only after the view model is fully populated and the first search has filled
                // ViewModel.termTags.
                DataContext = ViewModel;

                this.Title = ViewModel.newTitle;

                // The tag grid's search panel stays open with no close button, so filtering is
                // always available.
                this.tagDataGrid.ShowSearchPanel();

                this.tagTableView.ShowSearchPanelCloseButton = false;
                this.tagTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;

                // Terms first and tags second, so when both search controls exist, the tag search
                // box is the last to receive focus.
                SearchtermsTableViewControlFocus(null);
                SearchtagTableViewControlFocus(null);

                // The terms grid gets its own permanent search panel only when it is meant to show
                // the selected tag's terms.
                if (ViewModel.showTermsBelongingToTheSemantics)
                {
                    // Muestro la caja de búsqueda de la tabla de términos.
                    this.termsDataGrid.ShowSearchPanel();
                    this.termsTableView.ShowSearchPanelCloseButton = false;
                    this.termsTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;

                    // Configuro la caja de búsqueda de etiquetas.
                    this.tagDataGrid.ShowSearchPanel();
                    this.tagTableView.ShowSearchPanelCloseButton = false;
                    this.tagTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;
                }
            }

            return result;
        }

        /// <summary>
        /// In design mode a sample view model with every option enabled replaces the real one, so
        /// the designer has data to display.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                ViewModel = new TermTagSelectionWindowViewModel()
                {
                    canAddTermTag = true,
                    canEditTermTag = true,
                    showTermsBelongingToTheSemantics = true,
                    newTitle = "Term Tags",
                };
            }
            // Runs at load time, after Init, because it reads the active user through
            // dataStore.Engine.
            CheckImolaPermissions();
        }

        private void CheckImolaPermissions()
        {
            // Both the add-tag and edit-tag menu items take the same value from the user's
            // CanManageTags privilege.
            if (CAKEEngine.IsImola && CAKEEngine.IsImola)
            {
                EditTermTagMenuItem.IsEnabled = (AddTermTagMenuItem.IsEnabled = this.dataStore.Engine.ActiveUser.Privileges.CanManageTags);
            }
        }

        /// <summary>
        /// Collects the tag selection and keeps the window open with a warning when it is empty.
        /// Example: with three tags selected in multi-row mode, termTags holds all three and
        /// termTag the first one.
        /// </summary>
        private void Ok()
        {
            List<Term_Tag> termTags = this.GetSelectedTermTags();

            if (termTags == null || termTags.Count == 0)
            {
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Properties.Resources.NO_TERM_SELECTED,
                    KnowledgeManager.PL.Properties.Resources.TermTags),
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                if (tagDataGrid.SelectionMode == MultiSelectMode.Row)
                {
                    this.termTags = termTags;
                    this.termTag = termTags[0];
                }
                else
                {
                    this.termTag = termTags[0];
                }

                // Selecting a term is optional; with no term selected, the dialog is accepted
                // right away.
                List<Term> terms = this.GetSelectedTerms();

                if (terms != null && terms.Count > 0)
                {
                    this.term = terms[0];
                    // The warning gets the term by ref and may change it; DialogResult is set only
                    // when it returns OK, otherwise the window stays open.
                    if (ThesaurusWarningForSynonyms.WarningForSynonyms(null, this.dataStore, ViewModel.selectingSynonymsWarning, termsDataGrid.SelectionMode == MultiSelectMode.Row, ref term) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.DialogResult = true;
                    }
                }
                else
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Focuses the tag search box if it exists; otherwise it asks the view to show the search
        /// panel.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (this.tagTableView.SearchControl != null)
            {
                this.tagTableView.SearchControl.Focus();
            }
            else
            {
                this.tagTableView.ShowSearchPanel(true);
            }
        }

        #region TermActions

        /// <summary>
        /// Refreshing terms simply reloads them for the first selected tag.
        /// </summary>
        private void RefreshTerm()
        {
            ShowTermsForTermTag();
        }

        private void CopyToClipboardTerm()
        {
            termsDataGrid.CopySelectedItemsToClipboard();
        }

        private void SelectNoneTerm()
        {
            termsDataGrid.UnselectAll();
        }

        private void InvertSelectTerm()
        {
        }

        private void SelectAllTerm()
        {
            termsDataGrid.SelectAll();
        }

        /// <summary>
        /// Edits the first selected term in a modal window, then reloads the terms grid. Any
        /// exception is logged and reported as a warning without closing this window.
        /// </summary>
        private void EditTerm()
        {
            try
            {
                if (termsDataGrid.SelectedItem != null)
                {
                    Term termToModity = null;
                    // Each grid item is a DataRowView over a vocabulary row, whose Terms property
                    // carries the Term object.
                    termToModity = ((VocabularyDataSet.VocabularyRow)((System.Data.DataRowView)termsDataGrid.SelectedItem).Row).Terms;
                    // Recorded before the dialog opens, so the name from before the edit can be
                    // compared with the one after it.
                    bool containsSeparator = termToModity.NormalizedName.Contains(' ');

                    GenericTermWindow termWindow = new GenericTermWindow();
                    termWindow.Init(this.dataStore, termToModity);

                    var dialogR = termWindow.ShowDialog();

                    if (dialogR == true)
                    {
                        // A null new name skips the indexer check, but the terms grid is still
                        // reloaded.
                        if (termWindow.EditingTerm.NormalizedName != null)
                        {
                            // The indexer is rebuilt when the old or the new name contains a
                            // space. Example: renaming "red wine" to "claret" triggers a rebuild
                            // because the old name had a space; "cat" to "dog" does not.
                            if (containsSeparator || termWindow.EditingTerm.NormalizedName.Contains(' '))
                            {
                                ReCreateIndexer();
                            }
                        }
                        ShowTermsForTermTag();
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.Resources.CANNOT_EDIT_TERM,
                    WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Adding a term here means picking existing terms and attaching them to the selected tag.
        /// </summary>
        private void AddTerm()
        {
            SelectTermsFromTermTag();
        }
        #endregion

        #region TermTagActions
        /// <summary>
        /// Re-runs the search with null text, reloading the tag grid from the data store.
        /// </summary>
        private void RefreshTermTag()
        {
            this.Search(null);
        }

        private void CopyToCipboardTermTag()
        {
            tagDataGrid.CopySelectedItemsToClipboard();
        }

        private void SelectNoneTermTag()
        {
            tagDataGrid.UnselectAll();
        }

        /// <summary>
        /// Selects the rows of the current default view that are not selected now, matching tags by
        /// InternalCode rather than by reference. Example: with view rows A, B and C and only B
        /// selected, A and C end up selected.
        /// </summary>
        private void InvertSelectTermTag()
        {
            List<Term_Tag> selectedTermTags = this.GetSelectedTermTags();
            HashSet<Term_Tag> invertedTermTags = new HashSet<Term_Tag>();
            // DefaultView is the table's current view, so only the rows it currently exposes are
            // considered.
            for (int i = 0; ViewModel.termTags.DefaultView.Count > i; i++)
            {
                var termTag = ((TermTagsRow)ViewModel.termTags.DefaultView[i].Row).TermTag;
                int id = termTag.InternalCode;
                if (selectedTermTags == null || (selectedTermTags.Where(datos => datos.InternalCode == id).Count() == 0))
                {
                    invertedTermTags.Add(termTag);
                }
            }

            // When every row is already selected, the inverted set is empty and the current
            // selection is left as it is.
            if (invertedTermTags.Count() > 0)
            {
                tagDataGrid.UnselectAll();
                int rowHandle = 0;
                foreach (var termTagInverted in invertedTermTags)
                {
                    // Rows are found through the TermTag field value; a negative handle means no
                    // row was found, and that tag is skipped.
                    rowHandle = tagDataGrid.FindRowByValue("TermTag", termTagInverted);
                    if (rowHandle >= 0)
                    {
                        tagDataGrid.SelectItem(rowHandle);
                    }
                }
            }
        }

        private void SelectAllTermTag()
        {
            tagDataGrid.SelectAll();
        }
        #endregion

        /// <summary>
        /// Same logic as SearchControlFocus, applied to the tag grid's view.
        /// </summary>
        private void SearchtagTableViewControlFocus(object obj)
        {
            if (this.tagTableView.SearchControl != null)
            {
                this.tagTableView.SearchControl.Focus();
            }
            else
            {
                this.tagTableView.ShowSearchPanel(true);
            }
        }

        /// <summary>
        /// Same focus-or-show logic for the terms grid's search panel.
        /// </summary>
        private void SearchtermsTableViewControlFocus(object obj)
        {
            if (this.termsTableView.SearchControl != null)
            {
                this.termsTableView.SearchControl.Focus();
            }
            else
            {
                this.termsTableView.ShowSearchPanel(true);
            }
        }
        /// <summary>
        /// Menu item visibility is recomputed every time the menu opens, so it always reflects the
        /// current flags and selection modes.
        /// </summary>
        private void grammaticalsDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            VisibilitySettings();
        }

        /// <summary>
        /// Every selection change in the tag grid reloads the terms grid for the first selected
        /// tag.
        /// </summary>
        private void grammaticalsDataGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            ShowTermsForTermTag();
        }

        /// <summary>
        /// Añadir una nueva etiqueta de término.
        /// </summary>
        private void AddTermTag()
        {
            try
            {
                // Opens the tag editor with no tag to edit. After OK, it searches for the new
                // description so the grid shows the new tag, or runs a full search when the
                // description is null.
                TermTag termTag = new TermTag();
                termTag.Init(this.dataStore, null, false);
                System.Windows.Forms.DialogResult dialogResult = termTag.ShowDialog();

                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (termTag.EditingTermTag.Description != null)
                    {
                        this.Search(termTag.EditingTermTag.Description);
                    }
                    else
                    {
                        this.Search(null);
                    }
                }
            }
            catch (Exception eit)
            {
                LogV15.GetInstance().WriteException(eit);
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Properties.Resources.CANNOT_INSERT_TERM_TAG,
                        KnowledgeManager.PL.Properties.Resources.TermTags), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Edita una etiqueta de término seleccionada.
        /// </summary>
        private void EditTermTag()
        {
            try
            {
                List<Term_Tag> selectedTermTags = this.GetSelectedTermTags();

                if (selectedTermTags != null && selectedTermTags.Count > 0)
                {
                    Term_Tag termTag = selectedTermTags[0];
                    // Recorded before editing so a space in either the old or the new description
                    // triggers an indexer rebuild; a null description throws here and is handled
                    // by the catch block.
                    bool containsSeparator = termTag.Description.Contains(' ');

                    TermTag termTagWindow = new TermTag();
                    termTagWindow.Init(this.dataStore, termTag, false);
                    System.Windows.Forms.DialogResult dialogResult = termTagWindow.ShowDialog();

                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        if (termTagWindow.EditingTermTag.Description != null)
                        {
                            if (containsSeparator || termTagWindow.EditingTermTag.Description.Contains(' '))
                            {
                                ReCreateIndexer();
                            }

                            // After a successful edit, the grid is filtered to the edited tag's
                            // new description.
                            this.Search(termTagWindow.EditingTermTag.Description);
                        }
                        else
                        {
                            this.Search(null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Properties.Resources.CANNOT_EDIT_TERM_TAG,
                        KnowledgeManager.PL.Properties.Resources.TermTags),
                     WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }  
        private void termsDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The menu header names the first selected tag; with nothing selected, the format
            // argument is null and that placeholder is formatted as empty text.
            AddTermMenuItem.Header = string.Format(TermTagSelectionWindowResource.AddMenuTermItem_Header, GetSelectedTermTags().FirstOrDefault()?.Description?.Normalize());
             
            VisibilitySettings();
        }

        /// <summary>
        /// Maps the option flags and the grid selection modes to the visibility of the context menu
        /// items; collapsed items also hide their separators.
        /// </summary>
        private void VisibilitySettings()
        {
            if (ViewModel.withoutEditTermTagButton)
            {
                EditTermTagMenuItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                EditTermTagMenuItem.Visibility = Visibility.Visible;
            }

            if (ViewModel.withoutNewTermTagButton)
            {
                AddTermTagMenuItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                AddTermTagMenuItem.Visibility = Visibility.Visible;
            }

            if (ViewModel.withoutNewTermButton)
            {
                AddTermMenuItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                AddTermMenuItem.Visibility = Visibility.Visible;
            }

            if (ViewModel.multiSelect)
            {
                TermTagSeparator1.Visibility = Visibility.Visible;
                SelectAllGrammaticalMenuItem.Visibility = Visibility.Visible;
                InvertSelection.Visibility = Visibility.Visible;
                SelectNoneTermTagMenuItem.Visibility = Visibility.Visible;
            }
            else
            {
                TermTagSeparator1.Visibility = Visibility.Collapsed;
                SelectAllGrammaticalMenuItem.Visibility = Visibility.Collapsed;
                InvertSelection.Visibility = Visibility.Collapsed;
                SelectNoneTermTagMenuItem.Visibility = Visibility.Collapsed;
            }

            // The term selection items follow the terms grid's own selection mode, which Init does
            // not change.
            if (this.termsDataGrid.SelectionMode == MultiSelectMode.Row)
            {
                this.TermSeparator1.Visibility = Visibility.Visible;
                this.SelectAllTermMenuItem.Visibility = Visibility.Visible;
                this.SelectNoneTermMenuItem.Visibility = Visibility.Visible;
            }
            else
            {
                this.TermSeparator1.Visibility = Visibility.Collapsed;
                this.SelectAllTermMenuItem.Visibility = Visibility.Collapsed;
                this.SelectNoneTermMenuItem.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Asks the data store for tags matching the given text and rebinds the tag grid. Returns
        /// false when the store returns null or throws.
        /// </summary>
        private bool Search(string termTag)
        {
            bool result = false;

            try
            {
                // Obtengo la lista de tipo de términos.
                this.termTagsDataTable = this.dataStore.TermTags.GetTermTagsForDataGridView(termTag, false, ViewModel.myTermIsBelongsToSCM);

                // A null result keeps the previous ViewModel.termTags, so the grid is rebound to
                // the old rows rather than emptied.
                if (this.termTagsDataTable != null)
                {
                    // Obtengo la lista de tipo de términos.
                    ViewModel.termTags = this.termTagsDataTable;
                    result = true;
                }

                this.tagDataGrid.ItemsSource = ViewModel.termTags;
                this.tagDataGrid.RefreshData();
            }
            catch (Exception exceptionDescriptorsSearch)
            {
                LogV15.GetInstance().WriteException(exceptionDescriptorsSearch);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Header with no tag name, used at startup and whenever no tag is loaded.
        /// </summary>
        private void ClearTermColumnHeader()
        {
            this.termColumn.Header = string.Format(StringFormatter.GetInstance(),
                TermTagSelectionWindowResource.TermsColumnHeaderFormat,
                TermTagSelectionWindowResource.TermTagColumnHeader,
                ClearSemanticResource);
        }

        /// <summary>
        /// Asks the data store to rebuild the indexer and reports failures only when an exception
        /// comes back. A DbException or any subclass gets the connection message; every other
        /// exception gets the unknown-problem message; false with no exception shows nothing.
        /// </summary>
        protected void ReCreateIndexer()
        {
            Exception dbException;
            if (!this.dataStore.ReCreateIndexer(out dbException) && dbException != null)
            {
                if (dbException.GetType() == typeof(DbException) || dbException.GetType().IsSubclassOf(typeof(DbException)))
                {
                    MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN,
                        WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN,
                        WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Never returns null: with no selection it returns an empty list. Null items are skipped,
        /// and every other item is read as a DataRowView over a TermTagsRow.
        /// </summary>
        private List<Term_Tag> GetSelectedTermTags()
        {
            List<Term_Tag> selectedTermTags = new List<Term_Tag>();
            if (tagDataGrid.SelectedItems != null && tagDataGrid.SelectedItems.Count > 0)
            {
                foreach (var item in tagDataGrid.SelectedItems)
                {
                    if (item != null)
                    {
                        selectedTermTags.Add(((TermTagsRow)((DataRowView)item).Row).TermTag);
                    }
                }
            }

            return selectedTermTags;
        }

        /// <summary>
        /// Unlike GetSelectedTermTags, this returns null instead of an empty list when nothing is
        /// selected, so callers check for both.
        /// </summary>
        private List<Term> GetSelectedTerms()
        {
            List<Term> listOfTerms = null;
            listOfTerms = null;
            if (termsDataGrid.SelectedItems != null && termsDataGrid.SelectedItems.Count > 0)
            {
                listOfTerms = termsDataGrid.SelectedItems.Cast<System.Data.DataRowView>().Select(rowView => ((VocabularyDataSet.VocabularyRow)rowView.Row).Terms).ToList();
            }
            return listOfTerms;
        }

        #region LoadAndSelectActions


        /// <summary>
        /// Does nothing unless the terms grid is enabled and at least one tag is selected; then it
        /// loads terms for the first selected tag only.
        /// </summary>
        private void ShowTermsForTermTag()
        {
            if (ViewModel.showTermsBelongingToTheSemantics)
            {
                List<Term_Tag> termtags = this.GetSelectedTermTags();

                if (termtags != null && termtags.Count > 0)
                {
                    this.LoadTermsDataGridView(termtags[0]);
                }
            }
        }

        /// <summary>
        /// Loads the tag's terms, including deleted ones only when showDeletions is set, and puts
        /// the tag into the column header. A null tag only resets the header and rebinds the
        /// current terms.
        /// </summary>
        private void LoadTermsDataGridView(Term_Tag termTag)
        {
            if (termTag != null)
            {
                VocabularyDataTable terms = this.dataStore.Vocabulary
                    .GetTermsForDataGridView(termTag, true, ViewModel.showDeletions);

                // A null result keeps the previous terms list, so the grid shows the last loaded
                // terms rather than an empty list.
                if (terms != null)
                {
                    ViewModel.terms = terms;
                }

                this.termColumn.Header = string.Format(StringFormatter.GetInstance(), TermTagSelectionWindowResource.TermsColumnHeaderFormat,
                    TermTagSelectionWindowResource.TermTagColumnHeader, termTag.DescriptionFormat);
            }
            else
            {
                this.ClearTermColumnHeader();
            }

            termsDataGrid.ItemsSource = ViewModel.terms;
            termsDataGrid.RefreshData();
        }

        /// <summary>
        /// Opens the term picker and assigns the first selected tag as the Kind of each chosen
        /// term, then rebuilds the indexer and reloads the terms grid. With no tag selected it only
        /// shows a warning.
        /// </summary>
        private void SelectTermsFromTermTag()
        {
            try
            {

                /* Obtiene la familia seleccionada */
                List<Term_Tag> selectedTermTags = this.GetSelectedTermTags();
                if (selectedTermTags != null && selectedTermTags.Count > 0)
                {
                    Term_Tag termTag = selectedTermTags[0];
                    termTag.Description.Contains(' ');
                    SelectTerm selectTerm = new SelectTerm();
                    Term_Tag noTermTag = null;

                    // A null tag is passed, so the picker is not limited to any tag's terms.
                    selectTerm.Init(this.dataStore, noTermTag, null, true, false, false, false, false, null, false, false, null, false);

                    if (selectTerm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        /* Establece la familia seleccionada a los términos seleccionados */
                        if (selectTerm.Terms != null)
                        {
                            foreach (Term term in selectTerm.Terms)
                            {
                                term.Kind = termTag;
                            }
                        }
                        else
                        {
                            if (selectTerm.Term != null)
                            {
                                selectTerm.Term.Kind = termTag;
                            }
                        }

                        // Runs after every accepted picker dialog, even if no term was returned.
                        ReCreateIndexer();
                        ShowTermsForTermTag();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.NO_SELECTED_TERM_TAG, WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception eit)
            {
                LogV15.GetInstance().WriteException(eit);
                MessageBox.Show(Properties.Resources.CANNOT_INSERT_TERM, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion

        /// <summary>
        /// Turns the without-flags into the view model's can-flags, one to one and inverted; term
        /// editing is always set to disabled.
        /// </summary>
        public void setConfigurationForVisibility()
        {
            if (ViewModel.withoutNewTermTagButton)
            {
                ViewModel.canAddTermTag = false;
            }
            else
            {
                ViewModel.canAddTermTag = true;
            }

            if (ViewModel.withoutEditTermTagButton)
            {
                ViewModel.canEditTermTag = false;
            }
            else
            {
                ViewModel.canEditTermTag = true;
            }

            if (ViewModel.withoutNewTermButton)
            {
                ViewModel.canAddTerm = false;
            }
            else
            {
                ViewModel.canAddTerm = true;
            }

            ViewModel.canEditTerm = false;
        }
        /// <summary>
        /// Runs on every layout pass until the row for list index 0 has a visual element. It then
        /// unsubscribes, focuses that row and the first column, and gives the grid keyboard focus.
        /// </summary>
        void grid_LayoutUpdated(object sender, EventArgs e)
        {
            int rowHandle = tagDataGrid.GetRowHandleByListIndex(0);
            if (tagDataGrid.View.GetRowElementByRowHandle(rowHandle) != null)
            {
                // Removing with a new delegate works because delegates compare equal when they
                // have the same target and method.
                tagDataGrid.LayoutUpdated -= new EventHandler(grid_LayoutUpdated);
                tagTableView.FocusedRowHandle = rowHandle;
                tagDataGrid.CurrentColumn = tagDataGrid.Columns.First();
                tagDataGrid.Focus();
            }
        }

        #region Search methods

        /// <summary>
        /// Delegates the filtering of each row to the shared helper, using grammaticalColumn, the
        /// data store's Japanese flag and the cached regex.
        /// </summary>
        private void tagDataGrid_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (e != null)
                e.OnCustomRowFilterNeeded(grammaticalColumn, false, this.dataStore.IsJapanese, null, ref searchCompiledRegex);
        }

        #endregion
    }
}
