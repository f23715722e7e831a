/*
 * Shows stemming rules from a DataStore in a grid, lets the user add, edit, search, copy, export
 * and select them, and hands the selection back through StemmingRule and StemmingRules once OK is
 * accepted. Init must run after construction and before the window is shown, because it stores the
 * data store, binds every view-model command, creates the SelectedRules collection and sets the
 * DataContext. Adding or editing a rule whose name contains a space rebuilds the indexer through
 * the data store, and that rebuild also reloads the grid.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cake.Utilities;
using Forms = System.Windows.Forms;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using System.Linq;

namespace KnowledgeManager.PL.Stemming.Rules
{
    /// <summary>
    /// Interaction logic for SelectRuleWindow.xaml
    /// </summary>
    public partial class SelectRuleWindow : Window
    {

        /// <summary>
        /// Set by Init and used by every load, the add and edit forms, and the indexer rebuild.
        /// </summary>
        DataStore _datastore;
        bool _showDeletions;
        /// <summary>
        /// Holds the first selected rule after OK is accepted, and stays null until then.
        /// </summary>
        CAKEElement _rule;
        /// <summary>
        /// Holds a copy of the selection taken at OK, so later changes to ViewModel.SelectedRules
        /// do not alter it.
        /// </summary>
        List<Cake.Engine.Rule> _rules;

        /// <summary>
        /// Returns null if OK was never accepted with a selection.
        /// </summary>
        public Cake.Engine.Rule StemmingRule
        {
            get { return (Cake.Engine.Rule)this._rule; }
        }

        public List<Cake.Engine.Rule> StemmingRules
        {
            get { return this._rules; }
        }

        public SelectRuleWindow()
        {
            InitializeComponent();

            // Sends focus to the grid's search box, or opens the search panel if it is not there
            // yet.
            this.SetFocusOnUIElement(() => SearchControlFocus(null));
        }

        /// <summary>
        /// Always returns true. Call it once before showing the window, since the command handlers
        /// and OkButton_Click depend on what it sets up.
        /// </summary>
        public bool Init(DataStore dataStore, bool multiSelect, bool showDeletions, bool loadDatagrid, bool onlyShowCloseButton)
        {
            bool result = true;

            this._datastore = dataStore;

            // LoadRulesDataGridView reads the view model's copy of this flag, not the field.
            ViewModel.ShowDeletions = _showDeletions = showDeletions;
            
            this.ViewModel.AddStemmingClickCommand = new DelegateCommand<Object>((param) => AddStemmingRule());
            this.ViewModel.EditStemmingClickCommand = new DelegateCommand<Object>((param) => EditStemmingRule());
            this.ViewModel.MouseDoubleClickCommand = new DelegateCommand<Object>((param) => OnMouseDoubleClickFunction());
            this.ViewModel.CancelCommand = new DelegateCommand<Object>((param) => CancelButton_Click());
            this.ViewModel.CloseCommand = new DelegateCommand<Object>((param) => CloseButton_Click());
            this.ViewModel.OKCommand = new DelegateCommand<Object>((param) => OkButton_Click());
            this.ViewModel.CopyToClipboardCommand = new DelegateCommand<Object>((param) => CopyToClipboardFunction());
            this.ViewModel.RefreshCommand = new DelegateCommand<Object>((param) => OnRefreshFunction());
            this.ViewModel.SearchClickCommand = new DelegateCommand<Object>(SearchControlFocus);
            this.ViewModel.ExportExcelClickCommand = new DelegateCommand<Object>((param) => RulesDataGridView.ExportXLS(null));

            // When false, the grid stays empty until Refresh, an add or an edit loads it.
            if (loadDatagrid)
            {
                LoadRulesDataGridView();
            }
            
            // Created after the load so the OK and edit handlers always find a non-null
            // collection.
            this.ViewModel.SelectedRules = new ObservableCollection<Cake.Engine.Rule>();
            this.ViewModel.SelectedRules.CollectionChanged += ViewModel.SelectedElementsToAdd_CollectionChanged;

            SearchControlFocus(null);

            // Close-only mode hides OK and Cancel, so the only ways left to accept are
            // double-click and Enter.
            if (onlyShowCloseButton)
            {
                this.CloseButton.Visibility = System.Windows.Visibility.Visible;
                this.OkButton.Visibility = System.Windows.Visibility.Collapsed;
                this.CancelButton.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Set last so bindings see every command assigned above.
            this.DataContext = this.ViewModel;
            
            return result;
        }

        private void LoadRulesDataGridView()
        {
            // Each returned item is a typed RULESRow, and its Rules column holds the engine rule
            // shown in the grid.
            var rules = this._datastore.Rules.GetRulesForDataGridView(this.ViewModel.ShowDeletions);

            ObservableCollection<Cake.Engine.Rule> listRules = null;
            // A null result sets ViewModel.Rules to null, which empties the grid rather than
            // keeping the old rows.
            if(rules != null)
                listRules = new ObservableCollection<Cake.Engine.Rule>(rules.Cast<RulesDataSet.RULESRow>().Select(rulesRow => rulesRow.Rules).ToList());
            this.ViewModel.Rules = listRules;
        }

        /// <summary>
        /// Does nothing with an empty selection, so the window stays open. With rules A and B
        /// selected, StemmingRules is [A, B] and StemmingRule is A.
        /// </summary>
        void OkButton_Click()
        {
            if (this.ViewModel.SelectedRules.Count > 0)
            {
                this._rules = this.ViewModel.SelectedRules.AsEnumerable<Cake.Engine.Rule>().ToList<Cake.Engine.Rule>();

                this._rule = this._rules.First();

                // WPF throws when DialogResult is set on a window not shown with ShowDialog; that
                // exception is swallowed and the window then stays open.
                try
                {
                    ThisWindow.DialogResult = true;
                }
                catch (Exception) { }
            }
        }

        void CancelButton_Click()
        {
            this.ThisWindow.DialogResult = false;
            this.ThisWindow.Close();
        }

        void CloseButton_Click()
        {
            this.ThisWindow.Close();
        }

        void CopyToClipboardFunction()
        {
            this.RulesDataGridView.CopySelectedItemsToClipboard();
        }

        void OnMouseDoubleClickFunction()
        {
            OkButton_Click();
        }

        void OnRefreshFunction()
        {
            LoadRulesDataGridView();
        }

        /// <summary>
        /// Bound to the search command and also called with null from the constructor and Init.
        /// </summary>
        void SearchControlFocus(Object obj)
        {
            if (RulesTableView.SearchControl != null)
            {
                RulesTableView.SearchControl.Focus();
            }
            else
            {
                RulesTableView.ShowSearchPanel(true);
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter accepts like OK, including the rule that an empty selection does nothing.
            if (e.Key == Key.Return)
            {
                OkButton_Click();
            }
        }

        /// <summary>
        /// Edits only the first selected rule. The grid is reloaded only on the indexer path, so an
        /// edit that keeps spaces out of both the old and the new name leaves the grid unreloaded
        /// here.
        /// </summary>
        void EditStemmingRule()
        {
            try
            {
                if (this.ViewModel.SelectedRules != null && this.ViewModel.SelectedRules.Count > 0)
                {
                    bool ruleNameContainsBlanksBeforeEdit;
                    var previousRule = this.ViewModel.SelectedRules[0];

                    Rule ruleForm = new Rule();
                    // Read before the form runs, because editing may change Name on this same
                    // object.
                    ruleNameContainsBlanksBeforeEdit = previousRule.Name.Contains(' ');
                    ruleForm.Init(this._datastore, previousRule, false);


                    if (ruleForm.ShowDialog() == Forms.DialogResult.OK && ruleForm.EditingRule.Name != null) //if the rule was edited
                    {
                        // A space in either name needs a rebuild, e.g. renaming "word stem" to
                        // "wordstem" still rebuilds because the old name had a space.
                        if (ruleNameContainsBlanksBeforeEdit || ruleForm.EditingRule.Name.Contains(' '))
                        {
                            this.ReCreateIndexer();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one inside the form, is logged and shown as a warning
                // instead of escaping the command.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(null, KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Reports a failed rebuild only when an exception comes back. DbException and its
        /// subclasses get the connection message, and any other type gets the unknown-problem
        /// message.
        /// </summary>
        protected void ReCreateIndexer()
        {
            Exception err;

            if (!this._datastore.ReCreateIndexer(out err))
            {
                if (err != null)
                {
                    if (err.GetType() == typeof(System.Data.Common.DbException) || err.GetType().IsSubclassOf(typeof(System.Data.Common.DbException)))
                    {
                        MessageBox.Show(null,
                                                KnowledgeManager.PL.Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN,
                                                WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show(null,
                                                KnowledgeManager.PL.Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN,
                                                WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }

            // Runs whether or not the rebuild succeeded, so the grid always reflects the current
            // store.
            this.LoadRulesDataGridView();
        }

        private void AddStemmingRule()
        {
            try
            {
                Rule ruleForm = new Rule();
                // Passes no existing rule and true, opening the form for a new rule instead of an
                // edit.
                ruleForm.Init(this._datastore, null, true);

                if (ruleForm.ShowDialog() == Forms.DialogResult.OK && ruleForm.EditingRule.Name != null)//if the rule was added
                {
                    //Create the indexer
                    if (ruleForm.EditingRule.Name.Contains(' '))
                    {
                        // ReCreateIndexer reloads the grid itself, so no separate reload is needed
                        // on this path.
                        this.ReCreateIndexer();
                    }
                    else
                    {
                        this.LoadRulesDataGridView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(null, KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Acts on the grid directly; the view model's SelectedRules follows only through whatever
        /// binding the XAML sets up.
        /// </summary>
        private void SelectAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.RulesDataGridView.SelectAll();
        }

        private void UnselectAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.RulesDataGridView.UnselectAll();
        }

        /// <summary>
        /// A row double-click goes through the same OK logic as the button.
        /// </summary>
        private void RulesTableView_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            OkButton_Click();
        }
    }
}
