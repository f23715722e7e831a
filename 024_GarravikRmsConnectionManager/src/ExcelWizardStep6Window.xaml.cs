/*
 * Final step of an Excel workbook configuration wizard, shown as a dialog. Init takes a
 * WorkBookConfigurationTester and sets the banner images and icon. It then runs the tester's full
 * configuration test, writes a text summary of worksheets and column mappings into
 * configSummaryTextBox, wires the OK, Cancel and Back commands, and makes the window its own
 * DataContext so the XAML bindings resolve. OK goes through Create to CreateEQAFile, which sets
 * DialogResult to true only when the tester reports success. Cancel, Back and the closing handler
 * decide how the window ends through DialogResult and IsCancelledToGoBack, so Init must run before
 * the window is shown.
 */
namespace Garravik.RmsConnectionManager
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Interop;
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Cake.Utilities;
    using Quarinor.Authoring.Controls;
    using Quarinor.Face;
    using Quarinor.Face.Excel;
    using System.ComponentModel;
    using Microsoft.VisualBasic.CompilerServices;




    public partial class ExcelWizardStep6Window : Window
    {

        private Bitmap _backgroundImage;
        private Bitmap _bannerImage;
        /// <summary>
        /// Handed on unchanged to ExcelWizardTestResultWindow so the error window shows the same
        /// banner and icon; they point to the same Bitmap objects that Init makes transparent.
        /// </summary>
        private System.Drawing.Image originalBannerImage = null;
        private System.Drawing.Image originalBannerLogo = null;
        private System.Drawing.Icon originalIcon = null;

        /// <summary>
        /// Source of every value in the summary and the object that tests and creates the file;
        /// null until Init is called.
        /// </summary>
        private WorkBookConfigurationTester myTester;


        /// <summary>
        /// Loads default banner resources before the XAML tree is built; Init later replaces both
        /// fields with other resources.
        /// </summary>
        public ExcelWizardStep6Window()
        {
            _backgroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.quarinor_background;
            _bannerImage = Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
            InitializeComponent();
        }

        /// <summary>
        /// Both images must be non-null Bitmap instances, because they are cast to Bitmap and
        /// changed in place; any other Image type throws InvalidCastException at the cast. The icon
        /// may be null, and then the window keeps the icon set in XAML.
        /// </summary>
        internal void Init(WorkBookConfigurationTester tester, System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo, System.Drawing.Icon icon)
        {
            // Must be set first, because DisplayTestResults and the command actions read myTester.
            myTester = tester;
            //IQBANner
            quarinorBanner.Init();
            //END IQBANNER
            originalBannerImage = bannerImage;
            originalBannerLogo = bannerLogo;
            originalIcon = icon;

            _bannerImage = Garravik.RmsConnectionManager.My.Resources.Resources.rat_logo;
            _backgroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.rat_background;
            Bitmap pictoBitmap = (Bitmap)bannerLogo;
            // MakeTransparent changes the bitmap in place, so the caller's logo and
            // originalBannerLogo carry the transparency as well.
            pictoBitmap.MakeTransparent();
            this.BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(pictoBitmap);
            pictoBitmap = (Bitmap)bannerImage;
            pictoBitmap.MakeTransparent();
            this.BannerBackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(pictoBitmap);
            // A null icon is skipped, so the window icon is left as it was.
            if (icon != null)
            {
                this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
            }

            // Runs the configuration test now, before commands and DataContext exist; a failing
            // test opens the error window at this point, before the wizard step itself is usable.
            DisplayTestResults();

            // The command parameter is ignored; for Cancel the bool result is dropped, since only
            // the closing handler uses it.
            this.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((a) => Create());
            this.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((a) => Cancel());
            this.BackCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((a) => GoBack());

            // Set last so that every command property is already assigned when bindings read them;
            // the command properties raise no change notification.
            this.DataContext = this;
        }

        /// <summary>
        /// Has no backing field and forwards to the banner control, so the value lives only in
        /// quarinorBanner.corporativeBanner.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            get
            {
                return quarinorBanner.corporativeBanner.BannerImage;

            }
            set
            {
                quarinorBanner.corporativeBanner.BannerImage = value;
            }
        }

        /// <summary>
        /// Forwards to the banner control's background image in the same way as BannerImage.
        /// </summary>
        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get
            {
                return quarinorBanner.corporativeBanner.BannerBackGroundImage;

            }
            set
            {
                quarinorBanner.corporativeBanner.BannerBackGroundImage = value;
            }
        }

        /// <summary>
        /// Set only by GoBack. Back and a confirmed Cancel both leave DialogResult false, so the
        /// caller reads this flag to tell them apart.
        /// </summary>
        public bool IsCancelledToGoBack { get; set; }

        #region command properties
        /// <summary>
        /// Plain properties without change notification; they have to be assigned before
        /// DataContext is set, as Init does.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _OKCommand;
        public Privara.Windows.MVVM.Commands.CommandBase OKCommand
        {
            get { return _OKCommand; }
            set { _OKCommand = value; }
        }

        private Privara.Windows.MVVM.Commands.CommandBase _CancelCommand;
        public Privara.Windows.MVVM.Commands.CommandBase CancelCommand
        {
            get { return _CancelCommand; }
            set { _CancelCommand = value; }
        }

        private Privara.Windows.MVVM.Commands.CommandBase _BackCommand;
        public Privara.Windows.MVVM.Commands.CommandBase BackCommand
        {
            get { return _BackCommand; }
            set { _BackCommand = value; }
        }
        #endregion

        #region Buttons management
        /// <summary>
        /// Shows the wait cursor while the file is created. Any exception is logged and reported,
        /// and the cursor is reset before the message box so it doesn't spin during the dialog. The
        /// finally block resets it again on the success path.
        /// </summary>
        private void Create()
        {
            try
            {
                Cursor = Cursors.Wait;
                this.CreateEQAFile();
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError keep the Visual Basic Err state in step
                // with the handled exception, around the logging and the message.
                ProjectData.SetProjectError(ex);
                LogV15.GetInstance().WriteException(ex);
                Cursor = null;
                MessageBox.Show(this, My.Resources.Resources.CANNOT_CREATE_EQA_CONFIGURATION_FILE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                ProjectData.ClearProjectError();
            }
            finally
            {
                    Cursor = null;
            }
        }
        #endregion

        /// <summary>
        /// Builds the summary text in a fixed order: working worksheets, failing worksheets, then
        /// the workbook name with the mandatory columns, optional columns, quality columns and
        /// extra attributes, one "  - " line each.
        /// </summary>
        private void DisplayTestResults()
        {
            // False means the error window appears only when the test fails.
            TestResult testConfigurationResult = TestConfiguration(false);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_AVAILABLE_WORKSHEETS);
            foreach (string s in testConfigurationResult.GetSuccessfulWorkSheets())
            {
                builder.Append("  - ");
                // Drops the last character of each successful worksheet name, e.g. "Sheet1X" is
                // shown as "Sheet1". An empty name would make Substring throw
                // ArgumentOutOfRangeException. Failed names are printed unchanged.
                builder.AppendLine(s.Substring(0, s.Length - 1));
            }

            builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_NOT_AVAILABLE_WORKSHEETS);
            List<string> failedWorkSheets = testConfigurationResult.GetFailedWorkSheets();
            // With no failed worksheets, a single "none" line is printed instead of an empty list.
            if (failedWorkSheets.Count > 0)
            {
                foreach (string s in failedWorkSheets)
                {
                    builder.Append("  - ");
                    builder.AppendLine(s);
                }
            }
            else
            {
                builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_NONE);
            }

            builder.AppendLine();
            // The mandatory columns below are printed as they are, even when the tester holds an
            // empty or null value for them.
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_SUMMARY_TITLE_FORMAT,
                                               myTester.WorkbookName));
            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.CodeColumn,
                                               myTester.CodeColumn));
            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.TitleColumn,
                                               myTester.TitleColumn));
            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.DescriptionColumn,
                                               myTester.DescriptionColumn));
            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.AuthorColumn,
                                               myTester.AuthorColumn));
            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.CreationDateColumn, myTester.CreationDateColumn));

            builder.Append("  - ");
            builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                              My.Resources.Resources.ModificationDateColumn,
                                               myTester.ModificationColumn));

            // Optional columns: a null or empty value prints the "not set" message naming the
            // column, instead of a mapping line.
            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.VersionCounterColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.VersionCounterColumn,
                                                   myTester.VersionCounterColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.VersionCounterColumn));
            }

            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.ChangeFromBaselineCounterColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.ChangeFromBaselineCounterColumn,
                                                   myTester.ChangeFromBaselineCounterColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.ChangeFromBaselineCounterColumn));
            }

            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.HierarchyLevelColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.HierarchyLevelColumn,
                                                   myTester.HierarchyLevelColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.HierarchyLevelColumn));
            }

            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.InTracesCounterColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.InTracesCounterColumn,
                                                   myTester.InTracesCounterColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.InTracesCounterColumn));
            }

            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.OutTracesCounterColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.OutTracesCounterColumn,
                                                   myTester.OutTracesCounterColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.OutTracesCounterColumn));
            }

            builder.Append("  - ");
            if (!string.IsNullOrEmpty(myTester.UrlColumn))
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                  My.Resources.Resources.UrlColumn,
                                                   myTester.UrlColumn));
            }
            else
            {
                builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT,
                                                  My.Resources.Resources.UrlColumn));
            }

            builder.Append("  - ");
            // When quality information is not saved, one line replaces all four quality entries.
            // Otherwise each of the four shows either "will be created" or the mapped column,
            // depending on its Create flag.
            if (myTester.SaveQualityInformation)
            {
                if (myTester.CreateQualityLevelColumn)
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT,
                                                      My.Resources.Resources.QualityLevelColumn));
                }
                else
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                      My.Resources.Resources.QualityLevelColumn,
                                                       myTester.QualityLevelColumn));
                }

                builder.Append("  - ");
                if (myTester.CreateNumericQualityLevelColumn)
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT,
                                                      My.Resources.Resources.NumericQualityColumn));
                }
                else
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                      My.Resources.Resources.NumericQualityColumn,
                                                       myTester.NumericQualityColumn));
                }

                builder.Append("  - ");
                if (myTester.CreateQualityDateColumn)
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT,
                                                      My.Resources.Resources.QualityDateColumn));
                }
                else
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                      My.Resources.Resources.QualityDateColumn,
                                                       myTester.QualityDateColumn));
                }

                builder.Append("  - ");
                if (myTester.CreateQualitySummaryColumn)
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT,
                                                      My.Resources.Resources.QualitySummaryColumn));
                }
                else
                {
                    builder.AppendLine(string.Format(My.Resources.Resources.EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT,
                                                      My.Resources.Resources.QualitySummaryColumn, myTester.QualitySummaryColumn));
                }
            }
            else
            {
                builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_QUALITY_INFORMATION_WONT_BE_STORED_IN_EXCEL);
            }

            // The null-conditional makes a null list behave like an empty one, because null > 0 is
            // false, so the whole section is then skipped.
            if (myTester.AdditionalAttributesToLoad?.Count > 0)
            {
                builder.AppendLine();
                // The heading switches between singular and plural: exactly one attribute gets the
                // singular text, two or more get the plural.
                if (myTester.AdditionalAttributesToLoad.Count > 1)
                {
                    builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_THE_FOLLOWING_COLUMNS_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTES);
                }
                else
                {
                    builder.AppendLine(My.Resources.Resources.EQA_WORKBOOK_THE_FOLLOWING_COLUMN_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTE);
                }
                foreach (var additionalAttribute in myTester.AdditionalAttributesToLoad)
                {
                    builder.Append("  - ");
                    // Each attribute name is wrapped in single quotes, e.g. Owner becomes 'Owner'.
                    builder.AppendLine(string.Format("'{0}'", additionalAttribute));
                }
            }

            // Replaces the whole content of the text box; nothing from an earlier summary is kept.
            configSummaryTextBox.Text = builder.ToString();
        }

        /// <summary>
        /// The condition reduces to "not passed or showErrorOnSuccess": a failure always opens the
        /// error window, and a pass opens it only when asked. Exceptions are logged and swallowed,
        /// and the freshly constructed TestResult is returned in their place.
        /// </summary>
        private TestResult TestConfiguration(bool showErrorOnSuccess)
        {
            Quarinor.Face.Excel.TestResult functionReturnValue = new TestResult();

            try
            {
                Cursor = Cursors.Wait;
                functionReturnValue = this.myTester.TestConfigurationComplete();
                if ((functionReturnValue.Passed && (showErrorOnSuccess))
                      || !functionReturnValue.Passed)
                {
                    ExcelWizardTestResultWindow.ShowErrorResults(functionReturnValue, this, originalBannerImage, originalBannerLogo, originalIcon);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                LogV15.GetInstance().WriteException(ex);
                ProjectData.ClearProjectError();
            }
            finally
            {
                    // Resets the cursor even when the test throws or the error window was shown.
                    Cursor = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// TestIsNotOpened returns a three-way result. Null means the file can't be found, false
        /// means another program has it open, and true allows creation. Only a successful
        /// CreateEQAFile sets DialogResult to true, which closes a window shown with ShowDialog.
        /// </summary>
        private void CreateEQAFile()
        {
            var excelIsNotOpened = myTester.TestIsNotOpened();

            if (excelIsNotOpened.HasValue)
            {
                if (excelIsNotOpened == true)
                {
                    //Before create the finalize the creation of the file!!!!!!
                    if (!myTester.CreateEQAFile())
                    {
                        //error -->Can not save
                        MessageBox.Show(this, My.Resources.Resources.CANNOT_CREATE_EQA_CONFIGURATION_FILE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        // Gives DialogResult a value, so the closing handler skips the cancel
                        // confirmation.
                        this.DialogResult = true;
                    }
                }
                else
                {
                    //Warning --> The file is already oponed by another program
                    MessageBox.Show(this, My.Resources.Resources.ERROR_EXCEL_ALREADY_OPENED_BY_ANOTHER_PROGRAM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                //Error -->Impossible to find the file path
                MessageBox.Show(this, My.Resources.Resources.ERROR_EXCEL_FILE_CANNOT_BE_FOUND, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);

            }
        }

        /// <summary>
        /// Returns the value the closing handler puts into e.Cancel. On Yes it sets DialogResult
        /// false and returns false, so closing goes ahead. On No it returns true, which keeps the
        /// window open when called from the closing handler; from the Cancel command the value is
        /// ignored.
        /// </summary>
        private bool Cancel()
        {
            bool functionReturnValue;
            if (MessageBox.Show(this, My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                functionReturnValue = false;
                // Setting DialogResult on a dialog window closes it, and the closing handler then
                // sees a value and asks nothing more.
                this.DialogResult = false;
            }
            else
            {
                functionReturnValue = true;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// DialogResult is set before Close, so the closing handler sees a value and doesn't ask
        /// the cancel question.
        /// </summary>
        private void GoBack()
        {
            this.DialogResult = false;
            // Lets the caller show the previous wizard step, instead of treating the false
            // DialogResult as a full cancel.
            this.IsCancelledToGoBack = true;
            this.Close();
        }
        /// <summary>
        /// Only closes without a DialogResult, such as the title-bar close button, go through the
        /// confirmation. Closes from Create, GoBack or a confirmed Cancel already carry a value and
        /// pass straight through.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.DialogResult.HasValue)
            {
                // True, when the user answers No, keeps the window open.
                e.Cancel = this.Cancel();
            }
        }

    }
}
