namespace Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations
{
    public partial class SelectIndexingConfigurationsWindow
    {
        /// <summary>
        /// The view model the window declares among its resources (named ViewModel there; WPF makes no field for a
        /// resource's name).
        /// </summary>
        private SelectIndexingConfigurationsViewModel ViewModel
        {
            get { return (SelectIndexingConfigurationsViewModel)Resources["ViewModel"]; }
        }
    }
}
