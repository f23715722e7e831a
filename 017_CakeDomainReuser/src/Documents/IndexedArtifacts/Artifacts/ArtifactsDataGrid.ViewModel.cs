namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    public partial class ArtifactsDataGrid
    {
        /// <summary>
        /// The view model the grid declares among its resources (named ViewModel there; WPF makes no field for a
        /// resource's name); the artifacts screen reads the grid's selection through it.
        /// </summary>
        internal ArtifactsDataGridViewModel ViewModel
        {
            get { return (ArtifactsDataGridViewModel)Resources["ViewModel"]; }
        }
    }
}
