namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    public partial class TermsDatagridDevexpress
    {
        /// <summary>
        /// The view model the grid declares among its resources (named ViewModel there; WPF makes no field for a
        /// resource's name); set to null when the grid is disposed.
        /// </summary>
        internal TermsViewModel ViewModel
        {
            get { return Resources.Contains("ViewModel") ? (TermsViewModel)Resources["ViewModel"] : null; }
            set { if (value == null) Resources.Remove("ViewModel"); else Resources["ViewModel"] = value; }
        }
    }
}
