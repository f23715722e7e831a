namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    public partial class ArtifactViewerRibbon
    {
        /// <summary>
        /// The ribbon's view model, made by its constructor and set as its DataContext (the XAML names one among its
        /// resources; WPF makes no field for a resource's name).
        /// </summary>
        internal ArtifactViewerRibbonViewModel ViewModel { get; set; }
    }
}
