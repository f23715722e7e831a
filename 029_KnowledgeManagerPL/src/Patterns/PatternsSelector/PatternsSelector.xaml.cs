/*
 * Shows a pattern picker window and returns the patterns the user chose. An Init overload either
 * takes a DataStore or builds one from an engine or an indexer. It wires the view model's commands
 * to this window's handlers, loads the filtered patterns into the grid, fills the filter captions
 * and binds DataContext last. OK, Enter or a double-click copies the selection into a list,
 * exposes it through InferenceRules, and closes with DialogResult true; Cancel closes with false.
 * Init must run before the window is shown, because the commands, the pattern list and DataContext
 * are only set there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;

namespace KnowledgeManager.PL.Patterns.PatternsSelector {
    public partial class PatternsSelector : Window {
        /// <summary>
        /// Source of the pattern list, set by Init; OpenSelectedPatternStep2 also passes it to the
        /// delegated action.
        /// </summary>
        private DataStore _dataStore;
        private bool _includeComplexPatterns;
        private Pattern_Group _patternGroup;
        private bool? _showOnlyEnabledPatterns;
        private bool? _showOnlyIndexablePatterns;
        private bool _showDeletions;
        /// <summary>
        /// Snapshot of the chosen patterns. It stays null until OK, Enter, a double-click or
        /// opening a pattern's second step copies ViewModel.SelectedPatterns into it.
        /// </summary>
        private List<Pattern> _selectedPatterns;
        private PatternsDatagrid_DelegatedActions _patternsDelegatedActions;
        /// <summary>
        /// Read by the caller after the dialog closes. It can be null if no snapshot was ever
        /// taken.
        /// </summary>
        public List<Pattern> InferenceRules {
            get {
                return _selectedPatterns;
            }
        }


        /// <summary>
        /// The optional GDI icon is converted to a WPF bitmap source, but the Icon set here is
        /// replaced at the end of the constructor by the executable's icon.
        /// </summary>
        public PatternsSelector(Icon parentIcon = null) {
            if (parentIcon != null) {
                Icon = Imaging.CreateBitmapSourceFromHBitmap(
                    parentIcon.ToBitmap().GetHbitmap(),
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions()
                    );
            }
            Title = InferenceRuleSelectorResources.Title;

            InitializeComponent();
            // Runs after InitializeComponent because it reaches InferenceRulesTableView, which
            // only exists once the components are created.
            SearchControlFocus(null);
            Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// multiSelect, RQSTool and isRat are accepted but not read in this body. Every command is
        /// rebuilt on each call, and DataContext is assigned last so the bindings see the finished
        /// view model in one step.
        /// </summary>
        public void Init(DataStore dataStore, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns, bool multiSelect, bool RQSTool, bool isRat, bool showDeletions, bool includeComplexPatterns, PatternsDatagrid_DelegatedActions patternsDelegatedActions
            ) {
            _dataStore = dataStore;
            _patternGroup = patternGroup;
            _includeComplexPatterns = includeComplexPatterns;
            _showOnlyEnabledPatterns = showOnlyEnabledPatterns;
            _showOnlyIndexablePatterns = showOnlyIndexablePatterns;
            _showDeletions = showDeletions;
            _patternsDelegatedActions = patternsDelegatedActions;

            ViewModel.MouseDoubleClickCommand = new DelegateCommand<object>(param => OnMouseDoubleClickFunction()); ;
            ViewModel.CancelCommand = new DelegateCommand<object>(param => CancelButton_Click()); ;
            ViewModel.OKCommand = new DelegateCommand<object>(param => OkButton_Click()); ;
            ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param => CopyToClipboardFunction()); ;
            ViewModel.RefreshCommand = new DelegateCommand<object>(param => OnRefreshFunction()); ;
            ViewModel.SearchClickCommand = new DelegateCommand<object>(SearchControlFocus);
            ViewModel.ExportExcelClickCommand = new DelegateCommand<object>(param => InferenceRulesDataGridView.ExportXLS());
            ViewModel.SelectionChangedViewModel = new DelegateCommand<object>(param => OneInferenceRuleSelected());
            ViewModel.SelectedPatterns = new System.Collections.ObjectModel.ObservableCollection<Pattern>();

            // The syntax action is offered only when the caller supplied a step-2 delegate, the
            // same check OpenSelectedPatternStep2 makes before it acts.
            ViewModel.CanShowSyntax = _patternsDelegatedActions != null && _patternsDelegatedActions.OpenSelectedPatternStep2 != null; // it must be otherwise we cannot explore the patterns

            LoadSelectInferenceRulesDataGridView();
            SetLabelsAndTexts();

            if (ViewModel.SelectedPatterns?.Count > 0) {
                ViewModel.HasContentSelected = true;
            }

            DataContext = ViewModel;
        }

        /// <summary>
        /// Does nothing and returns false when engine is null. Otherwise it wraps the engine in a
        /// new DataStore stamped with the current time and returns true.
        /// </summary>
        public bool Init(CAKEEngine engine, int dummy, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns, bool multiSelect, bool RQSTool, bool isRat, bool showDeletions, bool includeComplexPatterns, PatternsDatagrid_DelegatedActions patternsDelegatedActions

            ) {
            bool result = false;
            if (engine != null) {
                DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

                Init(dataStore, patternGroup, showOnlyEnabledPatterns, showOnlyIndexablePatterns, multiSelect, RQSTool, isRat, showDeletions, includeComplexPatterns, patternsDelegatedActions);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same contract as the engine overload, but the DataStore is built from the indexer's
        /// repository, the indexer itself and its configuration.
        /// </summary>
        public bool Init(Indexer indexer, int dummy, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns, bool multiSelect, bool RQSTool, bool isRat, bool showDeletions, bool includeComplexPatterns, PatternsDatagrid_DelegatedActions patternsDelegatedActions
            ) {
            bool result = false;
            if (indexer != null) {
                DataStore dataStore = new DataStore(indexer.Repository, null, indexer, indexer.IndexerConfiguration, DateTime.Now);
                Init(dataStore, patternGroup, showOnlyEnabledPatterns, showOnlyIndexablePatterns, multiSelect, RQSTool, isRat, showDeletions, includeComplexPatterns, patternsDelegatedActions);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Asks the DataStore for the filtered rows and takes each row's Pattern. A null view sets
        /// Patterns to null, which leaves the grid empty. Refresh reuses this method, so the
        /// current filters are applied again.
        /// </summary>
        private void LoadSelectInferenceRulesDataGridView() {

            var patternsView = _dataStore.Patterns.GetStandardPatternsForDataGridView(includeComplexPatterns: _includeComplexPatterns, patternGroup: _patternGroup, showOnlyEnabledPatterns: _showOnlyEnabledPatterns, showOnlyIndexablePatterns: _showOnlyIndexablePatterns);

            ObservableCollection<Pattern> patterns = null;
            if (patternsView != null) {
                patterns = new ObservableCollection<Pattern>(patternsView.Cast<PatternsDataSet.PatternRow>().Select(patternRow => patternRow.Pattern).ToList());
            }

            ViewModel.Patterns = patterns;
        }

        /// <summary>
        /// If nothing is in the selection but the grid has a current row, that row is added. This
        /// way Enter or a double-click on a focused but unselected row still returns exactly one
        /// pattern.
        /// </summary>
        private void OkButton_Click() {
            _selectedPatterns = ViewModel.SelectedPatterns.AsEnumerable().ToList();

            if (_selectedPatterns != null && _selectedPatterns.Count == 0 && InferenceRulesDataGridView.CurrentItem != null) {
                ViewModel.SelectedPatterns.Add((Pattern)InferenceRulesDataGridView.CurrentItem);

                _selectedPatterns = ViewModel.SelectedPatterns.AsEnumerable().ToList();
            }

            // Enter and a double-click can both reach this method. Only the call that finds
            // DialogResult unset sets it and closes the window.
            if (this.DialogResult == null) {
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Leaves _selectedPatterns as it is, so any snapshot taken by OpenSelectedPatternStep2 is
        /// still visible through InferenceRules.
        /// </summary>
        private void CancelButton_Click() {
            ThisWindow.DialogResult = false;
            ThisWindow.Close();
        }

        private void CopyToClipboardFunction() {
            InferenceRulesDataGridView.CopySelectedItemsToClipboard();
        }

        private void OnMouseDoubleClickFunction() {
            OkButton_Click();
        }

        private void OnRefreshFunction() {
            LoadSelectInferenceRulesDataGridView();
        }

        /// <summary>
        /// The argument is ignored. It focuses an existing search box, or else opens the search
        /// panel.
        /// </summary>
        private void SearchControlFocus(object obj) {
            if (InferenceRulesTableView.SearchControl != null) {
                InferenceRulesTableView.SearchControl.Focus();
            } else {
                InferenceRulesTableView.ShowSearchPanel(true);
            }
        }

        /// <summary>
        /// Enter anywhere in the window accepts the dialog, just as the OK button does.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                OkButton_Click();
            }
        }

        /// <summary>
        /// HasContentSelected only ever goes from false to true. Clearing the selection does not
        /// reset it.
        /// </summary>
        private void OneInferenceRuleSelected() {
            if (ViewModel.SelectedPatterns?.Count > 0) {
                ViewModel.HasContentSelected = true;
            }
        }

        /// <summary>
        /// A null filter flag counts as off through GetValueOrDefault(false). The group caption is
        /// only set when there is a group, so it stays null otherwise.
        /// </summary>
        private void SetLabelsAndTexts() {
            ViewModel.IsOnlyshowingBelongingToTheGroup = (_patternGroup != null);
            ViewModel.IsOnlyShowingIndexable = _showOnlyIndexablePatterns.GetValueOrDefault(false);
            ViewModel.IsOnlyShowingEnabled = _showOnlyEnabledPatterns.GetValueOrDefault(false);
            ViewModel.IsOnlyShowingNonDeleted = !_showDeletions;

            ViewModel.GroupBoxHeader = string.Format(InferenceRuleSelectorResources.GROUPBOXHEADER, InferenceRuleSelectorResources.InferenceRules);

            if (_patternGroup != null) {
                ViewModel.BelongingToTheGroupName = string.Format(InferenceRuleSelectorResources.BELONGINGTOGROUP, InferenceRuleSelectorResources.InferenceRules, _patternGroup.Name);
            }

            ViewModel.ShowingIndexableName = string.Format(InferenceRuleSelectorResources.SHOWINGINDEXABLE, InferenceRuleSelectorResources.InferenceRules);
            ViewModel.ShowingEnabledName = string.Format(InferenceRuleSelectorResources.SHOWINGENABLE, InferenceRuleSelectorResources.InferenceRules);
            ViewModel.ShowingNonDeletedName = string.Format(InferenceRuleSelectorResources.SHOWINGNONDELETED, InferenceRuleSelectorResources.InferenceRules);
        }
        /// <summary>
        /// Only the first selected pattern is opened. The snapshot taken here also replaces
        /// _selectedPatterns. Any exception is logged and not rethrown, and the cursor is restored
        /// on both paths.
        /// </summary>
        private void OpenSelectedPatternStep2(object sender, RoutedEventArgs e) {
            try {
                this.Cursor = Cursors.Wait;
                // Open the 2nd. step of the inference rule in question if applicable...
                if (_patternsDelegatedActions != null && _patternsDelegatedActions.OpenSelectedPatternStep2 != null) {
                    _selectedPatterns = ViewModel.SelectedPatterns.AsEnumerable().ToList();
                    if (_selectedPatterns != null && _selectedPatterns.Count > 0) {
                        _patternsDelegatedActions.OpenSelectedPatternStep2(_dataStore, _selectedPatterns.FirstOrDefault());
                    }
                }

                this.Cursor = Cursors.Arrow;
            }
            catch (Exception e2) {
                LogV15.GetInstance().WriteException(e2);
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Marking the event handled stops the column's tooltip from opening.
        /// </summary>
        private void GridColumn_ToolTipOpening(object sender, ToolTipEventArgs e) {
            e.Handled = true;
        }
    }
}
