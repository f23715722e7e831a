/*
 * Lets the user map optional workbook columns onto a WorkBookConfigurationTester: version,
 * change-from-baseline counter, hierarchy level, in- and out-trace counters, URL, custom
 * identifier and a filter condition. Init must run after construction. It brands the window, takes
 * the tester's column list, fills each selection from the tester or by guessing from candidate
 * header names, and binds the view model's commands to the methods below. Every selection starts
 * as the SELECT_COLUMN placeholder, which is later saved as an empty column name. OK and Test both
 * copy the selections into the tester and run its optional-column test, and OK closes the dialog
 * only when that test reports success. Cancel, Back and a title-bar close each end the dialog
 * differently, coordinated through DialogResult and IsCancelledToGoBack.
 */
using Cake.Engine;
using Cake.Utilities;
using Cake.Utilities.Utilities;
using Quarinor.Face.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Garravik.RmsConnectionManager
{
    public partial class ExcelWizardStep3Window
    {
        #region Fields

        /// <summary>
        /// Stored by Init. TestConfiguration reads it only to skip the test for
        /// RequirementManagementSystem.Python.
        /// </summary>
        private RequirementManagementSystem _rms;
        private System.Drawing.Bitmap _backgroundImage;
        private System.Drawing.Bitmap _bannerImage;
        /// <summary>
        /// The banner, logo and icon as passed to Init. They are handed to the test-result window
        /// so it carries the same branding as this one.
        /// </summary>
        private System.Drawing.Image originalBannerImage;
        private System.Drawing.Image originalBannerLogo;
        private System.Drawing.Icon originalIcon;

        /// <summary>
        /// The tester whose column settings Init reads and SetConfiguration_Step3 overwrites. Init
        /// accepts null here, and then the column list is left empty.
        /// </summary>
        WorkBookConfigurationTester myTester;

        /// <summary>
        /// Set by GoBack and read in Window_Closing, which lets a back-navigation close the window
        /// without the cancel prompt.
        /// </summary>
        private bool _IsCancelledToGoBack;
        #region Constants
        /// <summary>
        /// These are the header spellings the guesser looks for. Matching compares lower-cased
        /// forms, so "PUID" also finds a sheet column named "puid".
        /// </summary>
        private const string VersionsDefaultColumnName = "Versions";
        private const string VersionCounterDefaultColumnName = "Version Counter";
        private const string ChangeFromBaselineCounterDefaultColumnName = "ChangeFromBaselineCounter";
        private const string ChangesFromBaselineCounterDefaultColumnName = "ChangesFromBaselineCounter";
        private const string ChangesFromLastBaselineCounterDefaultColumnName = "ChangesFromLastBaselineCounter";
        private const string ChangeCounterFromLastBaselineDefaultColumnName = "Change counter from last baseline";
        private const string HierarchyLevelDefaultColumnName = "HierarchyLevel";
        private const string HierarchyLevelsDefaultColumnName = "HierarchyLevels";
        private const string LevelDefaultColumnName = "Level";
        private const string InTracesCounterDefaultColumnName = "InTracesCounter";
        private const string InTracesDefaultColumnName = "InTraces";
        private const string In_TracesCounterDefaultColumnName = "In-Traces Counter";
        private const string InTracesBCounterDefaultColumnName = "InTraces Counter";
        private const string OutTracesCounterDefaultColumnName = "OutTracesCounter";
        private const string OutTracesDefaultColumnName = "OutTraces";
        private const string Out_TracesCounterDefaultColumnName = "Out-Traces Counter";
        private const string OutTracesBCounterDefaultColumnName = "OutTraces Counter";
        private const string UrlDefaultColumnName = "Url";
        private const string UriDefaultColumnName = "Uri";
        private const string PuidDefaultColumnName = "PUID";
        private const string CustomIdDefaultColumnName = "CUSTOMID";
        private const string Custom_IdDefaultColumnName = "CUSTOM_ID";

        /// <summary>
        /// The candidates for each optional column, in priority order.
        /// GuessColumnNameAmongAllAvailableColumns takes the first one present in the workbook, so
        /// moving an entry earlier changes which column wins when a sheet has several of them.
        /// </summary>
        private static string[] CandidateVersionColumnNames = new string[] { VersionsDefaultColumnName, VersionCounterDefaultColumnName };
        private static string[] CandidateChangeFromBaselineCounterColumnNames = new string[] { ChangeFromBaselineCounterDefaultColumnName, ChangesFromBaselineCounterDefaultColumnName, ChangesFromLastBaselineCounterDefaultColumnName, ChangeCounterFromLastBaselineDefaultColumnName };
        /// <summary>
        /// For example, a sheet with both "Level" and "HierarchyLevel" maps to "HierarchyLevel",
        /// because it is listed first.
        /// </summary>
        private static string[] CandidateHierarchyLevelColumnNames = new string[] { HierarchyLevelDefaultColumnName, HierarchyLevelsDefaultColumnName, LevelDefaultColumnName };
        private static string[] CandidateInTracesCounterColumnNames = new string[] { InTracesCounterDefaultColumnName, InTracesDefaultColumnName, In_TracesCounterDefaultColumnName, InTracesBCounterDefaultColumnName };
        private static string[] CandidateOutTracesCounterColumnNames = new string[] { OutTracesCounterDefaultColumnName, OutTracesDefaultColumnName, Out_TracesCounterDefaultColumnName, OutTracesBCounterDefaultColumnName };
        private static string[] CandidateUrlColumnNames = new string[] { UrlDefaultColumnName, UriDefaultColumnName };
        private static string[] CandidateCustomIdentifierColumnNames = new string[] { PuidDefaultColumnName, CustomIdDefaultColumnName, Custom_IdDefaultColumnName };
        #endregion Constants
        #endregion Fields
        #region Properties
        /// <summary>
        /// Gets the banner image's source.
        /// </summary>
        /// <value>The banner image's source.</value>
        public ImageSource BannerImage
        {
            // Reads and writes go straight through to the embedded banner control. The window
            // keeps no copy of its own.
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
        /// Gets the banner background image's source.
        /// </summary>
        /// <value>The banner background image's source.</value>
        public ImageSource BannerBackgroundImage
        {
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
        /// Set by GoBack and read in Window_Closing. Because it is public, it can also be read
        /// after the dialog has closed.
        /// </summary>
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
        #endregion Properties
        #region Ctor

        /// <summary>
        /// Loads the default banner and background bitmaps from resources before
        /// InitializeComponent builds the XAML tree. The selections and commands stay unset until
        /// Init is called.
        /// </summary>
        public ExcelWizardStep3Window() : base()
        {
            _backgroundImage = My.Resources.Resources.quarinor_background;
            _bannerImage = My.Resources.Resources.iconQUARINOR;
            // This call is required by the designer.
            InitializeComponent();
        }

        #endregion Ctor

        #region Methods


        /// <summary>
        /// Call this after construction and before showing the dialog. It stores the system and the
        /// tester, brands the window, seeds every selection and binds all commands. bannerImage and
        /// bannerLogo must be System.Drawing.Bitmap instances, because they are cast and made
        /// transparent in place, which alters the caller's bitmaps. icon may be null, in which case
        /// the window's Icon is left unchanged.
        /// </summary>
        internal void Init(RequirementManagementSystem rms, WorkBookConfigurationTester tester, System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo, System.Drawing.Icon icon)
        {
            _rms = rms;
            myTester = tester;
            // This line of code solves the issue with QUARINOR banner not being visible
            quarinorBanner.Init();

            // These are the same objects that are made transparent below, so the test-result
            // window later receives the altered bitmaps.
            originalBannerImage = bannerImage;
            originalBannerLogo = bannerLogo;
            originalIcon = icon;
            // Replaces the constructor's default pair with a different pair of resources.
            _bannerImage = My.Resources.Resources.rat_logo;
            _backgroundImage = My.Resources.Resources.rat_background;

            // Place the banner and icon info in order to fit in the next form
            System.Drawing.Bitmap banner = (System.Drawing.Bitmap)bannerLogo;
            // MakeTransparent works on the bitmap itself. The bitmap is then converted to a WPF
            // ImageSource for the banner's logo slot.
            banner.MakeTransparent();
            this.BannerImage = IconConverters.BitmapToImageSource(banner);

            // The same steps for the wide banner image, which becomes the banner background.
            banner = (System.Drawing.Bitmap)bannerImage;
            banner.MakeTransparent();
            this.BannerBackgroundImage = IconConverters.BitmapToImageSource(banner);

            if (icon != null)
            {
                this.Icon = IconConverters.ToImageSource(icon);
            }

            // Populates the columns only if a columns list have been computed

            ViewModel.Version = My.Resources.Resources.SELECT_COLUMN;
            // Every selection, Condition included, starts as the placeholder. The guesser keeps
            // this value when nothing matches, and SetConfiguration_Step3 saves it as an empty
            // column name.
            ViewModel.ChangeNumberFromBaseline = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.HierarchyLevel = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.InTracesCounter = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.OutTracesCounter = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.Url = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.CustomIdentifier = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.Condition = My.Resources.Resources.SELECT_COLUMN;

            // With a tester, a column the tester already names is taken as is, and an empty one is
            // guessed from its candidate list. Without a tester, the column list is empty and
            // every selection stays at the placeholder.
            if (myTester != null)
            {
                // We use a results list because the combobox can go wrong with the optional columns list.
                ViewModel.ColumnsView = myTester.AvailableColumns_NoWorksheetName.Select(column => column).ToList();
                // Lower-cased once here and reused for all seven guesses, which is why true is
                // passed as allColumnsNamesAreInLowerCase below.
                HashSet<string> allColumnsInLowerCase = GetColumnNamesInLowerCase(ViewModel.ColumnsView);
                // A property cannot be passed by ref. Each guess therefore copies the property
                // into this variable, lets the guesser overwrite it, and writes it back through
                // the setter.
                string guessedColumnName;

                // Version column
                if (!string.IsNullOrEmpty(myTester.VersionCounterColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.Version = myTester.VersionCounterColumn;
                }
                else
                {
                    // Example: the tester's version column is empty and the sheet headers are Id,
                    // Text and Version Counter. "versions" is absent but "version counter" is
                    // present, so Version becomes "Version Counter". If neither is present,
                    // Version keeps the placeholder.
                    guessedColumnName = ViewModel.Version;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateVersionColumnNames, ref guessedColumnName);
                    ViewModel.Version = guessedColumnName;
                }

                // ChangeFromBaselineCounter
                if (!string.IsNullOrEmpty(myTester.ChangeFromBaselineCounterColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.ChangeNumberFromBaseline = myTester.ChangeFromBaselineCounterColumn;
                }
                else
                {
                    // If a sheet has both ChangesFromBaselineCounter and
                    // ChangeFromBaselineCounter, the second of these wins because it is listed
                    // first among the candidates.
                    guessedColumnName = ViewModel.ChangeNumberFromBaseline;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateChangeFromBaselineCounterColumnNames, ref guessedColumnName);
                    ViewModel.ChangeNumberFromBaseline = guessedColumnName;
                }
                // Hierarchy
                if (!string.IsNullOrEmpty(myTester.HierarchyLevelColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.HierarchyLevel = myTester.HierarchyLevelColumn;
                }
                else
                {
                    // A sheet column named "level" matches the third candidate and sets
                    // HierarchyLevel to "Level", which is the candidate's spelling rather than the
                    // sheet's.
                    guessedColumnName = ViewModel.HierarchyLevel;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateHierarchyLevelColumnNames, ref guessedColumnName);
                    ViewModel.HierarchyLevel = guessedColumnName;
                }
                // In-traces
                if (!string.IsNullOrEmpty(myTester.InTracesCounterColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.InTracesCounter = myTester.InTracesCounterColumn;
                }
                else
                {
                    // For a header "In-Traces Counter", the candidates intracescounter and
                    // intraces miss, and the third candidate matches, returning "In-Traces
                    // Counter".
                    guessedColumnName = ViewModel.InTracesCounter;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateInTracesCounterColumnNames, ref guessedColumnName);
                    ViewModel.InTracesCounter = guessedColumnName;
                }
                // Out-traces
                if (!string.IsNullOrEmpty(myTester.OutTracesCounterColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.OutTracesCounter = myTester.OutTracesCounterColumn;
                }
                else
                {
                    // Same steps as the in-trace block, using the out-trace candidates.
                    guessedColumnName = ViewModel.OutTracesCounter;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateOutTracesCounterColumnNames, ref guessedColumnName);
                    ViewModel.OutTracesCounter = guessedColumnName;
                }
                if (!string.IsNullOrEmpty(myTester.UrlColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.Url = myTester.UrlColumn;
                }
                else
                {
                    // Url is tried before Uri, so a sheet with both columns maps to "Url".
                    guessedColumnName = ViewModel.Url;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateUrlColumnNames, ref guessedColumnName);
                    ViewModel.Url = guessedColumnName;
                }
                if (!string.IsNullOrEmpty(myTester.CustomIdentifierColumn))
                {
                    // Set the column we found with the same name or with wildcards
                    ViewModel.CustomIdentifier = myTester.CustomIdentifierColumn;
                }
                else
                {
                    // PUID is tried first, then CUSTOMID, then CUSTOM_ID.
                    guessedColumnName = ViewModel.CustomIdentifier;
                    GuessColumnNameAmongAllAvailableColumns(allColumnsInLowerCase, true, CandidateCustomIdentifierColumnNames, ref guessedColumnName);
                    ViewModel.CustomIdentifier = guessedColumnName;
                }
                // The condition column has no candidate list, so it is never guessed. Without a
                // tester value it keeps the placeholder.
                if (!string.IsNullOrEmpty(myTester.FilterReqColumn))
                {
                    ViewModel.Condition = myTester.FilterReqColumn;
                }
            }
            else
            {
                // An empty list rather than null, so SelectColumn's ToList call still works when
                // no tester was given.
                ViewModel.ColumnsView = new List<string>();
            }
            // Like Close button
            ViewModel.SelectCustomIdentifierColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.CustomIdentifier;
                SelectColumn(ref columnName, false);
                ViewModel.CustomIdentifier = columnName;
            });
            ViewModel.SelectConditionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Condition;
                SelectColumn(ref columnName, false);
                ViewModel.Condition = columnName;
            });
            ViewModel.SelectVersionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Version;
                SelectColumn(ref columnName, false);
                ViewModel.Version = columnName;
            });
            ViewModel.SelectChangeNumberFromBaselineColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.ChangeNumberFromBaseline;
                SelectColumn(ref columnName, false);
                ViewModel.ChangeNumberFromBaseline = columnName;
            });
            ViewModel.SelectInTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.InTracesCounter;
                SelectColumn(ref columnName, false);
                ViewModel.InTracesCounter = columnName;
            });
            ViewModel.SelectOutTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.OutTracesCounter;
                SelectColumn(ref columnName, false);
                ViewModel.OutTracesCounter = columnName;
            });
            ViewModel.SelectHierarchyLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.HierarchyLevel;
                SelectColumn(ref columnName, false);
                ViewModel.HierarchyLevel = columnName;
            });
            ViewModel.SelectUrlColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Url;
                SelectColumn(ref columnName, false);
                ViewModel.Url = columnName;
            });
            // Like Cancel button
            ViewModel.DeleteCustomIdentifierColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                // Like every Delete command, this calls SelectColumn with isDelete true. That call
                // ignores the current value and returns the placeholder, which
                // SetConfiguration_Step3 later saves as an empty column name.
                string columnName = ViewModel.CustomIdentifier;
                SelectColumn(ref columnName, true);
                ViewModel.CustomIdentifier = columnName;
            });
            ViewModel.DeleteConditionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Condition;
                SelectColumn(ref columnName, true);
                ViewModel.Condition = columnName;
            });
            ViewModel.DeleteVersionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Version;
                SelectColumn(ref columnName, true);
                ViewModel.Version = columnName;
            });
            ViewModel.DeleteChangeNumberFromBaselineColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.ChangeNumberFromBaseline;
                SelectColumn(ref columnName, true);
                ViewModel.ChangeNumberFromBaseline = columnName;
            });
            ViewModel.DeleteInTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.InTracesCounter;
                SelectColumn(ref columnName, true);
                ViewModel.InTracesCounter = columnName;
            });
            ViewModel.DeleteOutTracesCounterColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.OutTracesCounter;
                SelectColumn(ref columnName, true);
                ViewModel.OutTracesCounter = columnName;
            });
            ViewModel.DeleteHierarchyLevelColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.HierarchyLevel;
                SelectColumn(ref columnName, true);
                ViewModel.HierarchyLevel = columnName;
            });
            ViewModel.DeleteUrlColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o =>
            {
                string columnName = ViewModel.Url;
                SelectColumn(ref columnName, true);
                ViewModel.Url = columnName;
            });

            // OK tests and closes the dialog on success, Test shows the report and never closes
            // it, and Back closes without prompting. Cancel's boolean result is dropped here and
            // only matters in Window_Closing.
            ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o=> GoNext());
            ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o => Cancel());
            ViewModel.BackCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o => GoBack());
            ViewModel.TestCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(o => TestConfiguration(true));
        }

        /// <summary>
        /// Updates columnNameProperty in place. For a pick, it opens a modal string selector owned
        /// by this window, preloaded with a copy of the column list and the current value. The
        /// value changes only if the selector's ShowDialog returns true, so dismissing it keeps the
        /// old selection. For a delete, it stores the SELECT_COLUMN placeholder.
        /// </summary>
        private void SelectColumn(ref string columnNameProperty, bool isDelete)
        {
            // if user set up a column, we store the changed selected
            // else null is stored because it comes from calling the delete method of the combobox
            if (!isDelete)
            {
                GenericStringSelectorWindow window = new GenericStringSelectorWindow();
                window.Owner = Window.GetWindow(this);
                window.Init(ViewModel.ColumnsView.ToList(),
                    ExcelWizardCommonResources.ENTITY_COLUMN_SINGULAR,
                    ExcelWizardCommonResources.ENTITY_COLUMN_PLURAL,
                    columnNameProperty,
                    false);
                if (window.ShowDialog() == true)
                {
                    columnNameProperty = window.SelectedAttribute;
                }
            }
            else
            {
                columnNameProperty = My.Resources.Resources.SELECT_COLUMN;
            }
        }



        /// <summary>
        /// Finds the first candidate whose lower-cased form is among the column names. If one
        /// matches, it writes that candidate's own spelling into selectedColumnName and returns
        /// true. With no columns, no candidates or no match, it returns false and leaves
        /// selectedColumnName unchanged. When true is passed for allColumnsNamesAreInLowerCase, the
        /// names must already be lower-case, or mixed-case names will not match.
        /// </summary>
        private static bool GuessColumnNameAmongAllAvailableColumns(
                                                                    IEnumerable<string> allColumns,
                                                                    bool allColumnsNamesAreInLowerCase,
                                                                    string[] candidateColumnNames,
                                                                    ref string selectedColumnName)
        {
            bool isFound = false;

            if ((allColumns != null && allColumns.Count() > 0) &&
                candidateColumnNames != null && candidateColumnNames.Count() > 0)
            {
                HashSet<string> allColumnsInLowerCase;

                if (!allColumnsNamesAreInLowerCase)
                {
                    allColumnsInLowerCase = GetColumnNamesInLowerCase(allColumns);                    
                }
                else
                {
                    // Copied into a new set, so the caller's set is not modified. The set uses the
                    // default case-sensitive comparer, which is why both sides are lower-cased
                    // before comparing.
                    allColumnsInLowerCase = new HashSet<string>(allColumns);
                }
                int i = 0;

                // Stops at the first hit, leaving i on it. Example: with candidates {"Url","Uri"}
                // and columns {"uri"}, i ends at 1 and "Uri" is returned.
                while (!isFound && (i < candidateColumnNames.Count()))
                {
                    isFound = allColumnsInLowerCase.Contains(candidateColumnNames[i].ToLowerInvariant());
                    if (!isFound)
                    {
                        ++i;
                    }
                }

                if (isFound)
                {
                    // candidateColumnNames[i] is through
                    selectedColumnName = candidateColumnNames[i];
                }
            }

            return isFound;
        }

        /// <summary>
        /// Builds a set of the names lower-cased with the invariant culture. Names that differ only
        /// in case collapse to one entry, and null or empty input yields an empty set.
        /// </summary>
        private static HashSet<string> GetColumnNamesInLowerCase(IEnumerable<string> allColumns)
        {
            HashSet<string> allColumnsInLowerCase = new HashSet<string>();
            if (allColumns != null && allColumns.Count() > 0)
            {
                foreach (string columnName in allColumns)
                {
                    allColumnsInLowerCase.Add(columnName.ToLowerInvariant());
                }
            }
            return allColumnsInLowerCase;
        }





        /// <summary>
        /// Handler of OKCommand. Any exception escaping AcceptSettings is logged and shown in a
        /// warning box instead of reaching the command.
        /// </summary>
        private void GoNext()
        {
            try
            {
                this.AcceptSettings();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                System.Windows.MessageBox.Show(this, My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION,
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Shows the wait cursor and runs the test without a success report. It sets DialogResult
        /// to true only when the test passes, which closes the modal dialog. On failure the window
        /// stays open, and TestConfiguration has already shown the error report. The finally clears
        /// the cursor override even if the test throws.
        /// </summary>
        private void AcceptSettings()
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Wait;
                if (this.TestConfiguration(false))
                {
                    // returns true
                    this.DialogResult = true;
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }
        /// <summary>
        /// Asks whether to abandon the configuration. On Yes it sets DialogResult to false, which
        /// closes the dialog, and returns false. On No it returns true. Window_Closing uses the
        /// return value as e.Cancel. The close started by DialogResult does not prompt twice,
        /// because DialogResult then has a value.
        /// </summary>
        private bool Cancel()
        {
            bool isShowDialogStopped;

            if (System.Windows.MessageBox.Show(this, My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION,
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    System.Windows.MessageBoxButton.YesNo,
                    System.Windows.MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                isShowDialogStopped=false;
                // Optional form was cancelled
                this.DialogResult = false;
            }
            else
            {
                // Do nothing
                isShowDialogStopped = true;
            }


            return isShowDialogStopped;
        }

        /// <summary>
        /// IsCancelledToGoBack must be set before Close, because Close raises Closing and
        /// Window_Closing would otherwise ask the cancel question.
        /// </summary>
        private void GoBack()
        {
            // Go to the previous panel
            DialogResult = null;
            IsCancelledToGoBack = true;
            Close();
        }

        /// <summary>
        /// Copies the eight selections into the tester. A value equal to the SELECT_COLUMN text,
        /// compared ignoring case, becomes string.Empty, and any other value is stored as is. The
        /// tester must be non-null here.
        /// </summary>
        private void SetConfiguration_Step3()
        {
            WorkBookConfigurationTester bookTester = myTester;

            // Optional wizard part
            if (string.Compare(ViewModel.Version, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.VersionCounterColumn = ViewModel.Version;
            }
            else
            {
                bookTester.VersionCounterColumn = string.Empty;
            }

            if (string.Compare(ViewModel.ChangeNumberFromBaseline, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.ChangeFromBaselineCounterColumn = ViewModel.ChangeNumberFromBaseline;
            }
            else
            {
                bookTester.ChangeFromBaselineCounterColumn = string.Empty;
            }

            if (string.Compare(ViewModel.HierarchyLevel, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.HierarchyLevelColumn = ViewModel.HierarchyLevel;
            }
            else
            {
                bookTester.HierarchyLevelColumn = string.Empty;
            }

            if (string.Compare(ViewModel.InTracesCounter, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.InTracesCounterColumn = ViewModel.InTracesCounter;
            }
            else
            {
                bookTester.InTracesCounterColumn = string.Empty;
            }

            if (string.Compare(ViewModel.OutTracesCounter, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.OutTracesCounterColumn = ViewModel.OutTracesCounter;
            }
            else
            {
                bookTester.OutTracesCounterColumn = string.Empty;
            }
            if (string.Compare(ViewModel.Url, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.UrlColumn = ViewModel.Url;
            }
            else
            {
                bookTester.UrlColumn = string.Empty;
            }
            if (string.Compare(ViewModel.CustomIdentifier, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.CustomIdentifierColumn = ViewModel.CustomIdentifier;
            }
            else
            {
                bookTester.CustomIdentifierColumn = string.Empty;
            }
            // Condition is saved as the tester's FilterReqColumn.
            if (string.Compare(ViewModel.Condition, My.Resources.Resources.SELECT_COLUMN, true) != 0)
            {
                bookTester.FilterReqColumn = ViewModel.Condition;
            }
            else
            {
                bookTester.FilterReqColumn = string.Empty;
            }

        }


        /// <summary>
        /// Returns whether the optional-column test passed. For the Python system it returns true
        /// at once, before the selections are copied into the tester. Otherwise it copies the
        /// selections and runs TestConfigurationOptionalColumns. It shows the result window when
        /// the test fails or when showErrorOnSuccess is true, so Test always shows a report and OK
        /// shows one only on failure.
        /// </summary>
        private bool TestConfiguration(bool showErrorOnSuccess)
        {
            bool testIsOkay;
            if (_rms == RequirementManagementSystem.Python)
                return true;
            // Built before the try so the method still has a result to return if an exception
            // occurs before the test completes. That object's Passed value then decides the
            // outcome.
            TestResult result = new TestResult();

            try
            {
                // Quite long, for the time when user can use the cursor and to remind to the user that he has to wait
                // and the form is thus frozen
                this.Cursor = System.Windows.Input.Cursors.Wait;

                SetConfiguration_Step3();

                // We regenerate the test report with the new columns test
                result = myTester.TestConfigurationOptionalColumns();

                // Show error if any
                if ((!result.Passed) || (showErrorOnSuccess && result.Passed))
                {
                    // Propose user to do what he should to fix problems
                    ExcelWizardTestResultWindow.ShowErrorResults(result,
                        this,
                        originalBannerImage,
                        originalBannerLogo,
                        originalIcon);
                }
            }
            catch (Exception ex)
            {
                // Errors from copying or testing are logged and reported here rather than
                // propagated, so GoNext's own handler does not receive them.
                LogV15.GetInstance().WriteException(ex);
                System.Windows.MessageBox.Show(this, My.Resources.Resources.ERROR_CANNOT_SET_CONFIGURATION,
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                this.Cursor = null;
            }

            testIsOkay = result.Passed;

            return testIsOkay;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A close with no DialogResult, such as the title-bar button, goes through the same
            // confirmation as Cancel, and refusing keeps the window open; going back closes
            // without asking.
            if (!DialogResult.HasValue && !IsCancelledToGoBack)
            {
                e.Cancel = this.Cancel();
            }
        }

        #endregion
    }
}
