using System.Collections.Generic;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewComplexInferenceRuleWizard;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17;
using Cake.DomainReuser.InverseIndexer.PL.ViewLinksOfAPattern.UserControlViewLinks;
using Cake.Engine;
using Core.Enums;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Patterns.PatternsSelector;
using KnowledgeManager.PL.Patterns.Wizard;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The actions 017 hands to 029's pattern grids and pickers, each opening the window that does it: the rule wizard
    /// (a new rule, standard or complex; a rule edited at a step), the links of a rule, the rules that use it, the
    /// integrity check, the picker of the rules to include in a group and the editor of a rule's weight in its group.
    /// </summary>
    public static class PatternsDelegatedActions
    {
        public static PatternsDatagrid_DelegatedActions CreateNew()
        {
            return new PatternsDatagrid_DelegatedActions
            {
                AddPatternDelegate = AddPattern,
                EditComplexPatternDelegate = (dataStore, pattern, stepNumber) =>
                    new NewComplexBoilerPlateWizardController(pattern, dataStore, null).ShowWizardForPattern(pattern, stepNumber ?? (int)SimpleWizardStep.STEP_2_SYNTAX),
                ViewPatternLinksDelegate = ViewPatternLinks,
                ShowUsedByPatternsDelegate = ShowUsedByPatterns,
                OpenCheckIntegrityWindowDelegate = (dataStore, patterns) =>
                {
                    CheckIntegrityWpfWindow window = new CheckIntegrityWpfWindow();
                    window.Init(dataStore);
                    window.ShowDialog();
                },
                IncludePatternsInGroupDelegate = dataStore =>
                {
                    PatternsSelector selector = new PatternsSelector();
                    selector.Init(dataStore, null, null, null, true, false, false, false, true, CreateNew());
                    return new DelegateResultWPF { DialogResult = selector.ShowDialog(), SelectedPatterns = selector.InferenceRules };
                },
                EditWeightDelegate = EditWeight,
                OpenSelectedPatternStep2 = (dataStore, pattern) =>
                    new NewStandardBoilerPlateWizardControllerInForms(dataStore).ShowWizardForPattern(pattern, (int)SimpleWizardStep.STEP_2_SYNTAX),
            };
        }

        /// <summary>
        /// The wizard of a new rule (a complex one in the complex rules' grid); OK with the rule written.
        /// </summary>
        private static DelegateResult AddPattern(DataStore dataStore, bool complex)
        {
            NewStandardBoilerPlateWizardControllerInForms wizard = complex
                ? new NewComplexBoilerPlateWizardController(null, dataStore, null)
                : new NewStandardBoilerPlateWizardControllerInForms(dataStore);
            DialogResult dialogResult = complex ? ((NewComplexBoilerPlateWizardController)wizard).ShowWizard() : wizard.ShowWizard();
            return new DelegateResult { DialogResult = dialogResult, Pattern = dialogResult == DialogResult.OK ? wizard.EditingInferenceRule : null };
        }

        private static void ViewPatternLinks(DataStore dataStore, Pattern pattern)
        {
            ViewLinksOfAPatternUserControl links = new ViewLinksOfAPatternUserControl();
            links.Init(dataStore, pattern, RQSApp.KM, dataStore.Engine.ActiveUser != null ? dataStore.Engine.ActiveUser.Login : null);
            new System.Windows.Window { Title = pattern.Description, Content = links, Width = 800, Height = 500 }.ShowDialog();
        }

        /// <summary>
        /// The rules that use the rule in one of their slots, in a list.
        /// </summary>
        private static void ShowUsedByPatterns(DataStore dataStore, Pattern pattern)
        {
            using (Form form = new Form { Name = "UsedByPatterns", Text = pattern.Description, StartPosition = FormStartPosition.CenterScreen, Width = 480, Height = 320 })
            {
                ListBox list = new ListBox { Name = "usedByListBox", Dock = DockStyle.Fill, DisplayMember = "Description" };
                foreach (Pattern user in dataStore.Patterns.UsedBy(pattern))
                {
                    list.Items.Add(user);
                }
                form.Controls.Add(list);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The rule's weight in the group, in a number box; OK with the weight typed.
        /// </summary>
        private static DelegateResult EditWeight(DataStore dataStore, Pattern_Group group, Pattern pattern, int weight)
        {
            using (Form form = new Form { Name = "EditWeight", Text = group.Name + ": " + pattern.Description, StartPosition = FormStartPosition.CenterScreen, Width = 320, Height = 120 })
            {
                NumericUpDown weightUpDown = new NumericUpDown { Name = "weightNumericUpDown", Minimum = int.MinValue, Maximum = int.MaxValue, Value = weight, Dock = DockStyle.Top };
                Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(weightUpDown);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                DialogResult dialogResult = form.ShowDialog();
                return new DelegateResult { DialogResult = dialogResult, Pattern = pattern, Weight = (int)weightUpDown.Value };
            }
        }
    }
}
