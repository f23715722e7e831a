namespace Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks
{
    public partial class ManagmentPatternsLinksUserControl
    {
        /// <summary>
        /// The editor's view model: the one its XAML makes among its resources and sets as its grid's DataContext.
        /// </summary>
        internal PatternsLinksUserControlViewModel ViewModel
        {
            get { return (PatternsLinksUserControlViewModel)Resources["ViewModel"]; }
        }
    }
}
