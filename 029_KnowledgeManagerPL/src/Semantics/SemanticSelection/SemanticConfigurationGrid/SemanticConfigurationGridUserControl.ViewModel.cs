namespace KnowledgeManager.PL.Semantics.SemanticSelection.SemanticConfigurationGrid
{
    public partial class SemanticConfigurationGridUserControl
    {
        /// <summary>
        /// The view model the control's XAML declares as its "ViewModel" resource.
        /// </summary>
        private SemanticConfigurationGridViewModel ViewModel
        {
            get { return (SemanticConfigurationGridViewModel)Resources["ViewModel"]; }
        }
    }
}
