/*
 * Shows a dialog for picking a rule. Init checks its required arguments and sets the owner window.
 * It makes sure the repository has rule content loaded for the requested rule type, then hooks the
 * rules control's selection event and has the control load its rules. Pressing OK or receiving a
 * rule-selected event goes through Accept, which can save the control's pending changes and then
 * closes with a true dialog result. Callers then read SelectedRule. Init must run before the
 * window is shown, because only Init fills the rules control.
 */
using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Core.Enums;
using Cake.Indexer;
using Cake.Utilities;
using Cake.Engine.Enums;
using Cake.RBS.Compiler;
using Cake.RBS.PL.RBS;

namespace KnowledgeManager.PL.RBS
{
    /// <summary>
    /// Interaction logic for RBSRuleSelectionWindow.xaml
    /// </summary>
    public partial class RBSRuleSelectionWindow : Window
    {
        /// <summary>
        /// Copied from Init; decides whether Accept asks the rules control to save its changes
        /// before closing.
        /// </summary>
        private bool saveChanges;

        public RBSRuleSelectionWindow()
        {
            InitializeComponent();
            // Reuses the running executable's icon, so the dialog matches the main application.
            Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// Init grid view
        /// </summary>
        /// <param name="indexer"></param>
        /// <param name="retrieval"></param>
        /// <param name="loadCompiler"></param>
        /// <param name="loadRuleParameters"></param>
        /// <param name="customRunMethod"></param>
        /// <param name="app"></param>
        /// <param name="typeToUse"></param>
        /// <param name="saveChanges"></param>
        /// <param name="owner"></param>
        public void Init(Indexer indexer,
            CAKERetrieval retrieval,
            Func<RBS_RuleCompiler> loadCompiler,
            Func<List<RuleParameter>> loadRuleParameters,
            Action<object> customRunMethod,
            RQSApp app,
            bool isAdmin,
            RBSRuleType? typeToUse,
            bool saveChanges,
            Window owner)
        {
            // Both checks run before any state is touched, so a null argument leaves Owner and
            // saveChanges unchanged.
            if (indexer == null)
            {
                throw new ArgumentNullException(nameof(indexer));
            }

            if (loadCompiler == null)
            {
                throw new ArgumentNullException(nameof(loadCompiler));
            }

            Owner = owner;

            this.saveChanges = saveChanges;

            // Init RBSContent
            if (typeToUse != null)
            {
                // Each loader runs only when the repository flag shows that content is not yet
                // loaded, so reopening the dialog does not reload rules. When typeToUse is null,
                // no preloading happens at all.
                if (typeToUse.Value == RBSRuleType.TCRRule && !indexer.Repository.IsRBSContentLoadedforConnectionWindow)
                {
                    RBS_Rule.LoadAllRBSRulesForConnectionWindow(indexer.Repository);
                }
                else if (typeToUse.Value == RBSRuleType.SIPRule && !indexer.Repository.IsRBSContentLoadedforSIP)
                {
                    RBS_Rule.LoadAllRBSRulesForSIP(indexer.Repository);
                }
                else if (typeToUse.Value == RBSRuleType.SIPRule && !indexer.Repository.IsRBSContentLoadedforTransformation)
                {
                    RBS_Rule.LoadAllRBSRulesForTransformation(indexer.Repository);
                }
                else if (typeToUse.Value == RBSRuleType.SIPRule && !indexer.Repository.IsRBSContentLoadedforV_V)
                {
                    RBS_Rule.LoadAllRBSRulesForV_V(indexer.Repository);
                }
                else if (typeToUse.Value == RBSRuleType.SIPRule && !indexer.Repository.IsRBSContentLoadedforXQA)
                {
                    RBS_Rule.LoadAllRBSRulesForXQA(indexer.Repository);
                }
            }            

            // Init RBSRulesControl            
            rbsRulesControl.OnRuleSelected -= onRuleSelected; rbsRulesControl.OnRuleSelected += onRuleSelected;
            // The control must receive the repository, compiler and parameter factories before
            // LoadRules can list anything, so this order is required.
            rbsRulesControl.Init(indexer.Repository, retrieval, indexer, loadCompiler, loadRuleParameters, customRunMethod, app, true, typeToUse);
            rbsRulesControl.LoadRules();
        }

        /// <summary>
        /// Meaningful only after the dialog returns true. It is read live from the control, not
        /// captured when Accept runs.
        /// </summary>
        public RBS_Rule SelectedRule
        {
            get { return rbsRulesControl.CurrentRule; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (rbsRulesControl != null)
            {
                // Puts keyboard focus in the control's search box once the window is displayed.
                rbsRulesControl.SearchControlFocus();
            }
        }

        private void onRuleSelected(object sender, EventArgs e)
        {
            // A selection raised by the control accepts the dialog exactly as the OK button does.
            Accept();
        }

        /// <summary>
        /// Accept selected rule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Accept();
        }

        void Accept()
        {
            if (saveChanges)
            {
                if (rbsRulesControl != null)
                {
                    rbsRulesControl.SaveChanges();
                }
            }

            // Setting DialogResult closes a window opened with ShowDialog, which then returns this
            // value. WPF throws if the window was not opened as a dialog.
            DialogResult = true;
        }

        /// <summary>
        /// Cancel window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without saving, and ShowDialog returns false.
            DialogResult = false;
        }
    }
}
