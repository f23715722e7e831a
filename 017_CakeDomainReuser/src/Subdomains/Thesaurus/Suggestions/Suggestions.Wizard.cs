namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    public partial class Suggestions
    {
        /// <summary>
        /// Asks the host for the new inference rule wizard over a pattern suggestion's sentence; true when it opened.
        /// </summary>
        public delegate bool NewInferenceRuleWizardEventHandler(object sender, string sentence);

        /// <summary>
        /// The host's answer to a pattern suggestion that needs the new inference rule wizard. The grid opens the
        /// wizard itself when a pattern suggestion is approved or viewed, so nothing in the list raises it yet.
        /// </summary>
        public event NewInferenceRuleWizardEventHandler NewInferenceRuleWizardNeeded;
    }
}
