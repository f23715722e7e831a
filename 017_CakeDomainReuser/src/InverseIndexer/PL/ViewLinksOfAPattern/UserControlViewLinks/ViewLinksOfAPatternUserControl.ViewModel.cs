namespace Cake.DomainReuser.InverseIndexer.PL.ViewLinksOfAPattern.UserControlViewLinks
{
    public partial class ViewLinksOfAPatternUserControl
    {
        /// <summary>
        /// The view's view model: the one its XAML makes among its resources and its bindings read.
        /// </summary>
        internal ViewLinksOfAPatternUserControlViewModel ViewModel
        {
            get { return (ViewLinksOfAPatternUserControlViewModel)Resources["ViewModel"]; }
        }
    }
}
