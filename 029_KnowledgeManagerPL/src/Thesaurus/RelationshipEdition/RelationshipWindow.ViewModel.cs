namespace KnowledgeManager.PL.Thesaurus.RelationshipEdition
{
    public partial class RelationshipWindow
    {
        /// <summary>
        /// The view model the window's XAML declares as its "ViewModel" resource.
        /// </summary>
        private RelationshipWindowViewModel ViewModel
        {
            get { return (RelationshipWindowViewModel)Resources["ViewModel"]; }
        }
    }
}
