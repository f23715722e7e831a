/*
 * Builds a plain-text report from an Excel workbook test result and shows it in a modal window
 * under a branded banner. ShowErrorResults creates the window, and Init then configures the banner
 * images and icon and composes the report with a StringBuilder. Init sets the window as its own
 * DataContext last, so the XAML binds to TestResultText and the banner image properties. The
 * report text is fixed before binding because the properties raise no change notifications.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Quarinor.Face.Excel;
using AppResources = Garravik.RmsConnectionManager.My.Resources.Resources;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for ExcelWizardTestResultWindow.xaml
    /// </summary>

    public partial class ExcelWizardTestResultWindow : System.Windows.Window
    {
        private System.Drawing.Bitmap _backgroundImage = null;
        private System.Drawing.Bitmap _bannerImage = null;
        private string _TestResultText = null;

        public ExcelWizardTestResultWindow() : base()
        {
            _backgroundImage = AppResources.quarinor_background;
            _bannerImage = AppResources.iconQUARINOR;
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the window is shown. Both images must really be Bitmaps, or the casts
        /// throw. MakeTransparent changes the caller's bitmaps in place, so the passed images keep
        /// the transparency afterwards.
        /// </summary>
        internal void Init(TestResult result, Image bannerImage, Image bannerLogo,
                           System.Drawing.Icon icon)
        {

            this.quarinorBanner.Init();
            this._bannerImage = AppResources.rat_logo;
            this._backgroundImage = AppResources.rat_background;

            // Receives the caller's third argument, which becomes the banner's foreground image.
            Bitmap logo = (Bitmap)bannerLogo;
            logo.MakeTransparent();
            BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(logo);

            Bitmap banner = (Bitmap)bannerImage;
            banner.MakeTransparent();

            BannerBackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(banner);

            if (icon != null)
                this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
            

            if (result != null)
            {
                // A passed result lists usable and failing sheets. A failed result lists the
                // workbook-level error and the per-sheet errors.
                StringBuilder sb = new StringBuilder();
                if (result.Passed)
                {
                    sb.Append(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_OK);

                    if (result.GetFailedWorkSheets() != null || result.GetSuccessfulWorkSheets() != null)
                    {
                        // Count lines appear only when a count is above zero, so a list that is
                        // empty leaves no "0 worksheets" line.
                        if (result.GetSuccessfulWorkSheets().Count > 0)
                            sb.AppendLine(String.Format(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER, result.GetSuccessfulWorkSheets().Count));

                        if (result.GetFailedWorkSheets().Count > 0)
                        {
                            sb.Append(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER_WITH_ERROR);
                            sb.AppendLine(String.Format(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER, result.GetFailedWorkSheets().Count));
                        }
                    }

                    sb.AppendLine();
                    sb.AppendLine(AppResources.EQA_WORKBOOK_CONFIGURATION_AVAILABLE_WORKSHEETS);
                    sb.AppendLine();

                    // List all OK
                    foreach (string worksheetName in result.GetSuccessfulWorkSheets())
                    {
                        sb.Append("- ");
                        // Drops the last character of each stored name, so "ab" is shown as "a".
                        // Names must therefore be at least one character long, or Substring
                        // throws.
                        sb.AppendLine(worksheetName.Substring(0, worksheetName.Length - 1));
                    }

                    sb.AppendLine();
                    sb.AppendLine(AppResources.EQA_WORKBOOK_CONFIGURATION_NOT_AVAILABLE_WORKSHEETS);
                    sb.AppendLine();
                    // List all ERROR if any
                    SortedDictionary<string,string> failedWorkSheets = result.GetFailedWorkSheetsWithErrorMessage();

                    // When no sheet failed, the "none" text is written instead of an empty list.
                    if (failedWorkSheets.Count > 0)
                    {
                        // SortedDictionary enumerates in key order, so failed sheets appear sorted
                        // by their stored names.
                        foreach (KeyValuePair<string, string> item in failedWorkSheets)
                        {
                            sb.Append("- ");
                            sb.Append(item.Key.Substring(0, item.Key.Length - 1));
                            sb.AppendLine(":");
                            sb.AppendLine(item.Value);

                        }
                    }
                    else
                        sb.AppendLine(AppResources.EQA_WORKBOOK_CONFIGURATION_NONE);
                }
                else
                {
                    sb.Append(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_KO);

                    // Either way the headline line is ended, so the heading below always starts on
                    // its own line.
                    if (result.GetFailedWorkSheets() != null && result.GetFailedWorkSheets().Count > 0)
                        sb.AppendLine(String.Format(AppResources.EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER, result.GetFailedWorkSheets().Count));
                    else
                        sb.AppendLine();

                    sb.AppendLine();
                    sb.AppendLine(AppResources.EQA_WORKBOOK_CONFIGURATION_ERROR_REPORT_HEADING);

                    String failedWorkBook = result.GetFailedWorkBook();
                    // A blank or whitespace-only workbook message is skipped entirely, including
                    // its leading blank line.
                    if (!String.IsNullOrWhiteSpace(failedWorkBook))
                    {
                        sb.AppendLine();
                        sb.AppendLine(failedWorkBook);
                    }

                    sb.AppendLine();

                    // List all ERROR if any

                    foreach (KeyValuePair<string, string> item in result.GetFailedWorkSheetsWithErrorMessage())
                    {
                        sb.Append("- ");
                        sb.Append(item.Key.Substring(0, item.Key.Length - 1));
                        sb.AppendLine(":");
                        sb.AppendLine(item.Value);
                    }
                }

                // If result is null, this is never set and the text binding shows nothing.
                this.TestResultText = sb.ToString();
            }
            // Assigned after TestResultText so the first binding pass already sees the finished
            // report.
            this.DataContext = this;
        }

        
        /// <summary>
        /// Stores nothing in the window and forwards straight to the image on the banner control's
        /// inner control.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            get { return this.quarinorBanner.corporativeBanner.BannerImage; }
            set { this.quarinorBanner.corporativeBanner.BannerImage = value; }
        }

        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get { return this.quarinorBanner.corporativeBanner.BannerBackGroundImage; }
            set { this.quarinorBanner.corporativeBanner.BannerBackGroundImage = value; }
        }


        public string TestResultText
        {
            get { return this._TestResultText; }
            set { this._TestResultText = value; }
        }


        /// <summary>
        /// The background image goes into Init's bannerImage parameter and becomes
        /// BannerBackgroundImage, while bannerImage becomes the logo. Owner is set before
        /// ShowDialog, which blocks until the window closes.
        /// </summary>
        public static void ShowErrorResults(TestResult result, System.Windows.Window owner, Image backGroundImage, Image bannerImage, System.Drawing.Icon icon)
        {
            ExcelWizardTestResultWindow window = new ExcelWizardTestResultWindow();
            window.Init(result, backGroundImage, bannerImage, icon);
            window.Owner = owner;
            window.ShowDialog();
        }
    }
}
