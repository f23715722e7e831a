/*
 * Lets the user map spreadsheet columns to entity attributes and quality outputs for a workbook
 * configuration tester, then test or save that mapping. Init copies the tester's current mapping
 * into the view model, with the SELECT_COLUMN text for anything unset. It also binds every select
 * and delete command to SelectColumn and binds the OK, Cancel and Test commands. Test and OK both
 * build a configured clone through SetConfiguration, so myTester is left alone until a save
 * succeeds. Test keeps the clone's loaded tables in myDataCache for later clones. OK re-tests
 * silently, then creates the EQA file from a fresh clone, reloads the workbook configuration and
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using Quarinor.Face.Excel;
using Properties = Garravik.RmsConnectionManager.My.Resources;
using Utilities = Cake.Utilities.Utilities;

namespace Garravik.RmsConnectionManager
{
    
    
    /// <summary>
    /// Interaction logic for ExcelConfigurationEditionWindow
    /// </summary>
    public partial class ExcelConfigurationEditionWindow : Window, IDisposable
    {
        /// <summary>
        /// Both bitmaps start as resource images, and Init replaces both with other resource images
        /// before the window is shown.
        /// </summary>
        private Bitmap _backgroundImage = Properties.Resources.quarinor_background;
        private Bitmap _bannerImage = Properties.Resources.iconQUARINOR;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExcelConfigurationEditionWindow()
        {
            // This call is required by the designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// The image shown on the banner
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            // Reads and writes go straight through to the nested banner control, so the image is
            // stored there and not in this window.
            get
            {
                return this.quarinorBanner.corporativeBanner.BannerImage;
            }
            set
            {
                this.quarinorBanner.corporativeBanner.BannerImage = value;
            }
        }

        /// <summary>
        /// The banner background image
        /// </summary>
        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            // Like BannerImage, this forwards to the banner control's BannerBackGroundImage, so
            // the control holds the only copy of the value.
            get
            {
                return this.quarinorBanner.corporativeBanner.BannerBackGroundImage;
            }
            set
            {
                this.quarinorBanner.corporativeBanner.BannerBackGroundImage = value;
            }
        }

        /// <summary>
        /// Dispose resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The body runs only on the first call, so a second Dispose does not release the cache
            // or tester again.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // ClearDataCache disposes every cached DataTable before the dictionary is
                    // dropped; just nulling the field would leave the tables undisposed.
                    this.ClearDataCache();
                    this.myDataCache = null;
                    // myTester is null when Init received a null tester or was never called, so
                    // the check stops a NullReferenceException.
                    if ((this.myTester != null))
                    {
                        this.myTester.Dispose();
                    }

                    this.myTester = null;
                }
            }

            // The flag is set outside the disposing check, so a call with disposing false marks
            // the object disposed without releasing anything.
            this.disposedValue = true;
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            // Always takes the managed path, which releases the cached tables and the tester.
            this.Dispose(true);
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        internal void Init(WorkBookConfigurationTester tester, System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo, System.Drawing.Icon icon)
        {
            // Drops any cache reference from earlier use, so SetConfiguration cannot hand stale
            // tables to a new tester's clone.
            this.myDataCache = null;
            this.myTester = tester;
            // The banner control is initialised before its images are assigned below, because both
            // image properties forward to it.
            this.quarinorBanner.Init();
            this.originalBannerImage = bannerImage;
            this.originalBannerLogo = bannerLogo;
            this.originalIcon = icon;
            // These overwrite the field values set at construction; the banner itself gets its
            // images from the parameters, not from these fields.
            this._bannerImage = Properties.Resources.rat_logo;
            this._backgroundImage = Properties.Resources.rat_background;
            // bannerLogo and bannerImage must be non-null Bitmap instances: the cast throws for
            // other Image types and MakeTransparent fails on null. MakeTransparent changes that
            // same bitmap object, so the originals stored above, which later go to the test result
            // window, carry the change too.
            var image = ((System.Drawing.Bitmap)bannerLogo);
            image.MakeTransparent();
            this.BannerImage = Utilities.IconConverters.BitmapToImageSource(image);
            image = ((System.Drawing.Bitmap)bannerImage);
            image.MakeTransparent();
            this.BannerBackgroundImage = Utilities.IconConverters.BitmapToImageSource(image);
            // The icon is optional; when null the window keeps whatever icon it already has.
            if (icon != null)
            {
                this.Icon = Utilities.IconConverters.ToImageSource(icon);
            }

            // Every column slot starts as the SELECT_COLUMN text, which stands for "no column
            // chosen". SetConfiguration compares optional slots against this text to turn them
            // into empty strings.
            this.ViewModel.Code = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Title = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Description = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Author = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.CreationDate = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.ModificationDate = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Version = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.ChangeNumberFromBaseline = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.HierarchyLevel = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.InTracesCounter = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.OutTracesCounter = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Url = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.CustomIdentifier = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.Condition = Properties.Resources.SELECT_COLUMN;
            // Defaults for a missing tester: quality saving off, and all four quality columns set
            // to be created rather than picked.
            this.ViewModel.EnableQualitySavingValue = false;
            this.ViewModel.CreateQualityLevelValue = true;
            this.ViewModel.CreateQualitySummaryValue = true;
            this.ViewModel.CreateNumericQualityValue = true;
            this.ViewModel.CreateQualityDateValue = true;
            this.ViewModel.QualityLevelColumnName = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.QualitySummaryColumnName = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.NumericQualityColumnName = Properties.Resources.SELECT_COLUMN;
            this.ViewModel.QualityDateColumnName = Properties.Resources.SELECT_COLUMN;
            // Both sets stay null until one of the branches below fills them, and
            // additionalColumnsUserControl.Init receives whatever they end up as.
            HashSet<string> selectedAdditionalColumnsToLoad = null;
            HashSet<string> remainingColumns = null;
            if ((this.myTester != null))
            {
                // The workbook's Database is cast to RepositoryFolder, so any other database type
                // throws here.
                this.ViewModel.RepositoryPath = ((RepositoryFolder)myTester.Workbook.Database).Name;
                if ((string.IsNullOrWhiteSpace(this.myTester.Workbook.LocalLocation) == false))
                {
                    // Joins the local folder and file name with the platform separator. For
                    // example, "Reqs" and "spec.xlsx" give "Reqs\spec.xlsx" on Windows. Without a
                    // local location only the bare name is shown.
                    this.ViewModel.WorkbookName = this.myTester.Workbook.LocalLocation + Conversions.ToString(Path.DirectorySeparatorChar) + this.myTester.Workbook.Name;
                }
                else
                {
                    this.ViewModel.WorkbookName = this.myTester.Workbook.Name;
                }

                // The list of column names the pickers offer, taken from the tester and not
                // qualified by worksheet.
                var columns = this.myTester.AvailableColumns_NoWorksheetName;
                if ((columns != null) && (columns.Count > 0))
                {
                    // Select plus ToList builds a new list, so the view model does not share the
                    // tester's collection. A null or empty source gives an empty list.
                    this.ViewModel.ColumnsView = columns.Select(column => column).ToList();
                }
                else
                {
                    this.ViewModel.ColumnsView = new List<string>();
                }

                var currentTester = this.myTester;
                // The six main columns are copied only when non-blank. Otherwise the placeholder
                // set above stays. These use IsNullOrWhiteSpace, while the optional slots below
                // use IsNullOrEmpty, so a whitespace-only optional value does replace the
                // placeholder.
                if (string.IsNullOrWhiteSpace(currentTester.CodeColumn) == false)
                {
                    this.ViewModel.Code = currentTester.CodeColumn;
                }

                if (string.IsNullOrWhiteSpace(currentTester.TitleColumn) == false)
                {
                    this.ViewModel.Title = currentTester.TitleColumn;
                }

                if (string.IsNullOrWhiteSpace(currentTester.DescriptionColumn) == false)
                {
                    this.ViewModel.Description = currentTester.DescriptionColumn;
                }

                if (string.IsNullOrWhiteSpace(currentTester.AuthorColumn) == false)
                {
                    this.ViewModel.Author = currentTester.AuthorColumn;
                }

                if (string.IsNullOrWhiteSpace(currentTester.CreationDateColumn) == false)
                {
                    this.ViewModel.CreationDate = currentTester.CreationDateColumn;
                }

                if (string.IsNullOrWhiteSpace(currentTester.ModificationColumn) == false)
                {
                    this.ViewModel.ModificationDate = currentTester.ModificationColumn;
                }

                // Optional counters, URL, custom identifier and filter condition go through the
                // same rule: any non-empty tester value replaces the placeholder.
                if (!string.IsNullOrEmpty(currentTester.VersionCounterColumn))
                {
                    this.ViewModel.Version = currentTester.VersionCounterColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.ChangeFromBaselineCounterColumn))
                {
                    this.ViewModel.ChangeNumberFromBaseline = currentTester.ChangeFromBaselineCounterColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.HierarchyLevelColumn))
                {
                    this.ViewModel.HierarchyLevel = currentTester.HierarchyLevelColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.InTracesCounterColumn))
                {
                    this.ViewModel.InTracesCounter = currentTester.InTracesCounterColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.OutTracesCounterColumn))
                {
                    this.ViewModel.OutTracesCounter = currentTester.OutTracesCounterColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.UrlColumn))
                {
                    this.ViewModel.Url = currentTester.UrlColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.CustomIdentifierColumn))
                {
                    this.ViewModel.CustomIdentifier = currentTester.CustomIdentifierColumn;
                }

                if (!string.IsNullOrEmpty(currentTester.FilterReqColumn))
                {
                    this.ViewModel.Condition = currentTester.FilterReqColumn;
                }

                // The quality flags are copied without condition, so the tester's values always
                // override the defaults set above.
                this.ViewModel.EnableQualitySavingValue = this.myTester.SaveQualityInformation;
                this.ViewModel.CreateQualityLevelValue = this.myTester.CreateQualityLevelColumn;
                this.ViewModel.CreateQualitySummaryValue = this.myTester.CreateQualitySummaryColumn;
                this.ViewModel.CreateNumericQualityValue = this.myTester.CreateNumericQualityLevelColumn;
                this.ViewModel.CreateQualityDateValue = this.myTester.CreateQualityDateColumn;
                // A quality column name is shown only when the tester has one; otherwise the slot
                // keeps the placeholder.
                if (string.IsNullOrWhiteSpace(this.myTester.QualityLevelColumn) == false)
                {
                    this.ViewModel.QualityLevelColumnName = this.myTester.QualityLevelColumn;
                }

                if (string.IsNullOrWhiteSpace(this.myTester.QualitySummaryColumn) == false)
                {
                    this.ViewModel.QualitySummaryColumnName = this.myTester.QualitySummaryColumn;
                }

                if (string.IsNullOrWhiteSpace(this.myTester.NumericQualityColumn) == false)
                {
                    this.ViewModel.NumericQualityColumnName = this.myTester.NumericQualityColumn;
                }

                if (string.IsNullOrWhiteSpace(this.myTester.QualityDateColumn) == false)
                {
                    this.ViewModel.QualityDateColumnName = this.myTester.QualityDateColumn;
                }

                currentTester = null;
                // The additional-column data comes from the tester parameter, which is the same
                // object as myTester in this branch.
                selectedAdditionalColumnsToLoad = tester.GetACopyOfTheSelectedAdditionalColumnsToLoad();
                remainingColumns = tester.GetNotUsedRemainingColumns();
            }
            else
            {
                // Without a tester the pickers have no columns to offer, every slot keeps its
                // placeholder, and the additional-columns control starts with empty sets.
                this.ViewModel.ColumnsView = new List<string>();
                selectedAdditionalColumnsToLoad = new HashSet<string>();
                remainingColumns = new HashSet<string>();
            }

            // A property cannot be passed by ref, so each command copies its property into a
            // local, lets SelectColumn change it, and writes it back. Select commands open the
            // column picker and leave the value alone when the picker is cancelled. Delete
            // commands, which pass true, reset the slot to the placeholder.
            this.ViewModel.SelectCodeColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string code = this.ViewModel.Code; SelectColumn(ref code, false); this.ViewModel.Code = code;});
            this.ViewModel.SelectTitleColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string title = this.ViewModel.Title; SelectColumn(ref title, false); this.ViewModel.Title = title;});
            this.ViewModel.SelectDescriptionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string description = this.ViewModel.Description; SelectColumn(ref description, false); this.ViewModel.Description = description;});
            this.ViewModel.SelectAuthorColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string author = this.ViewModel.Author; SelectColumn(ref author, false); this.ViewModel.Author = author;});
            this.ViewModel.SelectCreationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string creationDate = this.ViewModel.CreationDate; SelectColumn(ref creationDate, false); this.ViewModel.CreationDate = creationDate;});
            this.ViewModel.SelectModificationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string modificationDate = this.ViewModel.ModificationDate; SelectColumn(ref modificationDate, false); this.ViewModel.ModificationDate = modificationDate;});
            // These delete commands pair with the select commands above for the six main columns;
            // each one resets its slot to the placeholder.
            this.ViewModel.DeleteCodeColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string code = this.ViewModel.Code; SelectColumn(ref code, true); this.ViewModel.Code = code;});
            this.ViewModel.DeleteTitleColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string title = this.ViewModel.Title; SelectColumn(ref title, true); this.ViewModel.Title = title;});
            this.ViewModel.DeleteDescriptionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string description = this.ViewModel.Description; SelectColumn(ref description, true); this.ViewModel.Description = description;});
            this.ViewModel.DeleteAuthorColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string author = this.ViewModel.Author; SelectColumn(ref author, true); this.ViewModel.Author = author;});
            this.ViewModel.DeleteCreationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string creationDate = this.ViewModel.CreationDate; SelectColumn(ref creationDate, true); this.ViewModel.CreationDate = creationDate;});
            this.ViewModel.DeleteModificationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string modificationDate = this.ViewModel.ModificationDate; SelectColumn(ref modificationDate, true); this.ViewModel.ModificationDate = modificationDate;});
            // Optional slots follow the same select and delete pattern; their placeholder later
            // becomes an empty string in SetConfiguration.
            this.ViewModel.SelectCustomIdentifierColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string customIdentifier = this.ViewModel.CustomIdentifier; SelectColumn(ref customIdentifier, false); this.ViewModel.CustomIdentifier = customIdentifier;});
            this.ViewModel.SelectConditionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string condition = this.ViewModel.Condition; SelectColumn(ref condition, false); this.ViewModel.Condition = condition;});
            this.ViewModel.SelectVersionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string version = this.ViewModel.Version; SelectColumn(ref version, false); this.ViewModel.Version = version;});
            this.ViewModel.SelectChangeNumberFromBaselineColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string changeNumberFromBaseline = this.ViewModel.ChangeNumberFromBaseline; SelectColumn(ref changeNumberFromBaseline, false); this.ViewModel.ChangeNumberFromBaseline = changeNumberFromBaseline;});
            this.ViewModel.SelectInTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string inTracesCounter = this.ViewModel.InTracesCounter; SelectColumn(ref inTracesCounter, false); this.ViewModel.InTracesCounter = inTracesCounter;});
            this.ViewModel.SelectOutTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string outTracesCounter = this.ViewModel.OutTracesCounter; SelectColumn(ref outTracesCounter, false); this.ViewModel.OutTracesCounter = outTracesCounter;});
            this.ViewModel.SelectHierarchyLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string hierarchyLevel = this.ViewModel.HierarchyLevel; SelectColumn(ref hierarchyLevel, false); this.ViewModel.HierarchyLevel = hierarchyLevel;});
            this.ViewModel.SelectUrlColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string url = this.ViewModel.Url; SelectColumn(ref url, false); this.ViewModel.Url = url;});
            this.ViewModel.DeleteCustomIdentifierColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string customIdentifier = this.ViewModel.CustomIdentifier; SelectColumn(ref customIdentifier, true); this.ViewModel.CustomIdentifier = customIdentifier;});
            this.ViewModel.DeleteConditionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string condition = this.ViewModel.Condition; SelectColumn(ref condition, true); this.ViewModel.Condition = condition;});
            this.ViewModel.DeleteVersionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string version = this.ViewModel.Version; SelectColumn(ref version, true); this.ViewModel.Version = version;});
            this.ViewModel.DeleteChangeNumberFromBaselineColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string changeNumberFromBaseline = this.ViewModel.ChangeNumberFromBaseline; SelectColumn(ref changeNumberFromBaseline, true); this.ViewModel.ChangeNumberFromBaseline = changeNumberFromBaseline;});
            this.ViewModel.DeleteInTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string inTracesCounter = this.ViewModel.InTracesCounter; SelectColumn(ref inTracesCounter, true); this.ViewModel.InTracesCounter = inTracesCounter;});
            this.ViewModel.DeleteOutTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string outTracesCounter = this.ViewModel.OutTracesCounter; SelectColumn(ref outTracesCounter, true); this.ViewModel.OutTracesCounter = outTracesCounter;});
            this.ViewModel.DeleteHierarchyLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string hierarchyLevel = this.ViewModel.HierarchyLevel; SelectColumn(ref hierarchyLevel, true); this.ViewModel.HierarchyLevel = hierarchyLevel;});
            this.ViewModel.DeleteUrlColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string url = this.ViewModel.Url; SelectColumn(ref url, true); this.ViewModel.Url = url;});
            // The quality column pickers only matter when the matching Create flag is false,
            // because SetConfiguration clears the name whenever a column is to be created.
            this.ViewModel.SelectQualityLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualityLevelColumnName = this.ViewModel.QualityLevelColumnName; SelectColumn(ref qualityLevelColumnName, false); this.ViewModel.QualityLevelColumnName = qualityLevelColumnName;});
            this.ViewModel.SelectQualitySummaryColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualitySummaryColumnName = this.ViewModel.QualitySummaryColumnName; SelectColumn(ref qualitySummaryColumnName, false); this.ViewModel.QualitySummaryColumnName = qualitySummaryColumnName;});
            this.ViewModel.SelectQualityDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualityDateColumnName = this.ViewModel.QualityDateColumnName; SelectColumn(ref qualityDateColumnName, false); this.ViewModel.QualityDateColumnName = qualityDateColumnName;});
            this.ViewModel.SelectNumericQualityColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string numericQualityColumnName = this.ViewModel.NumericQualityColumnName; SelectColumn(ref numericQualityColumnName, false); this.ViewModel.NumericQualityColumnName = numericQualityColumnName;});
            this.ViewModel.DeleteQualityLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualityLevelColumnName = this.ViewModel.QualityLevelColumnName; SelectColumn(ref qualityLevelColumnName, true); this.ViewModel.QualityLevelColumnName = qualityLevelColumnName;});
            this.ViewModel.DeleteQualitySummaryColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualitySummaryColumnName = this.ViewModel.QualitySummaryColumnName; SelectColumn(ref qualitySummaryColumnName, true); this.ViewModel.QualitySummaryColumnName = qualitySummaryColumnName;});
            this.ViewModel.DeleteQualityDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string qualityDateColumnName = this.ViewModel.QualityDateColumnName; SelectColumn(ref qualityDateColumnName, true); this.ViewModel.QualityDateColumnName = qualityDateColumnName;});
            this.ViewModel.DeleteNumericQualityColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o) => {
                string numericQualityColumnName = this.ViewModel.NumericQualityColumnName; SelectColumn(ref numericQualityColumnName, true); this.ViewModel.NumericQualityColumnName = numericQualityColumnName;});
            // The control gets the columns not yet used and the current extra selection;
            // SetConfiguration later reads its SelectedAdditionalColumnsToLoad.
            this.additionalColumnsUserControl.Init(remainingColumns, selectedAdditionalColumnsToLoad);
            // OK runs the save path, Cancel asks for confirmation, and Test runs an interactive
            // test that shows results even when the test passes.
            this.ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o)=>this.DoSave());
            this.ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o)=>this.Cancel());
            this.ViewModel.TestCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((object o)=>this.DoTestConfiguration());
        }

        /// <summary>
        /// Gets its result through the ref argument. With isDelete false it shows a modal picker
        /// over the view model's columns and takes the picked name only on a confirmed dialog. With
        /// isDelete true it resets the value to the placeholder at once and shows no dialog.
        /// </summary>
        private void SelectColumn(ref string columnNameProperty, bool isDelete)
        {
            if (isDelete == false)
            {
                var selectionWindow = new GenericStringSelectorWindow();
                // The owner is the window that contains this one, so the picker stays above it and
                // is centred on it.
                selectionWindow.Owner = Window.GetWindow(this);
                {
                    // The current value is passed in, possibly the placeholder text, so the picker
                    // can start from it; ToList hands the picker its own list.
                    selectionWindow.Init((this.ViewModel.ColumnsView).ToList(), ExcelWizardCommonResources.ENTITY_COLUMN_SINGULAR, ExcelWizardCommonResources.ENTITY_COLUMN_PLURAL, columnNameProperty, false);
                }
                var dialogResult = selectionWindow.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true counts. Both false
                // and null leave the value unchanged.
                if (dialogResult.HasValue && (bool)dialogResult)
                {
                    columnNameProperty = selectionWindow.SelectedAttribute;
                }
            }
            else
            {
                // The placeholder marks the slot as unset. SetConfiguration turns it into an empty
                // string for optional slots, but copies it as-is for the six main columns.
                columnNameProperty = Properties.Resources.SELECT_COLUMN;
                return;
            }
        }

        /// <summary>
        /// Nothing happens when the view model fails IsValid, and no message is shown from here.
        /// </summary>
        private void DoTestConfiguration()
        {
            if (this.ViewModel.IsValid())
            {
                try
                {
                    this.Cursor = Cursors.Wait;
                    // Passing true shows the result window even on success, and also keeps the
                    // clone's data cache for later tests and saves.
                    this.TestConfiguration(true);
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    // The cursor is reset before the message box so the warning is not shown under
                    // a wait cursor; finally resets it again on every path.
                    this.Cursor = null;
                    MessageBox.Show(this, Properties.Resources.ERROR_CANNOT_TEST_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                finally
                {
                    this.Cursor = null;
                }
            }
        }

        // <summary>
        // Launches configuration tester for selected configuration
        // </summary>
        // <param name="showErrorOnSuccess">Display the results popup also when the test passes</param>
        private bool TestConfiguration(bool showErrorOnSuccess)
        {
            // This default result is what gets returned if SetConfiguration yields no tester.
            var testResult = new TestResult();
            // Works on a clone filled from the view model, so testing never changes myTester.
            var tester = this.SetConfiguration();
            if ((tester != null))
            {
                testResult = tester.TestConfigurationComplete();
                if (showErrorOnSuccess)
                {
                    // The cache is only captured on an interactive test. The silent test done
                    // during save leaves myDataCache as it was.
                    myDataCache = tester.GetDataCache();
                }

                // Because && binds tighter than ||, this reads as (passed and showErrorOnSuccess)
                // or not passed. For example, with showErrorOnSuccess false a passing test shows
                // nothing while a failing one still opens the result window.
                if ((testResult.Passed == true)
                    && showErrorOnSuccess != false || testResult.Passed == false)
                {
                    ExcelWizardTestResultWindow.ShowErrorResults(testResult, this, this.originalBannerImage, this.originalBannerLogo, this.originalIcon);
                }
            }

            return testResult.Passed;
        }

        private WorkBookConfigurationTester SetConfiguration()
        {
            // Clones myTester so that edits reach only the copy; myTester changes only when
            // AcceptSettings assigns a clone to it. Requires a non-null myTester.
            var tester = myTester.Clone();
            // A non-empty cache from an earlier interactive test is handed to the clone along with
            // the tables it already holds.
            if ((this.myDataCache != null) && (this.myDataCache.Count > 0))
            {
                tester.SetDataCache(this.myDataCache);
            }

            {
                var loadingProcess = tester;
                // The six main columns are copied verbatim, so a slot left at the placeholder
                // reaches the tester as the placeholder text.
                loadingProcess.CodeColumn = this.ViewModel.Code;
                loadingProcess.TitleColumn = this.ViewModel.Title;
                loadingProcess.DescriptionColumn = this.ViewModel.Description;
                loadingProcess.AuthorColumn = this.ViewModel.Author;
                loadingProcess.CreationDateColumn = this.ViewModel.CreationDate;
                loadingProcess.ModificationColumn = this.ViewModel.ModificationDate;
                // The comparison ignores case, so the placeholder in any casing becomes an empty
                // string, which the tester gets for "no column". Any other text is passed through
                // as the column name.
                if (string.Compare(this.ViewModel.Version, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.VersionCounterColumn = this.ViewModel.Version;
                }
                else
                {
                    loadingProcess.VersionCounterColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.ChangeNumberFromBaseline, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.ChangeFromBaselineCounterColumn = this.ViewModel.ChangeNumberFromBaseline;
                }
                else
                {
                    loadingProcess.ChangeFromBaselineCounterColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.HierarchyLevel, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.HierarchyLevelColumn = this.ViewModel.HierarchyLevel;
                }
                else
                {
                    loadingProcess.HierarchyLevelColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.InTracesCounter, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.InTracesCounterColumn = this.ViewModel.InTracesCounter;
                }
                else
                {
                    loadingProcess.InTracesCounterColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.OutTracesCounter, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.OutTracesCounterColumn = this.ViewModel.OutTracesCounter;
                }
                else
                {
                    loadingProcess.OutTracesCounterColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.Url, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.UrlColumn = this.ViewModel.Url;
                }
                else
                {
                    loadingProcess.UrlColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.CustomIdentifier, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.CustomIdentifierColumn = this.ViewModel.CustomIdentifier;
                }
                else
                {
                    loadingProcess.CustomIdentifierColumn = string.Empty;
                }

                if (string.Compare(this.ViewModel.Condition, Properties.Resources.SELECT_COLUMN, true) != 0)
                {
                    loadingProcess.FilterReqColumn = this.ViewModel.Condition;
                }
                else
                {
                    loadingProcess.FilterReqColumn = string.Empty;
                }

                // The four quality settings are written only when saving is enabled. When it is
                // disabled the clone keeps the quality values it copied from myTester.
                loadingProcess.SaveQualityInformation = this.ViewModel.EnableQualitySavingValue;
                if (loadingProcess.SaveQualityInformation == true)
                {
                    loadingProcess.CreateQualitySummaryColumn = this.ViewModel.CreateQualitySummaryValue;
                    // When a column is to be created its name is cleared. Otherwise the picked
                    // name is used, and it may still be the placeholder text because no
                    // placeholder check is made here.
                    if (loadingProcess.CreateQualitySummaryColumn == true)
                    {
                        loadingProcess.QualitySummaryColumn = string.Empty;
                    }
                    else
                    {
                        loadingProcess.QualitySummaryColumn = this.ViewModel.QualitySummaryColumnName;
                    }

                    loadingProcess.CreateQualityLevelColumn = this.ViewModel.CreateQualityLevelValue;
                    if (loadingProcess.CreateQualityLevelColumn == true)
                    {
                        loadingProcess.QualityLevelColumn = string.Empty;
                    }
                    else
                    {
                        loadingProcess.QualityLevelColumn = this.ViewModel.QualityLevelColumnName;
                    }

                    loadingProcess.CreateQualityDateColumn = this.ViewModel.CreateQualityDateValue;
                    if (loadingProcess.CreateQualityDateColumn == true)
                    {
                        loadingProcess.QualityDateColumn = string.Empty;
                    }
                    else
                    {
                        loadingProcess.QualityDateColumn = this.ViewModel.QualityDateColumnName;
                    }

                    loadingProcess.CreateNumericQualityLevelColumn = this.ViewModel.CreateNumericQualityValue;
                    if (loadingProcess.CreateNumericQualityLevelColumn == true)
                    {
                        loadingProcess.NumericQualityColumn = string.Empty;
                    }
                    else
                    {
                        loadingProcess.NumericQualityColumn = this.ViewModel.NumericQualityColumnName;
                    }
                }

                // The additional attributes are replaced only when the control has a selection. An
                // empty selection leaves the clone's copied set in place.
                if ((additionalColumnsUserControl.SelectedAdditionalColumnsToLoad != null) && (additionalColumnsUserControl.SelectedAdditionalColumnsToLoad.Count > 0))
                {
                    if ((loadingProcess.AdditionalAttributesToLoad != null) && (loadingProcess.AdditionalAttributesToLoad.Count > 0))
                    {
                        loadingProcess.AdditionalAttributesToLoad.Clear();
                    }

                    // The clone gets a new HashSet built from the control's selection, so later
                    // changes in the control do not reach the tester.
                    loadingProcess.AdditionalAttributesToLoad = new HashSet<string>(additionalColumnsUserControl.SelectedAdditionalColumnsToLoad);
                }
            }

            return tester;
        }

        private void ClearDataCache()
        {
            // With a null cache the null-conditional gives null, which is not greater than zero,
            // so both null and empty skip the loop.
            if(this.myDataCache?.Count > 0)
            {
                foreach (var table in this.myDataCache)
                {
                    // Each cached DataTable is disposed here, so nothing else should keep using
                    // tables taken from this cache.
                    table.Value.Dispose();
                }

                this.myDataCache.Clear();
            }

            // The field ends up null in every case, including when the cache was already empty.
            this.myDataCache = null;
        }

        private void DoSave()
        {
            // The wait cursor is set before validation and reset at the end on every path, because
            // exceptions from AcceptSettings are caught inside.
            this.Cursor = Cursors.Wait;
            if (this.ViewModel.IsValid())
            {
                try
                {
                    // Failures that throw are logged and reported as a warning, and the window
                    // stays open.
                    this.AcceptSettings();
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(this, Properties.Resources.ERROR_CANNOT_SET_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            this.Cursor = null;
        }

        /// <summary>
        /// Runs a silent test, then builds a second configured clone, writes the EQA file and
        /// reloads the workbook's configuration. The dialog closes only if every step succeeds.
        /// </summary>
        private void AcceptSettings()
        {
            bool saveOk = false;
            // Passing false shows the result window only when the test fails and leaves
            // myDataCache unchanged.
            var test = TestConfiguration(false);
            if (test == true)
            {
                // create eqa file
                this.myTester = this.SetConfiguration();
                // myTester already refers to the new clone at this point, so if file creation
                // fails the window keeps the edited settings for the next attempt.
                var ok = this.myTester.CreateEQAFile();
                if (ok == true)
                {
                    // The workbook reloads its configuration only after the file was written, so a
                    // failed write leaves the loaded configuration untouched.
                    this.myTester.Workbook.LoadConfiguration();
                    saveOk = true;
                }
            }

            // A failed test and a failed file creation both end here with the same warning, and
            // the window stays open for correction.
            if (saveOk == false)
            {
                MessageBox.Show(this, Properties.Resources.CANNOT_MODIFY_EQA_WORKBOOK_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            else
            {
                // Close window
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// The return value means "keep the window open" and is used as e.Cancel by Window_Closing.
        /// From CancelCommand the return value is ignored, and only the Yes path, which sets
        /// DialogResult, closes the window.
        /// </summary>
        private bool Cancel()
        {
            var result = MessageBox.Show(this, Properties.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                // Setting DialogResult closes the dialog. The Closing event that follows finds
                // DialogResult set and does not ask again.
                this.DialogResult = false;
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Only a close without a DialogResult, such as the title-bar button, asks for
        /// confirmation. Answering No cancels the close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!this.DialogResult.HasValue)
            {
                e.Cancel = this.Cancel();
            }
        }

        /// <summary>
        /// Tables keyed by name, taken from a tested clone and reused by later clones. The window
        /// disposes them in ClearDataCache.
        /// </summary>
        private Dictionary<string, DataTable> myDataCache;
        private bool disposedValue;

        /// <summary>
        /// The banner images and icon from Init are kept so the test result window can show the
        /// same branding.
        /// </summary>
        private Image originalBannerImage;

        private Image originalBannerLogo;

        private Icon originalIcon;

        /// <summary>
        /// The tester every clone is made from; it is replaced by the configured clone when
        /// AcceptSettings runs after a passing test, and disposed in Dispose.
        /// </summary>
        private WorkBookConfigurationTester myTester;
    }
}
