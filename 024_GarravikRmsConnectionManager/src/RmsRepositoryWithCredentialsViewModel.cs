using System.Windows.Input;
using Cake.Engine;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// View model of the credentials and saved connections control: the user and password typed,
    /// whether they are remembered, the selected connection and whether the connections grid shows.
    /// </summary>
    public class RmsRepositoryWithCredentialsViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
        /// <summary>
        /// What the password box shows for a stored password: the window reads the password from
        /// this view model when the box still holds exactly this text.
        /// </summary>
        internal const string HiddenPassword = "__________";

        private string _User;
        private string _Password;
        private bool _RememberCredentials;
        private bool _CanRememberCredentials;
        private bool _CredentialsEnabled = true;
        private bool _ChooseValidationSystemVisible;
        private bool _ShowingRMSConnections;

        public string User
        {
            get { return _User; }
            set { _User = value; OnPropertyChanged(nameof(User)); }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; OnPropertyChanged(nameof(Password)); }
        }

        /// <summary>
        /// The stand-in text for the password box: empty when there is no password.
        /// </summary>
        public string ShowingPassword
        {
            get { return string.IsNullOrEmpty(_Password) ? string.Empty : HiddenPassword; }
        }

        public bool RememberCredentials
        {
            get { return _RememberCredentials; }
            set { _RememberCredentials = value; OnPropertyChanged(nameof(RememberCredentials)); }
        }

        public bool CanRememberCredentials
        {
            get { return _CanRememberCredentials; }
            set { _CanRememberCredentials = value; OnPropertyChanged(nameof(CanRememberCredentials)); }
        }

        public bool CredentialsEnabled
        {
            get { return _CredentialsEnabled; }
            set { _CredentialsEnabled = value; OnPropertyChanged(nameof(CredentialsEnabled)); }
        }

        public bool ChooseValidationSystemVisible
        {
            get { return _ChooseValidationSystemVisible; }
            set { _ChooseValidationSystemVisible = value; OnPropertyChanged(nameof(ChooseValidationSystemVisible)); }
        }

        public bool ShowingRMSConnections
        {
            get { return _ShowingRMSConnections; }
            set { _ShowingRMSConnections = value; OnPropertyChanged(nameof(ShowingRMSConnections)); }
        }

        public RMSConnectionParameters SelectedRMS { get; set; }

        public RmsRepositoryUserControlWPFViewModel RmsUserControlViewModel { get; set; }

        public ICommand ChangevisibilityRMSConnectionsCommand { get; set; }
    }
}
