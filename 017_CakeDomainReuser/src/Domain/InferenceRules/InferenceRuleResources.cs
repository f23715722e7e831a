// 017's texts of the rules screens that the files read as Cake.DomainReuser.Properties.InferenceRuleResources: the
// resource's format filled with the rule's name in the engine's mode.
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Properties
{
    public static class InferenceRuleResources
    {
        /// <summary>
        /// The message when the rule selector cannot open, naming an inference rule (domain mode) or a boilerplate.
        /// </summary>
        public static string GetCannotOpenInferenceRuleSelector()
        {
            return string.Format(Resources.CANNOT_OPEN_INFERENCERULE_SELECTOR_FORMAT,
                Settings.Default.Mode == Mode.Domain ? Resources.InferenceRule : Resources.Boilerplate);
        }

        /// <summary>
        /// The message when an inference rule (domain mode) or a boilerplate cannot be opened.
        /// </summary>
        public static string GetCannotOpenInferenceRule()
        {
            return string.Format(Resources.CANNOT_OPEN_SELECTED_INFERENCERULE_FORMAT,
                Settings.Default.Mode == Mode.Domain ? Resources.InferenceRule : Resources.Boilerplate);
        }
    }
}
