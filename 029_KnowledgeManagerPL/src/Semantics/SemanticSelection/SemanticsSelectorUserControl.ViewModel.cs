namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
    public partial class SemanticsSelectorUserControl
    {
        /// <summary>
        /// The view model the control's XAML declares as its "ViewModel" resource.
        /// </summary>
        private SemanticsSelectorUserControlViewModel ViewModel
        {
            get { return (SemanticsSelectorUserControlViewModel)Resources["ViewModel"]; }
        }
    }
}
