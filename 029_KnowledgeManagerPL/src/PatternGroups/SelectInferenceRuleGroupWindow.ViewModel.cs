namespace KnowledgeManager.PL.PatternGroups
{
    public partial class SelectInferenceRuleGroupWindow
    {
        /// <summary>
        /// The view model the window declares among its resources (a resource's x:Name makes no field).
        /// </summary>
        private SelectInferenceRuleGroupViewModel ViewModel
        {
            get { return (SelectInferenceRuleGroupViewModel)Resources["ViewModel"]; }
        }
    }
}
