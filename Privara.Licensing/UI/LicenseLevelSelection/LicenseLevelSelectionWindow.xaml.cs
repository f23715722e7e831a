using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Privara.Licensing.UI.LicenseLevelSelection
{
    /// <summary>
    /// Lets the user pick one of the licence levels a program offers.
    /// </summary>
    public partial class LicenseLevelSelectionWindow : Window
    {
        public LicenseLevelSelectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The level chosen with OK.
        /// </summary>
        public LicenseLevel SelectedLicenseLevel { get; private set; }

        /// <summary>
        /// Lists the levels with the one of the given key selected.
        /// </summary>
        public void Init(string selectedLevelKey, IEnumerable<LicenseLevel> availableLevels, bool adminNeeded)
        {
            List<LicenseLevel> levels = availableLevels.ToList();

            levelsListBox.ItemsSource = levels;
            levelsListBox.SelectedItem = levels.FirstOrDefault(l => l.Key == selectedLevelKey);
            adminNeededTextBlock.Visibility = adminNeeded ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            SelectedLicenseLevel = levelsListBox.SelectedItem as LicenseLevel;

            if (SelectedLicenseLevel != null)
            {
                DialogResult = true;
            }
        }
    }
}
