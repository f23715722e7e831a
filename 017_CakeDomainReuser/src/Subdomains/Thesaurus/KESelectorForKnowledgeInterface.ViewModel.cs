namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    public partial class KESelectorForKnowledgeInterface
    {
        /// <summary>
        /// The view model the window declares among its resources (named ViewModel there; WPF makes no field for a
        /// resource's name).
        /// </summary>
        private KESelectorForKnowledgeInterfaceViewModel ViewModel
        {
            get { return (KESelectorForKnowledgeInterfaceViewModel)Resources["ViewModel"]; }
        }
    }
}
