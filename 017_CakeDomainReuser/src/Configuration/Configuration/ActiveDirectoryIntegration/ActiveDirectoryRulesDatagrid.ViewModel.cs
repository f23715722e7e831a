namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    public partial class ActiveDirectoryRulesDatagrid
    {
        /// <summary>
        /// The view model the page declares among its resources (named viewModel there; WPF makes no field for a
        /// resource's name).
        /// </summary>
        private ActiveDirectoryRulesDatagridViewModel viewModel
        {
            get { return (ActiveDirectoryRulesDatagridViewModel)Resources["viewModel"]; }
        }
    }
}
