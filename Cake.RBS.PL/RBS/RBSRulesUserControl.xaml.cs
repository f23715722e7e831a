using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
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
    /// place and saved; rules created, deleted, their code edited, compiled and run with the compiler, rule
    /// parameters and run method given; in selection mode a double click picks the rule (OnRuleSelected).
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
        /// Sets the engine whose rules are listed, of typeToUse only when given, and the compiler, rule parameters and
        /// run method the rules are compiled and run with (the retrieval, indexer and app go unused here).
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
            viewModel.LoadCompiler = loadCompiler;
            viewModel.LoadRuleParameters = loadRuleParameters;
            viewModel.CustomRunMethod = customRunMethod;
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

        private void NewRuleButton_Click(object sender, RoutedEventArgs e)
        {
            string name = "New rule";
            for (int number = 2; viewModel.Rows.Any(r => string.Equals(r.Name, name, StringComparison.CurrentCultureIgnoreCase)); number++)
            {
                name = string.Format("New rule ({0})", number);
            }
            RBS_Rule rule = viewModel.CreateRule(name);
            ShowRows();
            rulesGrid.SelectedItem = viewModel.Rows.FirstOrDefault(r => r.Rule == rule);
        }

        private void DeleteRuleButton_Click(object sender, RoutedEventArgs e)
        {
            RBS_Rule rule = CurrentRule;
            if (rule != null && MessageBox.Show(string.Format("Delete the rule {0}?", rule.Name), rule.Name, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                viewModel.DeleteRule(rule);
                ShowRows();
            }
        }

        /// <summary>
        /// The rule's using block and condition code in a window of their own; OK writes them to the rule.
        /// </summary>
        private void EditCodeButton_Click(object sender, RoutedEventArgs e)
        {
            RBS_Rule rule = CurrentRule;
            if (rule == null)
            {
                return;
            }
            TextBox usingTextBox = new TextBox { Text = rule.UsingCode, AcceptsReturn = true, AcceptsTab = true, Height = 80, FontFamily = new System.Windows.Media.FontFamily("Consolas") };
            TextBox conditionTextBox = new TextBox { Text = rule.ConditionCode, AcceptsReturn = true, AcceptsTab = true, Height = 220, FontFamily = usingTextBox.FontFamily };
            Button ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right };
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = "Using" });
            panel.Children.Add(usingTextBox);
            panel.Children.Add(new TextBlock { Text = "Condition" });
            panel.Children.Add(conditionTextBox);
            panel.Children.Add(ok);
            Window window = new Window { Title = rule.Name, Content = panel, Width = 640, SizeToContent = SizeToContent.Height, Owner = Window.GetWindow(this) };
            ok.Click += (s, args) => window.DialogResult = true;
            if (window.ShowDialog() == true)
            {
                viewModel.EditCode(rule, usingTextBox.Text, conditionTextBox.Text);
            }
        }

        private void CompileButton_Click(object sender, RoutedEventArgs e)
        {
            RBS_Rule rule = CurrentRule;
            if (rule != null)
            {
                List<RuleCompilationError> errors;
                bool compiled = viewModel.CompileRule(rule, out errors) != null;
                MessageBox.Show(compiled ? "The rule compiles." : string.Join(Environment.NewLine, errors.Select(error => error.ToString()).DefaultIfEmpty("The rule was not compiled.")),
                    rule.Name, MessageBoxButton.OK, compiled ? MessageBoxImage.Information : MessageBoxImage.Warning);
            }
        }

        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            RBS_Rule rule = CurrentRule;
            if (rule != null)
            {
                Tasks.RBSTask task = viewModel.RunRule(rule);
                if (!task.Succeeded)
                {
                    MessageBox.Show(task.Outcome, rule.Name, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            SaveChanges();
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
