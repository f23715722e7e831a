/*
 * Code-behind for a grid where the user adds, edits and deletes Active Directory rules held in an
 * ObservableCollection on the view model. Init stores the collection and then wires the commands
 * and the double-click handler, so none of the commands exist before Init runs. Add and edit open
 * ValidationRuleWindow modally, build a candidate ADRule from its values and let IsValidRule
 * reject duplicates with a message box. Changes of the current row make the view model re-query
 * command state. Opening the context menu sets which menu items are enabled from the selection
 * count.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Interaction logic for ActiveDirectoryRulesDatagrid.xaml
    /// </summary>
    public partial class ActiveDirectoryRulesDatagrid : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Data store handed in by Init.
        /// </summary>
        private DataStore ds;

        #region constructor
        public ActiveDirectoryRulesDatagrid()
        {
            InitializeComponent();
            // A context menu lives outside the control's visual tree. Giving it this control's
            // name scope lets names used inside the menu resolve against the control.
            NameScope.SetNameScope(RulesDataGridViewContextMenu, NameScope.GetNameScope(this));
        }
        #endregion

        #region SelectedRules
        internal IEnumerable<ADRule> SelectedRules
        {
            get
            {
                // Yields null while the grid reference is null, which CanEdit treats as nothing
                // selected.
                return RulesDataGridView?.GetSelectedItemsIncludingCurrenItem<ADRule>();
            }
        }
        private void RulesDataGridView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // Re-raises CanExecuteChanged so the Edit command's enabled state follows CanEdit for
            // the new row.
            this.viewModel?.ReevaluateCommands();
        }
        #endregion

        #region Commands Actions
        /// <summary>
        /// Rules must be assigned before any command runs: IsValidRule and the add and delete paths
        /// dereference it.
        /// </summary>
        public void Init(DataStore ds, ObservableCollection<ADRule> rules)
        {
            this.ds = ds;
            this.viewModel.Rules = rules;

            Init_Internal();
        }

        /// <summary>
        /// Only Edit has an executeWhen predicate, so Add and Delete stay enabled with an empty
        /// selection. Each call attaches the double-click handler once more.
        /// </summary>
        public void Init_Internal()
        {
            this.viewModel.AddRuleCommand = new DelegateCommand<object>(
                execute: (param) => DoAddRule()
            );

            this.viewModel.EditRuleCommand = new DelegateCommand<object>(
                executeWhen: (param) => { return this.CanEdit(); },
                execute: (param) => DoEditRule()
            );


            this.viewModel.DeleteRuleCommand = new DelegateCommand<object>(
                execute: (param) => DoDeleteRules()
            );

            this.viewModel.ContextMenuOpeningCommand = new DelegateCommand<object>(
                execute: (param) => ActiveDirectoryRulesDatagrid_ContextMenuOpening()
            );

            this.RulesDataGridView.MouseDoubleClick += ActiveDirectoryRulesDatagrid_DoubleclickMouse;
        }

        private bool CanEdit()
        {
            return this.SelectedRules != null && this.SelectedRules.Count() > 0;
        }

        private void DoAddRule()
        {
            ValidationRuleWindow pVRW = new ValidationRuleWindow();
            pVRW.Init(null);

            // ShowDialog returns bool?, so both false and null count as cancel.
            if (pVRW.ShowDialog()==true)
            {
                ADRule tmpRule = new ADRule()
                {
                    ItemKey = pVRW.ItemKey,
                    ItemName = pVRW.ItemName,
                    Permission = pVRW.Permission,
                    Type = pVRW.Type
                };

                // On a duplicate, IsValidRule has already shown its message, and the dialog input
                // is dropped.
                if (this.IsValidRule(tmpRule))
                {
                    viewModel.Rules.Add(tmpRule);
                }
            }
        }

        private void DoDeleteRules()
        {
            DialogResult pQuestion = System.Windows.Forms.MessageBox.Show(
                Properties.Resources.ACTIVE_DIRECTORY_INTEGRATION_DELETE_QUESTION_MSG,
                Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);

            // Delete has no can-execute check. With nothing selected, the question still appears
            // and a Yes removes nothing.
            if (DialogResult.Yes==pQuestion)
            {
                // Selected items are copied first because removing rows from Rules can change the
                // grid's selection while it is being enumerated.
                List<ADRule> myRules = new List<ADRule>();
                foreach (object rule in this.RulesDataGridView.SelectedItems)
                {
                    myRules.Add((ADRule)rule);
                }

                foreach(ADRule rule in myRules)
                {
                    this.viewModel.Rules.Remove(rule);
                }
            }
        }

        private void DoEditRule()
        {
            try
            {
                if (null!=this.RulesDataGridView.SelectedItems)
                {
                    if (this.RulesDataGridView.SelectedItems?.Count > 0)
                    {
                        ADRule rule2Edit = null;

                        // With several rows selected, only the first one is edited.
                        rule2Edit = this.SelectedRules?.FirstOrDefault();

                        ValidationRuleWindow pVRW = new ValidationRuleWindow();
                        pVRW.Init(rule2Edit, null);
                        if (pVRW.ShowDialog() == true)
                        {
                            ADRule tmpRule = new ADRule()
                            {
                                ItemKey = pVRW.ItemKey,
                                ItemName = pVRW.ItemName,
                                Permission = pVRW.Permission,
                                Type = pVRW.Type
                            };

                            // The check runs against the other rules of the list, so saving the
                            // rule unchanged or with only its name changed does not match itself.
                            if (this.IsValidRule(tmpRule, rule2Edit))
                            {
                                // The existing instance is updated in place, so it keeps its
                                // position in Rules and stays the object that IsValidRule excluded
                                // by reference.
                                rule2Edit.Permission = pVRW.Permission;
                                rule2Edit.Type = pVRW.Type;
                                rule2Edit.ItemKey = pVRW.ItemKey;
                                rule2Edit.ItemName = pVRW.ItemName;
                            }
                        }

                    }
                }
            } catch (Exception ex)
            {
                // Any failure, such as the first selected rule coming back null, is logged and
                // reported as a warning instead of propagating.
                LogV15.GetInstance().WriteException(ex);
                System.Windows.MessageBox.Show(
                        Properties.Resources.CANNOT_EDIT_RULE, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Example: Rules holds {key A, type T, permission P}. Adding {A, T, P} under any name
        /// counts 1 match, so the method shows the message and returns false. When editing that
        /// same rule, it is skipped by reference, the count is 0, and the method returns true.
        /// </summary>
        private bool IsValidRule(ADRule rule, ADRule editedRule = null)
        {
            bool bRC = false;

            // A rule is a duplicate when ItemKey, Type and Permission all match an existing rule
            // other than the one being edited; ItemName is not compared.
            bRC = this.viewModel.Rules.Where(r => r != editedRule && r.ItemKey == rule.ItemKey && r.Type == rule.Type && r.Permission == rule.Permission).Count() == 0;
            
            if (false== bRC)
            {
                System.Windows.MessageBox.Show(
                    Properties.Resources.ACTIVE_DIRECTORY_INTEGRATION_EXISTINGITEM_MSG,Application.ProductName,
                    MessageBoxButton.OK, MessageBoxImage.Stop);
            }

            return bRC;
        }

        /// <summary>
        /// With zero rows selected, Edit and Delete are both disabled. With one row, both are
        /// enabled. With two or more rows, only Delete is enabled. This affects only the menu
        /// items, not the commands.
        /// </summary>
        private void UpdateRulesMenuUI()
        {
            if (this.RulesDataGridView.SelectedItems.Count == 0)
            {
                this.EditRuleMenuItem.IsEnabled = false;
                this.DeletRuleMenuItem.IsEnabled = false;
                return;
            }
            else if (1 == this.RulesDataGridView.SelectedItems.Count)
            { 
                    this.EditRuleMenuItem.IsEnabled = true;

                    this.DeletRuleMenuItem.IsEnabled = true;

                    return;
            }
            else
            { //more than one selected item: only delete is allowed
                this.EditRuleMenuItem.IsEnabled = false;
                this.DeletRuleMenuItem.IsEnabled = true;
            }
        }


        #endregion


        /// <summary>
        /// Double-click skips CanEdit. DoEditRule's own selection-count check stops it from acting
        /// on an empty selection.
        /// </summary>
        private void ActiveDirectoryRulesDatagrid_DoubleclickMouse(object sender, RoutedEventArgs e)
        {
            this.DoEditRule();
        }

        /// <summary>
        /// Runs through ContextMenuOpeningCommand each time the menu opens.
        /// </summary>
        private void ActiveDirectoryRulesDatagrid_ContextMenuOpening()
        {
            this.UpdateRulesMenuUI();
        }
    }
}
