namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryCredentialsUserControl
    {
        /// <summary>
        /// The view model that the XAML declares among the resources (key "ViewModel"): the markup compiler
        /// makes no field for a named resource.
        /// </summary>
        internal RmsRepositoryWithCredentialsViewModel ViewModel
        {
            get { return (RmsRepositoryWithCredentialsViewModel)this.Resources["ViewModel"]; }
            set { this.Resources["ViewModel"] = value; }
        }
    }
}
