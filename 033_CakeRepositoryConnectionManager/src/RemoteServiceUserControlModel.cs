/*
 * Holds a web service address for a remote-service view, raising a change notification on each
 * assignment and supplying a validation message for that address when the base class asks for one
 * by field name.
 */
using System;



using Privara.Windows.MVVM.ViewModels;
namespace Cake.RepositoryConnectionManager
{
    public class RemoteServiceUserControlModel : ValidatableViewModelBase
    {

        private string _selectedWebServiceUrl;
        private const string SelectedWebServiceUrlPropertyName = "SelectedWebServiceUrl";
        public RemoteServiceUserControlModel()
        {

        }

        /// <summary>
        /// The setter notifies through the same constant that OnValidateField matches, so renaming
        /// the property without updating that constant breaks both.
        /// </summary>
        public string SelectedWebServiceUrl
        {
            get { return _selectedWebServiceUrl; }
            set
            {
                _selectedWebServiceUrl = value;
                OnPropertyChanged(SelectedWebServiceUrlPropertyName);
            }
        }

        protected override string OnValidateField(string fieldName)
        {
            string message = null;


            // Field names are compared ignoring case, and any other field returns null.
            if (string.Compare(fieldName, SelectedWebServiceUrlPropertyName, true) == 0) //case insensitive search
            {

                // Null, empty or whitespace-only input, such as "  ", gets the required-address
                // message.
                if (string.IsNullOrWhiteSpace(SelectedWebServiceUrl))
                {
                    message = "A web service address is required.";
                }
                else
                {
                    Uri locationOfRepository = null;
                    if (!Uri.TryCreate(SelectedWebServiceUrl, UriKind.RelativeOrAbsolute, out locationOfRepository))
                    {
                        message = null;
                    }
                }
            }
            return message;

        }
    }
}
