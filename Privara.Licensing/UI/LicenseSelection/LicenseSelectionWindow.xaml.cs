using System.Windows;

namespace Privara.Licensing.UI.LicenseSelection
{
    /// <summary>
    /// Lets the user choose the licence source: a licence server ("port@host") and/or a licence
    /// folder. OK writes the choice into the licence info given to Init (not in practice mode).
    /// </summary>
    public partial class LicenseSelectionWindow : Window
    {
        private LicenseInfo licenseInfo;
        private bool practiceMode;

        public LicenseSelectionWindow()
        {
            InitializeComponent();
        }

        public void Init(LicenseInfo licenseInfo, bool practiceMode)
        {
            this.licenseInfo = licenseInfo;
            this.practiceMode = practiceMode;

            useServerCheckBox.IsChecked = licenseInfo.UseServer;
            serverNameTextBox.Text = licenseInfo.ServerName;
            portTextBox.Text = licenseInfo.Port;
            useFileCheckBox.IsChecked = licenseInfo.UseFile;
            licenseFolderPathTextBox.Text = licenseInfo.LicenseFolderPath;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (!practiceMode)
            {
                licenseInfo.UseServer = useServerCheckBox.IsChecked == true;
                licenseInfo.ServerName = serverNameTextBox.Text.Trim();
                licenseInfo.Port = portTextBox.Text.Trim();
                licenseInfo.UseFile = useFileCheckBox.IsChecked == true;
                licenseInfo.LicenseFolderPath = licenseFolderPathTextBox.Text.Trim();
            }

            DialogResult = true;
        }
    }
}
