/*
 * Lets the user borrow a licence level from the licence server until a picked date. Init must run
 * after construction and before the window is used: it points the global FeatureManager at the
 * source and binds the levels. The Borrow button checks out the selected level's key for this
 * assembly's version, reports the outcome and redraws the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Privara.Licensing.UI.LicenseBorrowing
{
    /// <summary>
    /// Shows the licence levels with their expiration and borrow state, read from the licence
    /// server of the given source, and borrows the selected level until a chosen date. A licence
    /// server machine does not borrow.
    /// </summary>
    public partial class LicenseBorrowingWindow : Window
    {
        public LicenseBorrowingWindow()
        {
            InitializeComponent();
        }

        public void Init(ObservableCollection<LicenseLevel> licenseLevels, string licenseSource, bool isServer)
        {
            if (!FeatureManager.SetLicenseSource(licenseSource))
            {
                // A failed source change is only reported, so the list is still bound and
                // borrowing stays possible.
                MessageBox.Show(FeatureManager.Global.GetErrorString(), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            licenseSourceTextBlock.Text = licenseSource;
            levelsListView.ItemsSource = licenseLevels;
            borrowEndDatePicker.SelectedDate = DateTime.Today.AddDays(7);
            // Disabled when isServer is true, so a server machine never starts a borrow.
            borrowButton.IsEnabled = !isServer;
        }

        private void BorrowButton_Click(object sender, RoutedEventArgs e)
        {
            LicenseLevel level = levelsListView.SelectedItem as LicenseLevel;

            // Returns silently when no level is selected or the date picker has been cleared.
            if (level == null || !borrowEndDatePicker.SelectedDate.HasValue)
            {
                return;
            }

            FeatureManager featureManager = FeatureManager.Global;
            string version = featureManager.GetVersionString(GetType().Assembly);

            if (featureManager.Borrow(level.Key, version, borrowEndDatePicker.SelectedDate.Value))
            {
                MessageBox.Show(string.Format("The license '{0}' is borrowed until {1}.", level.Description, level.BorrowEnd), Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(featureManager.GetErrorString(), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // Items.Refresh redraws the rows because the borrowed level's state changes inside the
            // same items, and the collection does not signal that.
            levelsListView.Items.Refresh();
        }
    }
}
