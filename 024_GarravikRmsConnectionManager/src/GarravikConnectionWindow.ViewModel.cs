namespace Garravik.RmsConnectionManager
{
    public partial class GarravikConnectionWindow
    {
        /// <summary>
        /// The view model that the XAML declares among the resources (key "ViewModel"): the markup compiler
        /// makes no field for a named resource.
        /// </summary>
        internal GarravikConnectionWindowViewModel ViewModel
        {
            get { return (GarravikConnectionWindowViewModel)this.Resources["ViewModel"]; }
            set { this.Resources["ViewModel"] = value; }
        }
    }
}
