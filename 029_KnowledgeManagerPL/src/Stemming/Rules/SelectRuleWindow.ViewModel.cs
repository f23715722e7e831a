namespace KnowledgeManager.PL.Stemming.Rules
{
    public partial class SelectRuleWindow
    {
        /// <summary>
        /// The view model the window's XAML declares as its "ViewModel" resource.
        /// </summary>
        private SelectRuleViewModel ViewModel
        {
            get { return (SelectRuleViewModel)Resources["ViewModel"]; }
        }
    }
}
