/*
 * Step five of an Excel workbook configuration wizard, where the user picks additional columns to
 * load. Init takes a WorkBookConfigurationTester, banner images and an icon, fills the columns
 * control from the tester and wires the view model's OK, Cancel, Back and Test commands. Testing
 * copies the control's selection into the tester's AdditionalAttributesToLoad and runs
 * TestConfigurationOptionalColumns. Next closes with DialogResult true only when that test passes.
 * Init must run before any command can fire, since the commands and myTester are assigned only
 * there.
 */
using System.Windows;
using System.Windows.Input;
using Quarinor.Face.Excel;
using Cake.Utilities;
using Garravik.RmsConnectionManager.My.Resources;
using System.ComponentModel;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for ExcelWizardStep5AdditionalColumnsWindow.xaml
    /// </summary>
    public partial class ExcelWizardStep5AdditionalColumnsWindow : Window
    {
        private WorkBookConfigurationTester myTester;
        /// <summary>
        /// The original images and icon are kept so the test result window can show the same banner
        /// and icon as this window.
        /// </summary>
        private System.Drawing.Image originalBannerImage;
        private System.Drawing.Image originalBannerLogo;
        private System.Drawing.Icon originalIcon;

        public ExcelWizardStep5AdditionalColumnsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by GoBack, so a caller can tell Back apart from Cancel, since neither leaves
        /// DialogResult true.
        /// </summary>
        private bool _IsCancelledToGoBack = false;

        public bool IsCancelledToGoBack
        {
            get { return _IsCancelledToGoBack; }
            set { _IsCancelledToGoBack = value; }
        }

        public bool Init(WorkBookConfigurationTester tester, System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo, System.Drawing.Icon icon, Window owner)
        {
            // Returns false and sets nothing when tester is null; no commands are wired in that
            // case.
            bool retVal = tester != null;

            if (tester != null)
            {
                this.myTester = tester;
                this.originalBannerImage = bannerImage;
                this.originalBannerLogo = bannerLogo;
                this.originalIcon = icon;
                Owner = owner;

                // Both banner images are cast to Bitmap, so each must be a non-null Bitmap or this
                // throws; only the icon may be null. MakeTransparent alters the caller's bitmap in
                // place.
                System.Drawing.Bitmap bmLogo = (System.Drawing.Bitmap)bannerLogo;
                bmLogo.MakeTransparent();
                quarinorBanner.corporativeBanner.BannerImage = (System.Windows.Media.ImageSource)Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bmLogo);
                System.Drawing.Bitmap bmBanner = (System.Drawing.Bitmap)bannerImage;
                bmBanner.MakeTransparent();
                quarinorBanner.corporativeBanner.BannerBackGroundImage = (System.Windows.Media.ImageSource)Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bmBanner);
                if (icon != null)
                {
                    Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
                }

                var optionalAdditionalColums = tester.GetACopyOfTheSelectedAdditionalColumnsToLoad();

                var remainingAdditionalColumns = tester.GetNotUsedRemainingColumns();

                this.additionalColumnsUserControl.Init(remainingAdditionalColumns, optionalAdditionalColums);

                this.ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) => this.GoNext());
                this.ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) => this.Cancel());
                this.ViewModel.BackCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) => this.GoBack());
                // Test passes true so the result window appears even on success, while Next passes
                // false and shows results only on failure.
                this.ViewModel.TestCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) => this.TestConfiguration(true));
            }

            return retVal;
        }

        private void GoNext()
        {
			// Any exception from accepting is logged and reported with the generic error, and the
			// window stays open.
			try
            {
                this.AcceptSettings();
            }
            catch (System.Exception ex)
            {

                LogV15.GetInstance().WriteException(ex);
                _ = MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void AcceptSettings()
        {
			try
            {
                // TestConfiguration also sets the wait cursor and clears it in its own finally, so
                // the cursor is already reset before this finally runs.
                this.Cursor = Cursors.Wait;
                if (this.TestConfiguration(false))
                {
                    // Setting DialogResult closes the window, and this happens only after a
                    // passing test.
                    DialogResult = true;
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// The return value feeds CancelEventArgs.Cancel in Window_Closing: true when the user
        /// answers No, keeping the window open. The commands ignore it.
        /// </summary>
        private bool Cancel()
        {
            bool retVal;
            if (System.Windows.MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                retVal = false;
                DialogResult = false;
            }
            else
            {
                retVal = true;
            }

            return retVal;
        }

        private void GoBack()
        {
            DialogResult = null;
            // The flag must be set before Close so Window_Closing skips the cancel confirmation.
            IsCancelledToGoBack = true;

            this.Close();
        }

        private void SetConfiguration_Step5()
        {
            var tester = this.myTester;

            // An empty or null selection leaves the tester's previous AdditionalAttributesToLoad
            // unchanged.
            if (this.additionalColumnsUserControl.SelectedAdditionalColumnsToLoad?.Count > 0)
            {
                if (tester.AdditionalAttributesToLoad?.Count > 0)
                {
                    // Clearing empties the old set for any other holder of that reference before
                    // it is replaced.
                    tester.AdditionalAttributesToLoad.Clear();
                }
                
                // The HashSet drops duplicates: a selection of A, B, A is stored as A and B.
                tester.AdditionalAttributesToLoad = new System.Collections.Generic.HashSet<string>(this.additionalColumnsUserControl.SelectedAdditionalColumnsToLoad);
            }
        }

        private bool TestConfiguration(bool showErrorOnSuccess)
        {
            // If an exception is thrown before the test returns, the Passed value of this default
            // result is returned.
            TestResult retVal = new TestResult();        
            try
            {
                this.Cursor = Cursors.Wait;

                this.SetConfiguration_Step5();

                retVal = myTester.TestConfigurationOptionalColumns();

                // Equivalent to !Passed || showErrorOnSuccess: failures are always shown,
                // successes only for the Test button.
                if ((retVal.Passed && showErrorOnSuccess) || !retVal.Passed)
                {
                    ExcelWizardTestResultWindow.ShowErrorResults(retVal, this, originalBannerImage, originalBannerLogo, originalIcon);
                }
            }
            catch (System.Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                _ = MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Cursor = null;
            }

            return retVal.Passed;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // A close with no DialogResult, such as the title bar close button, goes through the
            // cancel confirmation. Next and Cancel set DialogResult, and Back sets its flag, so they skip it.
            if (!DialogResult.HasValue && !IsCancelledToGoBack)
            {
                e.Cancel = Cancel();
            }
        }
    }
}
