namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    public partial class ValidationSystemEdition
    {
        /// <summary>
        /// The view model the control's code works on (the XAML names its resource so; WPF makes no field for a
        /// resource's name).
        /// </summary>
        private ValidationSystemEditionViewModel viewModel;
    }
}
