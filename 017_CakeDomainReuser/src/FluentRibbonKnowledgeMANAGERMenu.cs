/*
 * Hosts the main ribbon window: one content area shows either a Windows Forms or a WPF user
 * control, chosen by the ribbon button the user picks. Which ribbon tabs are visible depends on
 * the Program flavor flags and on whether the user is an admin. The constructor sets only static
 * layout, and Init must follow with a DataStore to wire language changes into the engine, hook
 * status events, apply the theme colour and start the license heartbeat. Every switch of content
 * goes through the five-argument ChangeOption. It first checks for unsaved whitelist or blacklist
 * edits, then checks the license, then updates which button is checked on each tab, and finally
 * moves the status and progress handlers from the old control to the new one. The QualityChecker
 * property keeps the selected checker in a JSON file next to the executing assembly and caches it
 * in memory.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.Engine;
using Cake.Utilities;
using Core.Logging;
using Fluent;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.MultiLanguage;
using Core.Extensions;
using Core;
using Newtonsoft.Json;
using OSLC.Km.Parsers.UnstructuredInfo;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;
using Cake.DomainReuser.Properties;

using Cake.DomainReuser.BLL.ZaldatixServiceReference;
using Cake.DomainReuser.Domain.Terminology.DevExpressV18;
using System.Windows.Media;
using Privara.Licensing;
using System.Runtime.Remoting.Messaging;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using static Cake.DomainReuser.BLL.DataStore;
using Cake.DomainReuser.SpellcheckerManager.PL.WhitelistManager;
using Cake.DomainReuser.SpellcheckerManager.PL.BlacklistManager;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Full path of QualityChecker.json. It stays empty until the QualityChecker getter or
        /// setter first builds it, and once it is set the getter no longer takes its
        /// create-if-missing branch.
        /// </summary>
        private string qualityCheckerJsonFile = string.Empty;
        /// <summary>
        /// Cleared by LicenseDisconnected just before it closes the window.
        /// </summary>
        private bool allowCancelling = true;
        /// <summary>
        /// Result of the last ControlChangeForWhiteAndBlacklist check; false means the user chose
        /// to stay in an open whitelist or blacklist manager.
        /// </summary>
        private bool canLoadWhiteAndBlacklist = true;

        #endregion Fields

        #region Constructors




        /// <summary>
        /// The admin flag is stored before InitializeComponent and is read by the tab visibility
        /// rules below. Init repeats some of these rules once the data store is known.
        /// </summary>
        public FluentRibbonKnowledgeMANAGERMenu(bool isAdminUser)
        {
            IsAdminUser = isAdminUser;
            InitializeComponent();
            try
            {
                // OverrideMetadata throws if the same type is overridden twice, so the flag limits
                // it to one call and the try/catch logs any failure instead of stopping
                // construction.
                if (!ToolTipTimeoutInitialized)
                {
                    // Int32.MaxValue milliseconds is about 24.8 days, so in practice tooltips stay
                    // visible until the pointer leaves the element.
                    ToolTipService.ShowDurationProperty.OverrideMetadata(
                    typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));
                    ToolTipTimeoutInitialized = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            // Enables visual styles for the Windows Forms controls that ChangeOption places into
            // WindowsFormsUserControl.
            System.Windows.Forms.Application.EnableVisualStyles();
            otherKnowledgeManagerOwnedForms = new List<KnowledgeManagerBaseForm>();
            otherKnowledgeManagerOwnedWindows = new List<Window>();
            ConceptualModelRGBClassificationCodes.Visibility = System.Windows.Visibility.Collapsed;
            PatternsRGBClusterization.Visibility = System.Windows.Visibility.Collapsed;//CORReUse and Clustering is disabled for now
            IndexingAndRetrievalRGBIndexingOnlyTorvario.Visibility = System.Windows.Visibility.Collapsed;//RGB is disabled for now
            IndexingAndRetrievalRGBRetrievalOnlyTorvario.Visibility = System.Windows.Visibility.Collapsed;//RGB is disabled for now
            BackstageConfigureLicense.Visibility = System.Windows.Visibility.Visible;
            if (Program.Torvario)
            {
                LibrariesRTI.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Only one branch runs: Program.Zaldatix hides the inverse indexer tab, Program.R_Plus
            // shows it, and every other flavor hides it.
            if (Program.Zaldatix)
            {
                InverseIndexerRTI.Visibility = System.Windows.Visibility.Collapsed;
                // For Zaldatix, only admin users see the Patterns tab.
                if (!IsAdminUser)
                    PatternsRTI.Visibility = System.Windows.Visibility.Collapsed;
                else
                    PatternsRTI.Visibility = System.Windows.Visibility.Visible;
            }
            else if (Program.R_Plus)
            {
                InverseIndexerRTI.Visibility = System.Windows.Visibility.Visible;
            }
            else
                InverseIndexerRTI.Visibility = System.Windows.Visibility.Collapsed;
            // Setting MinWidth to 0 lets the group box shrink freely; any failure is only logged.
            if (HierarchicalViewsGroupBox != null)
            {
                try
                {
                    HierarchicalViewsGroupBox.MinWidth = 0;
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
            }
        }

        /// <summary>
        /// Runs on every change to OtherLanguages and copies the whole collection into a new list
        /// for the engine instead of applying the change item by item. Before Init has set
        /// dataStore and its engine it does nothing.
        /// </summary>
        private void Otherlanguages_CollectionChangedForEngine(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (dataStore?.Engine != null && dataStore.OtherLanguages != null)
            {
                dataStore.Engine.LoadedLanguages = dataStore.OtherLanguages.ToList();
            }
        }

        /// <summary>
        /// The license feature manager may raise this from another thread. The method re-enters
        /// itself through a synchronous Dispatcher.Invoke, so the message box and Close always run
        /// on the UI thread.
        /// </summary>
        public void LicenseDisconnected(string feature)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => LicenseDisconnected(feature));
                return;
            }

            MessageBox.Show(Cake.DomainReuser.Properties.Resources.LICENSE_CONNECTION_LOST, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            allowCancelling = false;
            Close();
        }
        /// <summary>
        /// Lazily loads and persists the active quality checker. The first access builds the file
        /// path. If the file does not exist, it writes and returns a default checker with an empty
        /// name and the engine's working language. If the file exists, the getter falls through to
        /// the loading code below.
        /// </summary>
        public Cake.Engine.QualityChecker QualityChecker
        {
            get
            {
                if (string.IsNullOrWhiteSpace(qualityCheckerJsonFile))
                {
                    qualityCheckerJsonFile = Path.Combine(Path.GetFullPath(GenericLog.GetExecutingAssemblyFolder()), $"{"QualityChecker"}.json");
                    if (!File.Exists(qualityCheckerJsonFile))
                    {
                        using (TextWriter tw = File.CreateText(qualityCheckerJsonFile))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            _qualityChecker = new Cake.Engine.QualityChecker(string.Empty, dataStore.Engine.WorkingLanguage.JC);
                            serializer.Serialize(tw, _qualityChecker);
                        }
                        return _qualityChecker;
                    }
                }
                // Loading happens only while the cached checker is null. After a successful load,
                // later reads return the cached object without touching the file.
                if (_qualityChecker == null)
                {
                    JsonSerializer serializer = new JsonSerializer();
                    try
                    {
                        Cake.Engine.QualityChecker qualityTemp = null;
                        object tempid = null;
                        using (TextReader file = File.OpenText(qualityCheckerJsonFile))
                        {
                            try
                            {
                                // A deserialization error is logged and leaves tempid null, which
                                // sends control to the branch that reads a bare numeric id.
                                tempid = serializer.Deserialize(file, typeof(Cake.Engine.QualityChecker));
                            }
                            catch (Exception ex)
                            {
                                GenericLog.GetInstance().WriteException(ex);
                            }
                        }
                        if (tempid != null && tempid is Cake.Engine.QualityChecker)
                        {
                            _qualityChecker = (Cake.Engine.QualityChecker)tempid;
                            // A checker whose name is empty is thrown as an error, which lands in
                            // the outer catch and replaces the file with a default checker.
                            if (string.IsNullOrWhiteSpace(_qualityChecker.QualityCheckerName))
                            {
                                throw new Exception("Any Quality Checker Version Found");
                            }
                        }
                        else
                        {
                            // The file may hold only a bare checker id, for example "3". That id
                            // is looked up among the checkers returned by the Zaldatix service,
                            // and the match is written back in full JSON form.
                            using (TextReader file = File.OpenText(qualityCheckerJsonFile))
                            {
                                try
                                {
                                    // int.TryParse with default settings allows surrounding
                                    // whitespace, so a file containing "3" followed by a newline
                                    // still yields id 3.
                                    string qcIdVal = file.ReadToEnd();
                                    int qcId;
                                    if (!string.IsNullOrWhiteSpace(qcIdVal) && int.TryParse(qcIdVal, out qcId))
                                    {
                                        tempid = qcId;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    GenericLog.GetInstance().WriteException(ex);
                                }
                            }
                            // Content that is neither a full checker nor an integer is an error
                            // and also ends in the outer catch reset.
                            if (tempid != null && tempid is int)
                            {
                                // When the service returns no checkers or none with the stored id,
                                // qualityTemp stays null. The file is left as it is, the getter
                                // returns null, and the next read tries again.
                                Cake.DomainReuser.BLL.ZaldatixServiceReference.QualityChecker[] jsonDeserializedQC = dataStore.ZaldatixSoapClient.Zaldatix_GetQualityCheckers();
                                if (jsonDeserializedQC != null && jsonDeserializedQC.Length > 0)
                                {
                                    // Takes the first service checker whose Id equals the id read
                                    // from the file.
                                    Cake.DomainReuser.BLL.ZaldatixServiceReference.QualityChecker _qualityCheckerFetched = jsonDeserializedQC.Cast<Cake.DomainReuser.BLL.ZaldatixServiceReference.QualityChecker>().Where((qc) => { return qc.Id == (int)tempid; }).FirstOrDefault<Cake.DomainReuser.BLL.ZaldatixServiceReference.QualityChecker>();
                                    if (_qualityCheckerFetched != null)
                                    {
                                        // Only the name, the JC language and the Id are copied
                                        // from the service object into the engine's checker type.
                                        qualityTemp = new Cake.Engine.QualityChecker(_qualityCheckerFetched.QualityCheckerName, _qualityCheckerFetched.JCLanguage);
                                        qualityTemp.Id = _qualityCheckerFetched.Id;
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Problem reading the Json File");
                            }
                        }
                        // The file is rewritten in full JSON form only when a service match was
                        // found.
                        if (qualityTemp != null)
                        {
                            using (TextWriter tw = File.CreateText(qualityCheckerJsonFile))
                            {
                                _qualityChecker = qualityTemp;
                                serializer.Serialize(tw, _qualityChecker);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the loading block, including a failed service call, is
                        // logged, and the file is overwritten with a default checker that has an
                        // empty name, so the next run starts from a readable file.
                        LogV15.GetInstance().WriteException(ex);
                        using (TextWriter tw = File.CreateText(qualityCheckerJsonFile))
                        {
                            _qualityChecker = new Cake.Engine.QualityChecker(string.Empty, dataStore.Engine.WorkingLanguage.JC);
                            serializer.Serialize(tw, _qualityChecker);
                        }
                    }
                }
                return _qualityChecker;
            }
            // The setter always overwrites the file with the given value, building the path first
            // if no read has happened yet. The cache is updated only after the write, so if the
            // write throws, the previous cached value remains.
            set
            {
                if (string.IsNullOrWhiteSpace(qualityCheckerJsonFile))
                {
                    qualityCheckerJsonFile = Path.Combine(Path.GetFullPath(GenericLog.GetExecutingAssemblyFolder()), $"{"QualityChecker"}.json");
                    using (TextWriter tw = File.CreateText(qualityCheckerJsonFile))
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(tw, value);
                    }
                }
                else
                {
                    using (TextWriter tw = File.CreateText(qualityCheckerJsonFile))
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(tw, value);
                    }
                }
                _qualityChecker = value;
            }
        }

        public System.Windows.Media.Brush ForegroundForBackstage
        {
            get
            {
                // The Program.Zaldatix and Program.Ralsaren flavors get darker backstage footer
                // images in Init, so their backstage text is drawn in white.
                if (Program.Zaldatix || Program.Ralsaren)
                {
                    return System.Windows.Media.Brushes.White;
                }
                return System.Windows.Media.Brushes.Black;
            }
        }

        #endregion Constructors

        #region User Interface Events
        int Porcentage = 5;

        private HashSet<Term> selectedTermsKK = new HashSet<Term>();
        private HashSet<KE> selectedKEsKK = new HashSet<KE>();
        private HashSet<KE> individualSelectedKEsKK = new HashSet<KE>();


        private HashSet<SemanticItem> selectedSemanticItemsKK = new HashSet<SemanticItem>();
        private HashSet<SemanticItem> selectedSemanticItemsRTKK = new HashSet<SemanticItem>();

        private HashSet<Term_Tag> selectedTermTagsKK = new HashSet<Term_Tag>();

        private HashSet<Term> selectedTermsWithModelsKK = new HashSet<Term>();

        private HashSet<Term> selectedTermsWithMetasKK = new HashSet<Term>();

        /// <summary>
        /// The setter moves the unhandled-exception handler from the old dispatcher to the new one,
        /// so at most one dispatcher reports to this window at a time and no handler is attached
        /// twice.
        /// </summary>
        internal System.Windows.Threading.Dispatcher AppDispatcher
        {
            get
            {
                return _appDispatcher;
            }
            set
            {
                if (_appDispatcher != null)
                {
                    _appDispatcher.UnhandledException -= _appDispatcher_UnhandledException;
                }
                _appDispatcher = value;
                if (_appDispatcher != null)
                {
                    _appDispatcher.UnhandledException += _appDispatcher_UnhandledException;
                }
                OnPropertyChanged("AppDispatcher");
            }
        }

        /// <summary>
        /// Marking the exception as handled stops the dispatcher from rethrowing it, so the
        /// application keeps running after the message. An event without an exception is left
        /// unhandled.
        /// </summary>
        private void _appDispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null && e.Exception != null)
            {
                CoreLog.GetInstance().WriteException(e.Exception);
                MessageBox.Show(Properties.Resources.UnexpectedExceptionMesssage, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                e.Handled = true;
            }
        }

        #endregion User Interface Events
        #region Public Methods

        /// <summary>
        /// Must be called once the window is constructed and before it is used. It returns true
        /// when it reaches the end; any exception from the steps below reaches the caller instead
        /// of producing false.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore ds)
        {
            bool result = false;
            dataStore = ds;
            DomainReuser.Properties.Settings.Default.Mode = Cake.Engine.Enums.Mode.System;
            // An empty collection is created so that the language handler always has a collection
            // to subscribe to.
            if (dataStore.OtherLanguages == null)
            {
                dataStore.OtherLanguages = new ObservableCollectionExtended<Language>();
            }
            // Removing the handler before adding it keeps exactly one subscription if Init runs
            // again with the same collection; SetStatusNeeded below follows the same rule.
            dataStore.OtherLanguages.CollectionChanged -= Otherlanguages_CollectionChangedForEngine;
            dataStore.OtherLanguages.CollectionChanged += Otherlanguages_CollectionChangedForEngine;
            // Bindings declared in the window's XAML resolve against this instance's properties.
            DataContext = this;
            // Assigning the window's own dispatcher attaches the unhandled-exception handler
            // through the AppDispatcher setter.
            AppDispatcher = this.Dispatcher;
            if (dataStore != null)
            {
                dataStore.SetStatusNeeded -= SetStatus;
                dataStore.SetStatusNeeded += SetStatus;
            }
            if (Program.Zaldatix)
            {
                try
                {
                    // The background image comes from a pack URI in the knowledgeMANAGER assembly.
                    // If loading fails, the error is logged and the default image is kept.
                    this.BackstageFooterBackgroundImage.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/knowledgeMANAGER;component\Images\background_Green_revert_ZALDATIX.png", System.UriKind.RelativeOrAbsolute));
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
            }
            else if (Program.Ralsaren)
            {
                try
                {
                    BackstageFooterBackgroundImage.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/knowledgeMANAGER;component\Images\background_Red_revert.png", System.UriKind.RelativeOrAbsolute));
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
            } 

            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
            // The disconnect handler is attached before the heartbeat is set up, so a disconnect
            // reported by the heartbeat reaches LicenseDisconnected.
            FeatureManager.Global.Disconnected += LicenseDisconnected;
            FeatureManager.Global.SetHeartbeat();


            if (Program.Zaldatix)
            {
                if (Resources != null) {
                    // The theme colour string is converted to a Color and stored under Fluent's
                    // theme colour key, which recolours the ribbon.
                    Color color = (Color)ColorConverter.ConvertFromString(IMOLACOLORTHEME);
                    Resources[Fluent.MetroColors.ThemeColorKey] = color;  
                }

                // Zaldatix hides the Patterns, Artifacts and Inference tabs from users who are not
                // admins.
                if (!IsAdminUser)
                {
                    // Init applies the admin rule to the Patterns, Artifacts and Inference tabs.
                    // The constructor applied it to the Patterns tab only.
                    PatternsRTI.Visibility = System.Windows.Visibility.Collapsed;
                    ArtifactsRTI.Visibility = System.Windows.Visibility.Collapsed;
                    InferenceRibbonTabItem.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    PatternsRTI.Visibility = System.Windows.Visibility.Visible;
                    ArtifactsRTI.Visibility = System.Windows.Visibility.Visible;
                    InferenceRibbonTabItem.Visibility = System.Windows.Visibility.Visible;
                }
            }
            if (Program.Ralsaren)
            {
                if (Resources != null)
                {
                    Color color = (Color)ColorConverter.ConvertFromString(ÄCCIONACOLORTHEME);
                    Resources[Fluent.MetroColors.ThemeColorKey] = color;
                }
                QuickAccessMenuItemNextToSaveButton.Visibility = VisibilityClass.QuickAccessNextToSaveButtonIsVisible;
            }
            // Repeats the constructor rule that the inverse indexer tab is shown only for
            // Program.R_Plus.
            if (!Program.R_Plus)
            {
                InverseIndexerRTI.Visibility = System.Windows.Visibility.Collapsed;
            }
            serviceConfigurator = Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration.ImolaServiceConfigurator.Load();
            // The CollectionChanged handler is already attached at this point, so any change this
            // update makes to OtherLanguages is also copied into the engine's LoadedLanguages.
            dataStore.UpdateOtherLanguagesCollection(MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine));
            result= true;
            return result;
        }

        #endregion Public Methods

        /// <summary>
        /// Empties the caches of created content controls and the per-tab record of last selected
        /// buttons, and resets firstClick. The controls themselves are not disposed here.
        /// </summary>
        public void Clear()
        {
            if (stackUserControl != null)
            {
                stackUserControl.Clear();
            }
            if (stackWpfUserControl != null)
            {
                stackWpfUserControl.Clear();
            }
            if (stackUserControlInSplitButton != null)
            {
                stackUserControlInSplitButton.Clear();
            }
            if (stackWpfUserControlInSplitButton != null)
            {
                stackWpfUserControlInSplitButton.Clear();
            }
            if (stackUserControlInMenuItemButton != null)
            {
                stackUserControlInMenuItemButton.Clear();
            }
            if (stackWpfUserControlInMenuItemButton != null)
            {
                stackWpfUserControlInMenuItemButton.Clear();
            }
            if (lastSelectedToggleButtonsInTheTab != null)
            {
                lastSelectedToggleButtonsInTheTab.Clear();
            }
            if (lastSelectedSplitButtonsInTheTab != null)
            {
                lastSelectedSplitButtonsInTheTab.Clear();
            }
            if (lastSelectedMenuItemInTheTab != null)
            {
                lastSelectedMenuItemInTheTab.Clear();
            }
            firstClick = false;
        }

        /// <summary>
        /// Disposes only the ThesaurusUC instances in the WPF control cache and leaves them in the
        /// dictionary.
        /// </summary>
        internal void DisposeSCMControls()
        {
            if (stackWpfUserControl != null && stackWpfUserControl.Count > 0)
            {
                foreach (var usercontrol in stackWpfUserControl.Values)
                {
                    if (usercontrol is ThesaurusUC)
                    {
                        ThesaurusUC thesaurusUC = (ThesaurusUC)usercontrol;
                        if (thesaurusUC != null)
                        {
                            thesaurusUC.Dispose();
                        }
                    }
                }
            }
        }

        internal void DisposeMultiLanguage()
        {
            // The same cache key, TerminologyViewZALDATIX, is queried for two control types; only
            // the datagrid lookup also removes that key from the cache.
            var uc = GetWpfUserControlFromStack<TermsByLanguagesUserControlDevexpress>(TerminologyViewZALDATIX);
            if (uc != null)
            {
                uc.Dispose();
            }
            var ucTermsDatagrid = GetWpfUserControlFromStack<TermsDatagridDevexpress>(TerminologyViewZALDATIX);
            if (ucTermsDatagrid != null)
            {
                ucTermsDatagrid.Dispose();
                if (stackWpfUserControl!=null)
                {
                    stackWpfUserControl.Remove(TerminologyViewZALDATIX);
                }
            }
            // Clear raises CollectionChanged while the handler is still attached, so the engine's
            // LoadedLanguages becomes an empty list before the collection is set to null. Init
            // creates a new collection later.
            if (dataStore.OtherLanguages != null)
            {
                dataStore.OtherLanguages.Clear();
                dataStore.OtherLanguages = null;
            }
        }

        /// <summary>
        /// These overloads fill the unused button slots with null and forward to the five-argument
        /// ChangeOption.
        /// </summary>
        private void ChangeOption(object userControl, SplitButton ribbonButton, RibbonTabItem tabItem)
        {
            ChangeOption(userControl, null, ribbonButton, null, tabItem);
        }
        private void ChangeOption(object userControl, ToggleButton ribbonButton, RibbonTabItem tabItem)
        {
            ChangeOption(userControl, ribbonButton, null, null, tabItem);
        }

        /// <summary>
        /// Changes the option.
        /// </summary>
        /// <param name="userControl">The user control.</param>
        /// <param name="ribbonSplitButton">The ribbon split button.</param>
        /// <param name="ribbonMenuItemButton">The ribbon menu item.</param>
        /// <param name="tabItem">The tab item.</param>
        private void ChangeOption(object userControl, SplitButton ribbonSplitButton,Fluent.MenuItem ribbonMenuItemButton, RibbonTabItem tabItem)
        {
            ChangeOption(userControl,null, ribbonSplitButton, ribbonMenuItemButton, tabItem);
        }

        /// <summary>
        /// Runs in order: whitelist/blacklist guard, tab license check, check-state bookkeeping for
        /// the tab, button license check, detaching the old content, then attaching userControl or
        /// the not-available placeholder.
        /// </summary>
        private void ChangeOption(object userControl,ToggleButton ribbonButton, SplitButton ribbonSplitButton, Fluent.MenuItem ribbonMenuItemButton, RibbonTabItem tabItem)
        {
            ToggleButton oldRibbonButton = null;
            // If the user stays in a whitelist or blacklist manager with unsaved changes, the
            // method ends here and the content is not replaced.
            bool change = ControlChangeForWhiteAndBlacklist(ribbonButton);
            if (change)
            {
                bool changeOp = CanDisplayTabItemDueToLicense(tabItem);
                if (changeOp)
                {
                    if (tabItem != null)
                    {
                        if (ribbonSplitButton != null)
                        {
                            ribbonSplitButton.IsChecked = true;
                        }
                        if (ribbonMenuItemButton != null)
                        {
                            ribbonMenuItemButton.IsChecked = true;
                        }
                        // The lookup tries the tab's last toggle first, then its last split
                        // button, then its last menu item, and only the first kind found is
                        // reconciled with the new selection.
                        if (lastSelectedToggleButtonsInTheTab.TryGetValue(tabItem, out oldRibbonButton) && oldRibbonButton != null)
                        {
                            if (ribbonButton == null)
                            {
                                // When a split button or menu item is chosen instead of a toggle,
                                // the tab's previous toggle is unchecked.
                                oldRibbonButton.IsChecked = false;
                            }
                            else
                            {
                                if (oldRibbonButton != ribbonButton)
                                {
                                    if (oldRibbonButton.IsChecked == true)
                                    {
                                        oldRibbonButton.IsChecked = false;
                                    }
                                }
                                else
                                {
                                    // Clicking a ToggleButton flips its IsChecked, so clicking the
                                    // already selected toggle would uncheck it; setting it back
                                    // keeps the active option marked.
                                    ribbonButton.IsChecked = true;
                                }
                            }
                        }
                        else
                        {
                            SplitButton oldSplitButton = null;
                            if (lastSelectedSplitButtonsInTheTab.TryGetValue(tabItem, out oldSplitButton) && oldSplitButton != null)
                            {
                                if (oldSplitButton != ribbonSplitButton)
                                {
                                    if (oldSplitButton.IsChecked == true)
                                    {
                                        oldSplitButton.IsChecked = false;
                                    }
                                }
                                else
                                {
                                    ribbonSplitButton.IsChecked = true;
                                }
                            }
                            else
                            {
                                Fluent.MenuItem oldMenuItemButton = null;
                                if (lastSelectedMenuItemInTheTab.TryGetValue(tabItem, out oldMenuItemButton) && oldMenuItemButton != null)
                                {
                                    if (oldMenuItemButton != ribbonMenuItemButton)
                                    {
                                        if (oldMenuItemButton.IsChecked == true)
                                        {
                                            oldMenuItemButton.IsChecked = false;
                                        }
                                    }
                                    else
                                    {
                                        ribbonMenuItemButton.IsChecked = true;
                                    }
                                }
                            }
                        }
                        // Records the new selection as the tab's last selected button for the next
                        // call.
                        AddLastSelectedButtonToStack(tabItem, ribbonButton, ribbonSplitButton, ribbonMenuItemButton);
                    }
                }
                if (changeOp)
                {
                    // Checked only when the tab itself passed, so a refused tab already shows the
                    // placeholder.
                    changeOp = CanDisplayButtonDueToLicense(ribbonButton, ribbonSplitButton);
                }
                // Handlers are removed from the outgoing control so that, while it sits in the
                // cache, it no longer drives this window's status and progress bar, and so that
                // showing it again does not subscribe twice.
                if (WindowsFormsUserControl.Child != null)
                {
                    if (WindowsFormsUserControl.Child.GetType().IsSubclassOf(typeof(KnowledgeManagerBaseUserControl)))
                    {
                        KnowledgeManagerBaseUserControl kbuc = (KnowledgeManagerBaseUserControl)WindowsFormsUserControl.Child;
                        kbuc.SetStatusNeeded -= SetStatus;
                        kbuc.InitProgressNeeded -= InitializeProgressBar;
                        kbuc.NextProgressBarValueNeeded -= NextProgressBarValue;
                        kbuc.FinalizeProgressBarValueNeeded -= FinalizeProgressBar;
                    }
                    WindowsFormsUserControl.Child = null;
                }
                if (WpfUserControl.Children.Count > 0)
                {
                    // Only the first child of the WPF host is inspected, since this method only
                    // ever adds one child.
                    if (WpfUserControl.Children[0].CanCastObjectToType(typeof(KnowledgeManagerBaseUserControlWPF), true))
                    {
                        KnowledgeManagerBaseUserControlWPF kbuc = (KnowledgeManagerBaseUserControlWPF)WpfUserControl.Children[0];
                        kbuc.SetStatusNeeded -= SetStatus;
                        kbuc.InitProgressNeeded -= InitializeProgressBar;
                        kbuc.NextProgressBarValueNeeded -= NextProgressBarValue;
                        kbuc.FinalizeProgressBarValueNeeded -= FinalizeProgressBar;
                        kbuc.SplashNeeded -= SplashNeeded;
                    }
                    WpfUserControl.Children.Clear();
                }
                if (changeOp)
                {
                    if (userControl != null)
                    {
                        // IsSubclassOf is false for the base UserControl type itself, so only
                        // derived controls are shown; anything else leaves both hosts empty.
                        if (userControl.GetType().IsSubclassOf(typeof(System.Windows.Forms.UserControl)))
                        {
                            System.Windows.Forms.UserControl winForm = userControl as System.Windows.Forms.UserControl;
                            if (winForm != null)
                            {
                                // Only one host is visible at a time: the WPF panel is hidden
                                // while a Windows Forms control is shown.
                                WpfUserControl.Visibility = System.Windows.Visibility.Hidden;
                                WindowsFormsUserControl.Visibility = System.Windows.Visibility.Visible;
                                WindowsFormsUserControl.Child = winForm;

                                KnowledgeManagerBaseUserControl ucKm = null;


                                if (userControl.GetType().IsSubclassOf(typeof(KnowledgeManagerBaseUserControl)))
                                {
                                    ucKm = (KnowledgeManagerBaseUserControl)userControl;
                                    // The progress and status events of the new control are routed
                                    // to this window's status bar until it is replaced.
                                    ucKm.SetStatusNeeded += SetStatus;
                                    ucKm.InitProgressNeeded += InitializeProgressBar;
                                    ucKm.NextProgressBarValueNeeded += NextProgressBarValue;
                                    ucKm.FinalizeProgressBarValueNeeded += FinalizeProgressBar;
                                    return;
                                }
                            }
                        }
                        else if (userControl.GetType().IsSubclassOf(typeof(System.Windows.Controls.UserControl)))
                        {
                            System.Windows.Controls.UserControl wpfUserControl = userControl as System.Windows.Controls.UserControl;
                            if (wpfUserControl != null)
                            {
                                WindowsFormsUserControl.Visibility = System.Windows.Visibility.Hidden;
                                WpfUserControl.Visibility = System.Windows.Visibility.Visible;
                                WpfUserControl.Children.Add(wpfUserControl);


                                KnowledgeManagerBaseUserControlWPF ucKm = null;

                                if (userControl.CanCastObjectToType(typeof(KnowledgeManagerBaseUserControlWPF), true))
                                {
                                    ucKm = (KnowledgeManagerBaseUserControlWPF)userControl;
                                    ucKm.SetStatusNeeded += SetStatus;
                                    ucKm.InitProgressNeeded += InitializeProgressBar;
                                    ucKm.NextProgressBarValueNeeded += NextProgressBarValue;
                                    ucKm.FinalizeProgressBarValueNeeded += FinalizeProgressBar;
                                    ucKm.SplashNeeded += SplashNeeded;
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // On a license refusal, the placeholder control is shown in the WPF host; the
                    // Windows Forms host already has no child at this point.
                    WpfUserControl.Visibility = System.Windows.Visibility.Visible;
                    WpfUserControl.Children.Add(new NotAvailableFunctionalityOnKmLiteUserControl());
                }
            }
        }

        /// <summary>
        /// Looks for an open whitelist or blacklist manager in the WPF host. It asks that manager
        /// whether it may close only when the user is leaving it, meaning a different tab or a
        /// different button. Reselecting the manager's own button on RepositoryRTI skips the
        /// question. For example, with the whitelist open, clicking a button on another tab calls
        /// CanLeaveDependingOnChanges; if that returns false, the clicked button is unchecked and
        /// the ribbon returns to RepositoryRTI.
        /// </summary>
        private bool ControlChangeForWhiteAndBlacklist(ToggleButton toggleButton)
        {
            bool result = true;
            bool isWhiteList = false;
            if (WpfUserControl.Children != null)
            {
                foreach (var child in WpfUserControl.Children)
                {
                    if (child is WhitelistManagerUserControl && RibbonMenu.SelectedTabItem != null)
                    {
                        if (RibbonMenu.SelectedTabItem != RepositoryRTI || toggleButton != WhitelistDictionaryManager)
                        {
                            result = ((WhitelistManagerUserControl)child).CanLeaveDependingOnChanges();
                            isWhiteList = true;
                            // Only the first manager found is asked; isWhiteList records which
                            // kind refused.
                            break;
                        }
                    }
                    if (child is BlacklistManagerUserControl && RibbonMenu.SelectedTabItem != null)
                    {
                        if (RibbonMenu.SelectedTabItem != RepositoryRTI || toggleButton != BlacklistDictionaryManager)
                        {
                            result = ((BlacklistManagerUserControl)child).CanLeaveDependingOnChanges();
                            isWhiteList = false;
                            break;
                        }
                    }
                }
            }
            if (!result)
            {
                    // The clicked toggle is unchecked unless it is the refusing manager's own
                    // button, which must stay checked because that manager remains on screen.
                    if (toggleButton != null && isWhiteList && toggleButton != WhitelistDictionaryManager)
                    {
                        if (toggleButton.IsChecked == true)
                        {
                            toggleButton.IsChecked = false;
                        }
                    }
                    if (toggleButton != null && !isWhiteList && toggleButton != BlacklistDictionaryManager)
                    {
                        if (toggleButton.IsChecked == true)
                        {
                            toggleButton.IsChecked = false;
                        }
                    }
                // Selecting RepositoryRTI again keeps the tab that holds the open manager in
                // front.
                if (RibbonMenu.SelectedTabItem != null && RibbonMenu.SelectedTabItem != RepositoryRTI)
                {
                    RibbonMenu.SelectedTabItem = RepositoryRTI;

                }
            }
            canLoadWhiteAndBlacklist = result;
            return result;
        }

        #region Other Methods

        /// <summary>
        /// Shows the "loading new option" text in the status bar through SetStatus.
        /// </summary>
        private void SetBusy()
        {
            SetStatus(Cake.DomainReuser.Properties.Resources.Loading_New_Option);
        }
        #endregion
    }
}
