/*
 * Code-behind for a wizard step that configures the quality columns of a workbook. Init copies the
 * tester's stored settings into the view model, guesses column names the tester leaves blank, and
 * wires the view model's commands to this window's methods. When the user presses OK or Test,
 * SetConfiguration_Step4 writes the choices back into the same tester before it runs its complete
 * check. Only a passing check closes the window with a true result. Back, Cancel and closing from
 * the title bar all end with a false result; IsCancelledToGoBack tells Back apart from the others.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cake.Utilities;
using Quarinor.Face;
using Quarinor.Face.Excel;
using Privara.Windows.MVVM.Commands;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for ExcelWizardStep4Window.xaml
    /// </summary>
    public partial class ExcelWizardStep4Window : Window
    {
        private Bitmap _backgroundImage = My.Resources.Resources.quarinor_background;
        private Bitmap _bannerImage = My.Resources.Resources.iconQUARINOR;

        /// <summary>
        /// The images and icon passed to Init are kept as given so that they can be handed on to
        /// the test result window.
        /// </summary>
        private Image originalBannerImage;
        private Image originalBannerLogo;
        private Icon originalIcon;

        /// <summary>
        /// Supplies the available columns and the stored settings, and receives the user's choices.
        /// It stays null until Init runs.
        /// </summary>
        private WorkBookConfigurationTester myTester = null;

        public ExcelWizardStep4Window()
        {
            // This call is required by the designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes straight through to the banner control, so the value is held by that control and
        /// not by this window.
        /// </summary>
        public ImageSource BannerImage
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

        public ImageSource BannerBackgroundImage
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
        /// Set only by GoBack. Back and Cancel both end with DialogResult false, so the caller
        /// reads this flag to tell them apart.
        /// </summary>
        private bool _IsCancelledToGoBack;
        public bool IsCancelledToGoBack
        {
            get
            {
                return _IsCancelledToGoBack;
            }
            set
            {
                _IsCancelledToGoBack = value;
            }
        }

        /// <summary>
        /// Must run before the window is shown, because the command properties are assigned here.
        /// The bannerImage and bannerLogo arguments are cast to Bitmap and made transparent in
        /// place, so the caller's own image objects change too.
        /// </summary>
        internal void Init(WorkBookConfigurationTester tester, Image bannerImage, Image bannerLogo,
                           Icon icon)
        {
            this.myTester = tester;
            this.quarinorBanner.Init();
            this.originalBannerImage = bannerImage;
            this.originalBannerLogo = bannerLogo;
            this.originalIcon = icon;
            this._bannerImage = My.Resources.Resources.rat_logo;
            this._backgroundImage = My.Resources.Resources.rat_background;
            Bitmap bitmapLogo = (Bitmap)bannerLogo;
            bitmapLogo.MakeTransparent();
            this.BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bitmapLogo);
            Bitmap bitmapBanner = (Bitmap)bannerImage;
            bitmapBanner.MakeTransparent();
            this.BannerBackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(bitmapBanner);
            // A null icon leaves the window's default icon in place.
            if (icon != null)
            {
                this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
            }
            //Set VM
            this.ViewModel.EnableQualitySavingValue = false;
            this.ViewModel.CreateQualityLevelValue = true;
            this.ViewModel.CreateQualitySummaryValue = true;
            this.ViewModel.CreateNumericQualityValue = true;
            this.ViewModel.CreateQualityDateValue = true;
            this.ViewModel.QualityLevelColumnName = My.Resources.Resources.SELECT_COLUMN;
            this.ViewModel.QualitySummaryColumnName = My.Resources.Resources.SELECT_COLUMN;
            this.ViewModel.NumericQualityColumnName = My.Resources.Resources.SELECT_COLUMN;
            this.ViewModel.QualityDateColumnName = My.Resources.Resources.SELECT_COLUMN;
            if (this.myTester != null)
            {
                // The list is copied, so later changes to the tester's column list do not reach
                // this view.
                this.ViewModel.ColumnsView = (from column in this.myTester.AvailableColumns_NoWorksheetName
                                              select column).ToList();
                this.ViewModel.EnableQualitySavingValue = this.myTester.SaveQualityInformation;
                this.ViewModel.CreateQualityLevelValue = this.myTester.CreateQualityLevelColumn;
                this.ViewModel.CreateQualitySummaryValue = this.myTester.CreateQualitySummaryColumn;
                this.ViewModel.CreateNumericQualityValue = this.myTester.CreateNumericQualityLevelColumn;
                this.ViewModel.CreateQualityDateValue = this.myTester.CreateQualityDateColumn;
                // A blank stored name means no existing column was chosen. In that case the guess
                // looks for a column that has the standard name, and it runs only after the Create
                // flags above have been loaded from the tester.
                if (!string.IsNullOrWhiteSpace(this.myTester.QualityLevelColumn))
                {
                    this.ViewModel.QualityLevelColumnName = this.myTester.QualityLevelColumn;
                }
                else
                {
                    GuessQualityLevelColumnName();
                }
                if (!string.IsNullOrWhiteSpace(this.myTester.QualitySummaryColumn))
                {
                    this.ViewModel.QualitySummaryColumnName = this.myTester.QualitySummaryColumn;
                }
                else
                {
                    GuessQualitySummaryColumnName();
                }
                if (!string.IsNullOrWhiteSpace(this.myTester.NumericQualityColumn))
                {
                    this.ViewModel.NumericQualityColumnName = this.myTester.NumericQualityColumn;
                }
                else
                {
                    GuessNumericQualityColumnName();
                }
                if (!string.IsNullOrWhiteSpace(this.myTester.QualityDateColumn))
                {
                    this.ViewModel.QualityDateColumnName = this.myTester.QualityDateColumn;
                }
                else
                {
                    GuessQualityDateColumnName();
                }
            }
            else
            {
                // With no tester the column list is empty, so the guesses and the selector dialog
                // have nothing to offer.
                this.ViewModel.ColumnsView = new List<string>();
            }
            //Set VM Commands
            this.ViewModel.SelectQualityLevelColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualityLevelColumnName;
                SelectColumn(ref columnName, false);
                vm.QualityLevelColumnName = columnName;
            });
            this.ViewModel.SelectQualitySummaryColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualitySummaryColumnName;
                SelectColumn(ref columnName, false);
                vm.QualitySummaryColumnName = columnName;
            });
            this.ViewModel.SelectQualityDateColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualityDateColumnName;
                SelectColumn(ref columnName, false);
                vm.QualityDateColumnName = columnName;
            });
            this.ViewModel.SelectNumericQualityColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.NumericQualityColumnName;
                SelectColumn(ref columnName, false);
                vm.NumericQualityColumnName = columnName;
            });
            // The Delete commands use the same round trip with isDelete true, which puts the
            // placeholder back in place of the chosen name.
            this.ViewModel.DeleteQualityLevelColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualityLevelColumnName;
                SelectColumn(ref columnName, true);
                vm.QualityLevelColumnName = columnName;
            });
            this.ViewModel.DeleteQualitySummaryColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualitySummaryColumnName;
                SelectColumn(ref columnName, true);
                vm.QualitySummaryColumnName = columnName;
            });
            this.ViewModel.DeleteQualityDateColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.QualityDateColumnName;
                SelectColumn(ref columnName, true);
                vm.QualityDateColumnName = columnName;
            });
            this.ViewModel.DeleteNumericQualityColumnCommand = new DelegateCommand<object>((object o) =>
            {
                ExcelWizardStep4WindowViewModel vm = this.ViewModel;
                string columnName = vm.NumericQualityColumnName;
                SelectColumn(ref columnName, true);
                vm.NumericQualityColumnName = columnName;
            });
            // OK runs the check without showing a result window when it passes. The Test command
            // passes true, so it shows the result window on both pass and failure.
            this.ViewModel.OKCommand = new DelegateCommand<object>((object o) => GoNext());
            this.ViewModel.CancelCommand = new DelegateCommand<object>((object o) =>
            {
                Cancel();
            });
            this.ViewModel.TestCommand = new DelegateCommand<object>((object o) =>
            {
                TestConfiguration(true);
            });
            this.ViewModel.BackCommand = new DelegateCommand<object>((object o) => GoBack());
        }

        /// <summary>
        /// Runs only if there are columns and the view model is set to create this column. If a
        /// column with the standard name already exists, the method switches to using that column:
        /// Create is cleared and the name is filled in. Returns whether a match was found.
        /// </summary>
        private bool GuessQualityDateColumnName()
        {
            bool found = false;
            if (this.ViewModel != null && this.ViewModel.ColumnsView != null && this.ViewModel.ColumnsView.Count() > 0)
            {
                if (this.ViewModel.CreateQualityDateValue)
                {
                    string[] columnsToBeFound = { "QualityDate" };
                    int index = 0;
                    // Walks the candidate names in order and stops at the first one present, so
                    // index then points at the match. With a single candidate the loop runs once.
                    while (found == false && index < columnsToBeFound.Length)
                    {
                        // String equality is exact and case-sensitive. For example, the columns
                        // ["Id", "QualityDate"] match at index 0, but "qualitydate" would not
                        // match.
                        found = this.ViewModel.ColumnsView.Contains(columnsToBeFound[index]);
                        if (!found)
                        {
                            index += 1;
                        }
                    }
                    if (found)
                    {
                        this.ViewModel.CreateQualityDateValue = false;
                        this.ViewModel.QualityDateColumnName = columnsToBeFound[index];
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Same guess as for the date column, applied to the numeric quality column and its Create
        /// flag.
        /// </summary>
        private bool GuessNumericQualityColumnName()
        {
            bool found = false;
            if (this.ViewModel != null && this.ViewModel.ColumnsView != null && this.ViewModel.ColumnsView.Count() > 0)
            {
                if (this.ViewModel.CreateNumericQualityValue)
                {
                    string[] columnsToBeFound = { "NumericQuality" };
                    int index = 0;
                    while (found == false && index < columnsToBeFound.Length)
                    {
                        found = this.ViewModel.ColumnsView.Contains(columnsToBeFound[index]);
                        if (!found)
                        {
                            index += 1;
                        }
                    }
                    if (found)
                    {
                        this.ViewModel.CreateNumericQualityValue = false;
                        this.ViewModel.NumericQualityColumnName = columnsToBeFound[index];
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Same guess as for the date column, applied to the summary column and its Create flag.
        /// </summary>
        private bool GuessQualitySummaryColumnName()
        {
            bool found = false;
            if (this.ViewModel != null && this.ViewModel.ColumnsView != null && this.ViewModel.ColumnsView.Count() > 0)
            {
                if (this.ViewModel.CreateQualitySummaryValue)
                {
                    string[] columnsToBeFound = { "QualitySummary" };
                    int index = 0;
                    while (found == false && index < columnsToBeFound.Length)
                    {
                        found = this.ViewModel.ColumnsView.Contains(columnsToBeFound[index]);
                        if (!found)
                        {
                            index += 1;
                        }
                    }
                    if (found)
                    {
                        this.ViewModel.CreateQualitySummaryValue = false;
                        this.ViewModel.QualitySummaryColumnName = columnsToBeFound[index];
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Same guess as for the date column, applied to the level column. For example, with
        /// columns ["Id", "QualityLevel"], CreateQualityLevelValue becomes false and the name
        /// becomes "QualityLevel".
        /// </summary>
        private bool GuessQualityLevelColumnName()
        {
            bool found = false;
            if (this.ViewModel != null && this.ViewModel.ColumnsView != null && this.ViewModel.ColumnsView.Count() > 0)
            {
                if (this.ViewModel.CreateQualityLevelValue)
                {
                    string[] columnsToBeFound = { "QualityLevel" };
                    int index = 0;
                    while (found == false && index < columnsToBeFound.Length)
                    {
                        found = this.ViewModel.ColumnsView.Contains(columnsToBeFound[index]);
                        if (!found)
                        {
                            index += 1;
                        }
                    }
                    if (found)
                    {
                        this.ViewModel.CreateQualityLevelValue = false;
                        this.ViewModel.QualityLevelColumnName = columnsToBeFound[index];
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Either lets the user pick one of the available columns in a modal selector, or, when
        /// isDelete is true, resets the name to the select-column placeholder. The current name is
        /// passed to the selector as its starting choice.
        /// </summary>
        private void SelectColumn(ref string columnNameProperty, bool isDelete)
        {
            if (!isDelete)
            {
                GenericStringSelectorWindow myWindow = new GenericStringSelectorWindow();
                // Makes this window the owner, so the selector belongs to this wizard window while
                // it is open.
                myWindow.Owner = Window.GetWindow(this);
                myWindow.Init(this.ViewModel.ColumnsView.ToList(), ExcelWizardCommonResources.ENTITY_COLUMN_SINGULAR,
                              ExcelWizardCommonResources.ENTITY_COLUMN_PLURAL, columnNameProperty, false, null, null, false);
                // ShowDialog returns a nullable bool. Only an explicit true replaces the name; a
                // cancelled or closed selector leaves columnNameProperty as it was.
                if (myWindow.ShowDialog() == true)
                {
                    columnNameProperty = myWindow.SelectedAttribute;
                }
            }
            else
            {
                columnNameProperty = My.Resources.Resources.SELECT_COLUMN;
            }
        }

        /// <summary>
        /// Writes the current choices into the tester and runs the full check. Returns whether it
        /// passed. Any exception is logged and reported, and counts as a failure, because
        /// testResult then keeps its initial value.
        /// </summary>
        private bool TestConfiguration(bool showErrorOnSuccess)
        {
            TestResult testResult = new TestResult();
            try
            {
                // The wait cursor is shown during the check and reset in the finally block,
                // whether the check passes, fails or throws.
                this.Cursor = Cursors.Wait;
                this.SetConfiguration_Step4();
                testResult = this.myTester.TestConfigurationComplete();
                // The result window appears whenever the check fails. After a pass it appears only
                // if the caller asked for it, as the Test button does and OK does not.
                if (testResult.Passed && showErrorOnSuccess == true || !testResult.Passed)
                {
                    ExcelWizardTestResultWindow.ShowErrorResults(testResult, this, this.originalBannerImage, this.originalBannerLogo, this.originalIcon);
                }
            }
            catch (System.Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                this.Cursor = null;
            }
            return testResult.Passed;
        }

        /// <summary>
        /// Sets all configuration properties in the Excel document.
        /// </summary>
        private void SetConfiguration_Step4()
        {
            WorkBookConfigurationTester iniFileLocator = myTester;
            iniFileLocator.SaveQualityInformation = this.ViewModel.EnableQualitySavingValue;
            if (iniFileLocator.SaveQualityInformation == true)
            {
                iniFileLocator.CreateQualitySummaryColumn = this.ViewModel.CreateQualitySummaryValue;
                // A column that is to be created gets an empty name. Init treats an empty name as
                // "not chosen" the next time it reads the tester, so the two methods round-trip.
                // The same pattern repeats for the level, date and numeric columns below.
                if (iniFileLocator.CreateQualitySummaryColumn)
                {
                    iniFileLocator.QualitySummaryColumn = string.Empty;
                }
                else
                {
                    iniFileLocator.QualitySummaryColumn = this.ViewModel.QualitySummaryColumnName;
                }
                iniFileLocator.CreateQualityLevelColumn = this.ViewModel.CreateQualityLevelValue;
                if (iniFileLocator.CreateQualityLevelColumn)
                {
                    iniFileLocator.QualityLevelColumn = string.Empty;
                }
                else
                {
                    iniFileLocator.QualityLevelColumn = this.ViewModel.QualityLevelColumnName;
                }
                iniFileLocator.CreateQualityDateColumn = this.ViewModel.CreateQualityDateValue;
                if (iniFileLocator.CreateQualityDateColumn)
                {
                    iniFileLocator.QualityDateColumn = string.Empty;
                }
                else
                {
                    iniFileLocator.QualityDateColumn = this.ViewModel.QualityDateColumnName;
                }
                iniFileLocator.CreateNumericQualityLevelColumn = this.ViewModel.CreateNumericQualityValue;
                if (iniFileLocator.CreateNumericQualityLevelColumn)
                {
                    iniFileLocator.NumericQualityColumn = string.Empty;
                }
                else
                {
                    iniFileLocator.NumericQualityColumn = this.ViewModel.NumericQualityColumnName;
                }
            }
            iniFileLocator = null;
        }

        /// <summary>
        /// Runs only when the view model reports valid input; otherwise the command does nothing.
        /// Any exception from accepting the settings is logged and reported, and the window stays
        /// open.
        /// </summary>
        private void GoNext()
        {
            if (this.ViewModel.IsValid())
            {
                try
                {
                    this.AcceptSettings();
                }
                catch (System.Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(this, My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Sets DialogResult to true only when the complete check passes, which closes this modal
        /// window. A failed check leaves the window open with the result window already shown.
        /// </summary>
        private void AcceptSettings()
        {
            try
            {
                if (this.ViewModel.IsValid())
                {
                    this.Cursor = Cursors.Wait;
                    if (this.TestConfiguration(false))
                    {
                        this.DialogResult = true;
                    }
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Asks the configuration question. Yes sets DialogResult to false, which closes the
        /// window, and returns false. No returns true and leaves the window open. The return value
        /// is meant to be used as the cancel flag of a closing event.
        /// </summary>
        private bool Cancel()
        {
            bool returnValue;
            if (MessageBox.Show(this, My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                returnValue = false;
                this.DialogResult = false;
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// DialogResult is set before Close so that Window_Closing sees a value and does not ask
        /// the cancel question.
        /// </summary>
        private void GoBack()
        {
            this.DialogResult = false;
            this.IsCancelledToGoBack = true;
            this.Close();
        }

        /// <summary>
        /// A closing window with no DialogResult was closed without OK, Cancel or Back, for example
        /// from the title bar. The question is asked in that case, and answering No sets e.Cancel
        /// to true, which keeps the window open.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!this.DialogResult.HasValue)
            {
                e.Cancel = Cancel();
            }
        }
    }
}
