using System.Windows;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Patterns.Wizard;

namespace Cake.DomainReuser.Domain.InferenceRules.NewComplexInferenceRuleWizard
{
    /// <summary>
    /// The wizard of a complex inference rule, opened from the main window's ribbon: the rule wizard's steps over the
    /// rule given (at its syntax), or over a new rule when none is given. The rule written is a complex one (a paragraph
    /// pattern), which the complex rules' view and filter list.
    /// </summary>
    public class NewComplexBoilerPlateWizardController : NewStandardBoilerPlateWizardControllerInForms
    {
        private readonly Pattern inferenceRule;

        /// <param name="inferenceRule">The rule to edit; null for a new one.</param>
        /// <param name="dataStore">The data store the rule is written to.</param>
        /// <param name="owner">The window the wizard is opened from.</param>
        public NewComplexBoilerPlateWizardController(Pattern inferenceRule, DataStore dataStore, Window owner)
            : base(dataStore)
        {
            this.inferenceRule = inferenceRule;
            PatternCompleted += (controller, pattern, controlType) =>
            {
                if (pattern.ParagraphPattern == ParagraphPatternKind.None)
                {
                    pattern.ParagraphPattern = ParagraphPatternKind.AnyParagraph;
                }
            };
        }

        /// <summary>
        /// Runs the wizard; OK once the rule is written (EditingInferenceRule holds it).
        /// </summary>
        public new DialogResult ShowWizard()
        {
            if (inferenceRule != null)
            {
                return ShowWizardForPattern(inferenceRule, (int)SimpleWizardStep.STEP_2_SYNTAX);
            }
            return base.ShowWizard();
        }
    }
}
