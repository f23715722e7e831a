using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.RBS.Compiler;
using Core.Enums;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The list of the engine's rules: searched by name or description, names and descriptions edited in
    /// place; in selection mode a double click picks the rule (OnRuleSelected).
    /// </summary>
    public partial class RBSRulesUserControl : UserControl
    {
        private readonly RBSRulesViewModel viewModel = new RBSRulesViewModel();

        private bool selectionMode;

        public RBSRulesUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when a rule is picked in selection mode.
        /// </summary>
        public event EventHandler OnRuleSelected;

        public RBS_Rule CurrentRule
        {
            get
            {
                RBSRuleRow row = rulesGrid.SelectedItem as RBSRuleRow;
                return row == null ? null : row.Rule;
            }
        }

        /// <summary>
        /// Sets the engine whose rules are listed, of typeToUse only when given. The list neither compiles
        /// nor runs rules, so the retrieval, indexer, compiler, parameters, run method and app go unused here.
        /// </summary>
        public void Init(CAKEEngine repository,
            CAKERetrieval retrieval,
            Cake.Indexer.Indexer indexer,
            Func<RBS_RuleCompiler> loadCompiler,
            Func<List<RuleParameter>> loadRuleParameters,
            Action<object> customRunMethod,
            RQSApp app,
            bool selectionMode,
            RBSRuleType? typeToUse)
        {
            viewModel.Repository = repository;
            viewModel.TypeToUse = typeToUse;
            this.selectionMode = selectionMode;
        }

        public void LoadRules()
        {
            viewModel.LoadRules();
            ShowRows();
        }

        public void SearchControlFocus()
        {
            searchTextBox.Focus();
            Keyboard.Focus(searchTextBox);
        }

        /// <summary>
        /// Ends the edit in progress and writes the edited names and descriptions to the rules.
        /// </summary>
        public int SaveChanges()
        {
            rulesGrid.CommitEdit(DataGridEditingUnit.Row, true);
            return viewModel.SaveChanges();
        }

        private void ShowRows()
        {
            RBS_Rule current = CurrentRule;
            List<RBSRuleRow> rows = viewModel.VisibleRows.ToList();
            rulesGrid.ItemsSource = rows;
            rulesGrid.SelectedItem = rows.FirstOrDefault(r => r.Rule == current) ?? rows.FirstOrDefault();
        }

        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            viewModel.SearchText = searchTextBox.Text;
            ShowRows();
        }

        private void RulesGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (selectionMode && CurrentRule != null && OnRuleSelected != null)
            {
                OnRuleSelected(this, EventArgs.Empty);
            }
        }
    }
}
