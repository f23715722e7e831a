namespace Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked
{
    public partial class PatternSlotLinkedWindow
    {
        /// <summary>
        /// The view model the window declares among its resources (named ViewModel there; WPF makes no field for a
        /// resource's name); Init puts a new one there.
        /// </summary>
        private PatternSlotLinkedViewModel ViewModel
        {
            get { return (PatternSlotLinkedViewModel)Resources["ViewModel"]; }
            set { Resources["ViewModel"] = value; }
        }
    }
}
