using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Utilities;
using Quarinor.Face;
using Quarinor.Bll;

namespace Garravik.RmsConnectionManager
{
    public partial class GarravikConnectionWindow : Window
    {
        #region "Constants"
        /// <summary>
        /// Relative resource paths looked up through ImageCache. All three are used for the RAT
        /// branding in Init, and the green background is also used for RQS when V&amp;V viewers are
        /// supplied.
        /// </summary>
        private const string RatIconUri = "Resources/rat.ico";
        private const string RatLogoUri = "Resources/rat_logo.png";
        private const string RatGreenBackgroudUri = "Resources/background_green.png";

        /// <summary>
        /// Owner key passed with each ImageCache.GetImage call in Init.
        /// </summary>
        private const string GarravikConnManager = "Garravik.RmsConnectionManager";

        /// <summary>
        /// Window height in pixels with the connection grid shown (600) and hidden (405). Loaded
        /// and ChangeShowHideConnectionsInWindow switch between the two, and Loaded also uses 405
        /// as the minimum height in both states.
        /// </summary>
        private const int DefautlHeightWindow = 600;
        private const int DefautlHeightWindowWithoutGrid = 405;

        /// <summary>
        /// Assigned to MaxHeight when the grid is shown again, which lifts the 405 cap set while
        /// the grid was hidden.
        /// </summary>
        private const int DefautlInfinityHeight = 9999999;
        #endregion

        #region "Atributtes"
        private Cake.RepositoryConnectionManager.OslcKmConnectionWindow dummyCakeConnectionRepositoryOslcKmConnectionWindow;
        private Core.Enums.RQSApp rqsApp;
        /// <summary>
        /// Copied from the updateLastusage argument of the public Init. When true, a successful
        /// Accept also records the last-usage date of the selected connection.
        /// </summary>
        private bool _UpdateLastusage;
        private bool UpdateLastusage
        {
            get
            {
                return this._UpdateLastusage;
            }
            set
            {
                this._UpdateLastusage = value;
            }
        }
        /// <summary>
        /// Points at the banner control from the XAML once the constructor has run. BannerImage,
        /// BannerBackgroundImage and BannerTitle all go through it, so none of them can be used
        /// before construction finishes.
        /// </summary>
        private QuarinorCorporativeBannerUserControlWPF _quarinorCorporativeBanner;
        private QuarinorCorporativeBannerUserControlWPF quarinorCorporativeBanner
        {
            get
            {
                return this._quarinorCorporativeBanner;
            }
            set
            {
                this._quarinorCorporativeBanner = value;
            }
        }

        private bool optionsContextMenuOpened;

        /// <summary>
        /// Cached NativeWindow wrapper around this window's handle, created on first use by
        /// IWin32WindowElement.
        /// </summary>
        private System.Windows.Forms.IWin32Window _IWin32WindowElement;

        private System.Drawing.Image _bannerImage;
        private System.Drawing.Image _backgroundImage;
        /// <summary>
        /// AboutUs shows this type only when it derives from a WinForms Form; any other type is
        /// ignored.
        /// </summary>
        protected Type aboutUsFormType;
        /// <summary>
        /// Set to true in the constructor and overwritten by Init. RefreshWindow turns it into the
        /// visibility of the notification group box.
        /// </summary>
        protected bool lookForOrphanedDocuments;
        /// <summary>
        /// Passed to the documentation window by ShowHelpInUri.
        /// </summary>
        protected string helpFileName;
        protected string helpFirstPage;
        protected Dictionary<string, string> commandParameters;
        /// <summary>
        /// When true, ConnectQualityProject starts each connection with its stored credentials
        /// marked to be kept. The credentials dialog can still change that choice for the
        /// connection it is shown for.
        /// </summary>
        protected bool canUserRememberCredentials;
        private Cake.Engine.RMSConnectionParameters myOpenedRMSConnection;
        /// <summary>
        /// Project resolved by Accept and exposed through Project.
        /// </summary>
        private Quarinor.Face.IProject selectedProject;
        private string myNewLanguage;
        /// <summary>
        /// Set when opening a project fails in Accept, or when a language change closes the window.
        /// NeedRetry returns the flag and clears it.
        /// </summary>
        private bool retry;

        /// <summary>
        /// License levels and default key supplied through Init. DoChangeLicense does nothing when
        /// the list is null or empty, and uses the default key when the stored license info has no
        /// level.
        /// </summary>
        private IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLevels;
        private string defaultLicenseLevelKey;

        /// <summary>
        /// Actual width captured in the Loaded handler, before any height change.
        /// </summary>
        private double _collapsedWidth;

        /// <summary>
        /// Caller-supplied callbacks stored by the public Init; each may be null. The menu commands
        /// pass them on to EvolutionAndSnapshotsViewRepository together with CheckLicense.
        /// </summary>
        private Action licenseTestProc;
        private CheckLicenseDelegate checkLicenseFunc;
        private createNewEmptyViewDelegate createNewEmptyViewFunc;
        private Action<Quarinor.Bll.QualityEvolutionSnapshot, string> qualitySnapshotViewerFunc;
        private Action<Quarinor.Bll.QualityEvolutionView, string> qualityViewViewerFunc;
        private Action<Quarinor.Bll.VandVEvolutionView, string> vandVViewFunction;
        private Action<Quarinor.Bll.VandVEvolutionSnapshot, string> vandvSnapshotViewerFunc;

        private Core.Enums.RQSApp _rqsApp;
        /// <summary>
        /// Filled by Accept for a quality-project connection. The row is copied into a standalone
        /// dataset that also holds that project's connection rows, and it is exposed through
        /// QualityProject.
        /// </summary>
        private Quarinor.Dal.QualityProjectDataSet.QualityProjectRow _QualityProject;
        #endregion

        #region "Properties"
        /// <summary>
        /// Wraps the WPF window's handle in a NativeWindow on first use, so WinForms dialogs such
        /// as the license configurator and the about box can be owned by this window.
        /// WindowInteropHelper.Handle is zero until the window has a native handle, and the wrapper
        /// is cached. The first access therefore has to happen after the window is shown, or the
        /// cached owner keeps a zero handle.
        /// </summary>
        public System.Windows.Forms.IWin32Window IWin32WindowElement
        {
            get
            {
                if (_IWin32WindowElement == null)
                {
                    System.Windows.Forms.NativeWindow myWindowNativeObject = new System.Windows.Forms.NativeWindow();
                    myWindowNativeObject.AssignHandle(
                                new System.Windows.Interop.WindowInteropHelper(thisWindow).Handle);
                    _IWin32WindowElement = myWindowNativeObject;
                }

                return _IWin32WindowElement;
            }
        }

        /// <summary>
        /// Pass-throughs to the corporate banner. The private Init reads both back and casts them
        /// to BitmapImage for the repository control, so any non-null value must be a BitmapImage;
        /// otherwise the cast throws and Init returns false.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            get
            {
                return quarinorCorporativeBanner.corporativeBanner.BannerImage;
            }
            set
            {
                quarinorCorporativeBanner.corporativeBanner.BannerImage = value;
            }
        }
        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get
            {
                return quarinorCorporativeBanner.corporativeBanner.BannerBackGroundImage;
            }
            set
            {
                quarinorCorporativeBanner.corporativeBanner.BannerBackGroundImage = value;
            }
        }

        /// <summary>
        /// Refreshes the repository control first so that ShowingRMSConnections reflects its
        /// current state, then sizes the window. With the grid visible the window is 600 tall with
        /// a 405 floor; otherwise it is pinned at 405 by setting Height, MaxHeight and MinHeight to
        /// the same value. The width stored in _collapsedWidth is measured before that resize.
        /// </summary>
        private void thisWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.Activate();
            _collapsedWidth = this.thisWindow.ActualWidth;
            this.RmsRepositoryWithCredentialsUserControl.Refresh();
            if (this.RmsRepositoryWithCredentialsUserControl.ViewModel.ShowingRMSConnections)
            {
                this.Height = DefautlHeightWindow;
                this.MinHeight = DefautlHeightWindowWithoutGrid;
            }
            else
            {
                this.Height = DefautlHeightWindowWithoutGrid;
                this.MaxHeight = DefautlHeightWindowWithoutGrid;
                this.MinHeight = DefautlHeightWindowWithoutGrid;
            }
            this.thisWindow.UpdateLayout();
        }

        /// <summary>
        /// Write-only; forwards the title text to the banner control.
        /// </summary>
        public string BannerTitle
        {
            set
            {
                this.quarinorCorporativeBanner.corporativeBanner.SetAppTitle(value);
            }
        }

        /// <summary>
        /// Read-once: returns the current retry flag and clears it. Example: after a failed open in
        /// Accept the first read gives true, and the next read gives false unless another failure
        /// or language change happened in between.
        /// </summary>
        public bool NeedRetry
        {
            get
            {
                bool value = this.retry;
                this.retry = false;
                return value;
            }
        }

        /// <summary>
        /// Returns the user held by the repository control's view model at the moment of reading.
        /// </summary>
        public string ProductUser
        {
            get
            {
                return this.RmsRepositoryWithCredentialsUserControl.ViewModel.User;
            }
        }

        /// <summary>
        /// Returns the password from the repository control's view model unchanged; Accept uses
        /// this same value when the password box holds exactly ten underscores.
        /// </summary>
        public string ProductPlainPassword
        {
            get
            {
                return this.RmsRepositoryWithCredentialsUserControl.ViewModel.Password;
            }
        }

        public Cake.Engine.RMSConnectionParameters OpenedConnection
        {
            get
            {
                return myOpenedRMSConnection;
            }
            private set
            {
                myOpenedRMSConnection = value;
            }
        }

        /// <summary>
        /// Accept sets this before it tries to open the project. After a failed open it therefore
        /// still holds the project that could not be opened.
        /// </summary>
        public Quarinor.Face.IProject Project
        {
            get
            {
                return this.selectedProject;
            }
        }

        public Quarinor.Dal.QualityProjectDataSet.QualityProjectRow QualityProject
        {
            get
            {
                return _QualityProject;
            }
        }

        /// <summary>
        /// Language code chosen through ChangeLanguage. It stays null unless a language change
        /// closed the window.
        /// </summary>
        public string NewLanguage
        {
            get
            {
                return this.myNewLanguage;
            }
        }

        /// <summary>
        /// Static accessors for resource strings. Accept formats CANNOT_FIND_YOUR_RMS_REPOSITORY
        /// with the RMS title, and formats AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT with
        /// Opened.
        /// </summary>
        public static string CANNOT_OPEN_PROJECT_CHECK_IT_EXISTS_AND_OR_YOU_HAVE_ACCESS
        {
            get
            {
                return My.Resources.Resources.CANNOT_OPEN_PROJECT_CHECK_IT_EXISTS_AND_OR_YOU_HAVE_ACCESS;
            }
        }

        public static string CANNOT_FIND_YOUR_RMS_REPOSITORY
        {
            get
            {
                return My.Resources.Resources.CANNOT_FIND_YOUR_RMS_REPOSITORY;
            }
        }

        public static string CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT
        {
            get
            {
                return My.Resources.Resources.CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT;
            }
        }

        public static string AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT
        {
            get
            {
                return My.Resources.Resources.AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT;
            }
        }


        public static string Opened
        {
            get
            {
                return My.Resources.Resources.Opened;
            }
        }
        #endregion

        #region "Contructors"
        /// <summary>
        /// Hooks Closing before InitializeComponent, so the connection-grid state is stored
        /// whenever the window closes. The default Quarinor images are loaded here, and Init may
        /// replace them. The view model is created without commands; they are attached in the
        /// private Init, so Init has to run before the window's buttons do anything.
        /// </summary>
        public GarravikConnectionWindow()
        {
            this.Closing += this.GarravikConnectionForm_FormClosing;
            this.dummyCakeConnectionRepositoryOslcKmConnectionWindow = new Cake.RepositoryConnectionManager.OslcKmConnectionWindow();
            this.optionsContextMenuOpened = false;
            this._backgroundImage = My.Resources.Resources.quarinor_background;
            this._bannerImage = My.Resources.Resources.iconQUARINOR;
            // This call is required by the designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.

            this.lookForOrphanedDocuments = true;

            // Stays null until Init runs; DoChangeLicense treats null as having no levels.
            availableLevels = null;

            quarinorCorporativeBanner = quarinorBanner;

            ViewModel = new GarravikConnectionWindowViewModel();
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Overload without a new-empty-view callback and without V&amp;V viewers. It passes nulls,
        /// so the V&amp;V menu items stay hidden.
        /// </summary>
        public bool Init(System.Drawing.Color readOnlyColor, Type aboutUsFormType, bool useLocalUserFile, bool lookForOrphanedDocuments, string helpFileName, string helpFirstPage, Dictionary<string, string> commandParameters, bool canUserRememberCredentials, string languageSelected, IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLicenseLevels, Privara.Licensing.UI.LicenseLevel defaultLicenseLevel, Action licenseTestFunction, CheckLicenseDelegate licenseCheckFunction, Action<Quarinor.Bll.QualityEvolutionSnapshot, string> showQualitySnapshotFunction, Action<Quarinor.Bll.QualityEvolutionView, string> showQualityViewFunction, Core.Enums.RQSApp rqsApp, bool includeQualityProjects, bool updateLastusage)
        {
            return Init(readOnlyColor, aboutUsFormType, useLocalUserFile, lookForOrphanedDocuments, helpFileName, helpFirstPage, commandParameters, canUserRememberCredentials, languageSelected, availableLicenseLevels, defaultLicenseLevel, licenseTestFunction, licenseCheckFunction, null, showQualitySnapshotFunction, showQualityViewFunction, null, null, rqsApp, includeQualityProjects, updateLastusage);
        }

        /// <summary>
        /// Overload without a new-empty-view callback. The V&amp;V menus show only when
        /// showVandVSnapshotFunction is non-null.
        /// </summary>
        public bool Init(System.Drawing.Color readOnlyColor, Type aboutUsFormType, bool useLocalUserFile, bool lookForOrphanedDocuments, string helpFileName, string helpFirstPage, Dictionary<string, string> commandParameters, bool canUserRememberCredentials, string languageSelected, IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLicenseLevels, Privara.Licensing.UI.LicenseLevel defaultLicenseLevel, Action licenseTestFunction, CheckLicenseDelegate licenseCheckFunction, Action<Quarinor.Bll.QualityEvolutionSnapshot, string> showQualitySnapshotFunction, Action<Quarinor.Bll.QualityEvolutionView, string> showQualityViewFunction, Action<Quarinor.Bll.VandVEvolutionSnapshot, string> showVandVSnapshotFunction, Action<Quarinor.Bll.VandVEvolutionView, string> showVandVViewFunction, Core.Enums.RQSApp rqsApp, bool includeQualityProjects, bool updateLastusage)
        {
            return Init(readOnlyColor, aboutUsFormType, useLocalUserFile, lookForOrphanedDocuments, helpFileName, helpFirstPage, commandParameters, canUserRememberCredentials, languageSelected, availableLicenseLevels, defaultLicenseLevel, licenseTestFunction, licenseCheckFunction, null, showQualitySnapshotFunction, showQualityViewFunction, showVandVSnapshotFunction, showVandVViewFunction, rqsApp, includeQualityProjects, updateLastusage);

        }

        /// <summary>
        /// Overload with a new-empty-view callback but no V&amp;V viewers, so the V&amp;V menu
        /// items stay hidden.
        /// </summary>
        public bool Init(System.Drawing.Color readOnlyColor, Type aboutUsFormType, bool useLocalUserFile, bool lookForOrphanedDocuments, string helpFileName, string helpFirstPage, Dictionary<string, string> commandParameters, bool canUserRememberCredentials, string languageSelected, IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLicenseLevels, Privara.Licensing.UI.LicenseLevel defaultLicenseLevel, Action licenseTestFunction, CheckLicenseDelegate licenseCheckFunction, createNewEmptyViewDelegate createNewEmptyViewFunction, Action<Quarinor.Bll.QualityEvolutionSnapshot, string> showQualitySnapshotFunction, Action<Quarinor.Bll.QualityEvolutionView, string> showQualityViewFunction, Core.Enums.RQSApp rqsApp, bool includeQualityProjects, bool updateLastusage)
        {
            return Init(readOnlyColor, aboutUsFormType, useLocalUserFile, lookForOrphanedDocuments, helpFileName, helpFirstPage, commandParameters, canUserRememberCredentials, languageSelected, availableLicenseLevels, defaultLicenseLevel, licenseTestFunction, licenseCheckFunction, createNewEmptyViewFunction, showQualitySnapshotFunction, showQualityViewFunction, null, null, rqsApp, includeQualityProjects, updateLastusage);

        }

        /// <summary>
        /// Stores the callbacks and branding, then hands the common setup to the private Init and
        /// returns its result. V&amp;V support depends on the snapshot callback alone. A V&amp;V
        /// view callback passed with a null snapshot callback still leaves every verification and
        /// validation menu item hidden.
        /// </summary>
        public bool Init(System.Drawing.Color readOnlyColor, Type aboutUsFormType, bool useLocalUserFile, bool lookForOrphanedDocuments, string helpFileName, string helpFirstPage, Dictionary<string, string> commandParameters, bool canUserRememberCredentials, string languageSelected, IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLicenseLevels, Privara.Licensing.UI.LicenseLevel defaultLicenseLevel, Action licenseTestFunction, CheckLicenseDelegate licenseCheckFunction, createNewEmptyViewDelegate createNewEmptyViewFunction, Action<Quarinor.Bll.QualityEvolutionSnapshot, string> showQualitySnapshotFunction, Action<Quarinor.Bll.QualityEvolutionView, string> showQualityViewFunction, Action<Quarinor.Bll.VandVEvolutionSnapshot, string> showVandVSnapshotFunction, Action<Quarinor.Bll.VandVEvolutionView, string> showVandVViewFunction, Core.Enums.RQSApp rqsApp, bool includeQualityProjects, bool updateLastusage)
        {

            bool initOk = false;
            UpdateLastusage = updateLastusage;

            bool vAndV = false;
            if (showVandVSnapshotFunction != null)
            {
                vAndV = true;
            }

            // The banner is initialised before any image is assigned to it below.
            quarinorBanner.Init();

            this.rqsApp = rqsApp;
            // RAT gets its own icon, logo and green background from the image cache. Each later
            // lookup variable starts out holding the image loaded just before it.
            if (rqsApp == Core.Enums.RQSApp.RAT)
            {

                // These System.Drawing images replace only the constructor defaults; the banner
                // itself is set through BannerImage further down.
                _bannerImage = My.Resources.Resources.rat_logo;
                _backgroundImage = My.Resources.Resources.rat_background;
                System.Windows.Media.Imaging.BitmapImage iconImage = null;
                Cake.Utilities.ImageCache.GetInstance().GetImage(GarravikConnManager, RatIconUri, ref iconImage);
                this.AboutUsToolStripMenuItem.Glyph = iconImage;

                this.Icon = iconImage;

                System.Windows.Media.Imaging.BitmapImage myCompany = iconImage;
                Cake.Utilities.ImageCache.GetInstance().GetImage(GarravikConnManager, RatLogoUri, ref myCompany);

                this.BannerImage = myCompany;

                System.Windows.Media.Imaging.BitmapImage myBackroung = myCompany;
                Cake.Utilities.ImageCache.GetInstance().GetImage(GarravikConnManager, RatGreenBackgroudUri, ref myBackroung);

                this.BannerBackgroundImage = myBackroung;
            }
            else
            {
                // RQS changes its branding only when V&V viewers were supplied. Without them, and
                // for any other application value, the constructor images and the XAML banner stay
                // as they are.
                if (rqsApp == Core.Enums.RQSApp.RQS)
                {
                    if (vAndV)
                    {
                        System.Windows.Media.Imaging.BitmapImage icon = null;

                        // Converts the icon returned for rqsApp to a bitmap and then to a WPF
                        // image source. That one image is used as the banner, the menu glyph and
                        // the window icon.
                        icon = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Cake.Utilities.TermExtensions.GetIconFromApp(rqsApp).ToBitmap());
                        this.BannerImage = icon;
                        this.AboutUsToolStripMenuItem.Glyph = icon;

                        this.Icon = icon;

                        System.Windows.Media.Imaging.BitmapImage myBackroung = icon;
                        Cake.Utilities.ImageCache.GetInstance().GetImage(GarravikConnManager, RatGreenBackgroudUri, ref myBackroung);

                        this.BannerBackgroundImage = myBackroung;
                    }
                }
            }

            licenseTestProc = licenseTestFunction;

            this.checkLicenseFunc = licenseCheckFunction;

            // A null argument keeps the callback already stored rather than clearing it.
            if (createNewEmptyViewFunction != null)
            {
                this.createNewEmptyViewFunc = createNewEmptyViewFunction;
            }

            this.qualitySnapshotViewerFunc = showQualitySnapshotFunction;

            // The verification and validation groups follow the same flag, so they are always
            // shown or hidden together.
            VerificationSeparatorItem.IsVisible = vAndV;
            CreateNewVerificationViewToolStripMenuItem.IsVisible = vAndV;
            ShowVerificationEvolutionToolStripMenuItem.IsVisible = vAndV;
            ShowVerificationSnapshotToolStripMenuItem.IsVisible = vAndV;

            ValidationSeparatorItem.IsVisible = vAndV;
            CreateNewValidationViewToolStripMenuItem.IsVisible = vAndV;
            ShowValidationEvolutionToolStripMenuItem.IsVisible = vAndV;
            ShowValidationSnapshotToolStripMenuItem.IsVisible = vAndV;


            this.vandvSnapshotViewerFunc = showVandVSnapshotFunction;

            this.qualityViewViewerFunc = showQualityViewFunction;

            this.vandVViewFunction = showVandVViewFunction;

            // The private Init's result is returned as is. False means either the repository
            // control reported failure or an exception was logged during setup.
            initOk = Init(readOnlyColor, aboutUsFormType, useLocalUserFile, lookForOrphanedDocuments, helpFileName, helpFirstPage, commandParameters, canUserRememberCredentials, languageSelected, availableLicenseLevels, defaultLicenseLevel, rqsApp, includeQualityProjects);

            return initOk;

        }

        /// <summary>
        /// Copies settings into fields, initialises the repository control with the banner images
        /// and the license check, preselects a language item and records the license levels, then
        /// binds the commands. Exceptions in the first part are logged and make the result false.
        /// The command binding and DataContext assignment after the catch still run, so the window
        /// stays usable even when false is returned.
        /// </summary>
        private bool Init(System.Drawing.Color readOnlyColor, Type aboutUsFormType, bool useLocalUserFile, bool lookForOrphanedDocuments, string helpFileName, string helpFirstPage, Dictionary<string, string> commandParameters, bool canUserRememberCredentials, string languageSelected, IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLicenseLevels, Privara.Licensing.UI.LicenseLevel defaultLicenseLevel, Core.Enums.RQSApp rqsApp, bool includeQualityProjects)
        {
            bool initOk = false;
            try
            {
                _rqsApp = rqsApp;
                this.aboutUsFormType = aboutUsFormType;
                this.lookForOrphanedDocuments = lookForOrphanedDocuments;
                this.helpFileName = helpFileName;
                this.helpFirstPage = helpFirstPage;
                this.commandParameters = commandParameters;
                this.RmsRepositoryWithCredentialsUserControl.myRmsRepositories.InitializeComponent();
                this.canUserRememberCredentials = canUserRememberCredentials;
                // checkLicenseFunc was already stored by the public Init, so the control receives
                // the caller's delegate. Both banner images are cast to BitmapImage; any other
                // ImageSource type throws here and lands in the catch.
                initOk = this.RmsRepositoryWithCredentialsUserControl.Init(useLocalUserFile, canUserRememberCredentials, rqsApp, includeQualityProjects, checkLicenseFunc, (System.Windows.Media.Imaging.BitmapImage)BannerBackgroundImage, (System.Windows.Media.Imaging.BitmapImage)BannerImage, this);
                // The comparison ignores case, so "EN" or "en" checks English and "es" checks
                // Spanish. Any other value, including null, leaves both items unchecked.
                if (string.Compare(languageSelected, "en", true) == 0)
                {
                    this.EnglishToolStripMenuItem.IsChecked = true;
                }
                else if (string.Compare(languageSelected, "es", true) == 0)
                {
                    this.SpanishToolStripMenuItem.IsChecked = true;
                }

                this.availableLevels = availableLicenseLevels;
                // A null defaultLicenseLevel throws here. Because this is the last step in the
                // try, every earlier assignment has already taken effect when the exception is
                // logged.
                this.defaultLicenseLevelKey = defaultLicenseLevel.Key;

            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                initOk = false;
            }

            // The commands are created after the try so they exist even when initialisation
            // failed. AcceptCommand ignores its PasswordBox parameter, because Accept reads the
            // password control itself.
            this.ViewModel.CloseCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.Quit());
            this.ViewModel.AcceptCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<PasswordBox>(passwordBox => this.Accept());
            this.ViewModel.ChangevisibilityRMSConnectionsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.RmsRepositoryWithCredentialsUserControl.ChangeShowHideConnections());
            this.ViewModel.TestLicenseCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.DoLicenseTesting());
            this.ViewModel.LicenseSetupCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.LicenseProduct());
            this.ViewModel.ChangeLicenseModeCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.DoChangeLicense());

            // ChangeLanguage receives the command parameter directly, and that parameter carries
            // the language code.
            this.ViewModel.ChangeLanguageCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(this.ChangeLanguage);
            this.ViewModel.HelpCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowHelpInUri());
            this.ViewModel.AboutUsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.AboutUs());
            this.ViewModel.OpenLogFileCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.OpenLogFile());
            this.ViewModel.CreateNewEmptyViewCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.CreateNewEmptyViewCommand());
            // Verification and validation share one method, told apart by the boolean: true for
            // verification, false for validation.
            this.ViewModel.CreateNewEmptyVerificationViewCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.CreateNewEmptyVerificationViewCommand(true));
            this.ViewModel.CreateNewEmptyValidationViewCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.CreateNewEmptyVerificationViewCommand(false));
            this.ViewModel.ShowQualitySnapshotCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowQualitySnapshotCommand());
            this.ViewModel.ShowQualityEvolutionCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowQualityViewCommand());
            this.ViewModel.ShowVerificationSnapshotCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowVerificationSnapshotCommand());
            this.ViewModel.ShowVerificationViewCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowVandVVerificationViewCommand());
            this.ViewModel.ShowValidationSnapshotCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowValidationSnapshotCommand());
            this.ViewModel.ShowValidationViewCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(parameter => this.ShowVandVValidationViewCommand());
            // DataContext is assigned last, so the bindings see the complete set of commands.
            this.thisWindow.DataContext = ViewModel;
            this.UpdateLayout();
            return initOk;
        }

        /// <summary>
        /// Stores whether the connection grid is shown into the settings on every close, whether
        /// the window was closed by Close or by setting DialogResult.
        /// </summary>
        private void GarravikConnectionForm_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RmsConnectionManagerSettings.RMSConnectionShown = RmsRepositoryWithCredentialsUserControl.availableConnectionsShown;
        }

        /// <summary>
        /// Double-clicking a connection goes through the same AcceptCommand as the button, passing
        /// the password box.
        /// </summary>
        private void myRmsRepositories_ConnectionSelected(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ViewModel.AcceptCommand.Execute(this.RmsRepositoryWithCredentialsUserControl.Credentials.requirementRepositoryPasswordTextBox);
        }

        /// <summary>
        /// First checks that the license server is reachable. Then, only when the window runs
        /// modally, it turns the selected connection into an opened project and sets DialogResult
        /// true. Each failure shows a message box and leaves the dialog open. Quality-project
        /// connections take a separate path that only loads dataset rows. Every other type goes
        /// through database creation, Connect, project lookup and OpenProject, and each step is
        /// logged with its elapsed time.
        /// </summary>
        private void Accept()
        {
            string clientApplicationAdress = null;
            int clientApplicationPortNumber = 0;
            // Fills the address and port by ref; they are reused in the no-server message below.
            Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref clientApplicationAdress, ref clientApplicationPortNumber);

            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // The server check sits inside the outer try, so an exception from it is shown as
                // a plain warning rather than logged.
                if (Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(clientApplicationAdress, clientApplicationPortNumber))
                {
                    // When the thread is not in a modal loop, DialogResult cannot be set. Accept
                    // then only closes the window and connects nothing.
                    if (!System.Windows.Interop.ComponentDispatcher.IsThreadModal)
                    {
                        this.Close();
                    }
                    else
                    {

                        // Declared outside the inner try so that the
                        // CannotConnectToDatabaseException handler can read database.Type for its
                        // message.
                        Quarinor.Face.IDatabase database = null;
                        try
                        {
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            Cake.Engine.RMSConnectionParameters rmsConnection = this.RmsRepositoryWithCredentialsUserControl.SelectedConnection;
                            if (rmsConnection != null)
                            {

                                int validationMode = 0;
                                string validationDomain = null;
                                string validationServer = null;
                                // Validation mode, domain and server come from the repository
                                // control. Of the RMS types, only the Irqa branch of
                                // GetDatabaseFromConnectionSource appends them to the connection
                                // string.
                                this.RmsRepositoryWithCredentialsUserControl.GetCurrentValidationMode(ref validationMode, ref validationDomain, ref validationServer);
                                // The stopwatch starts before the password is read, so the first
                                // logged time covers the credential lookup and the database
                                // construction.
                                Stopwatch watch = new Stopwatch();
                                watch.Start();
                                string password = RmsRepositoryWithCredentialsUserControl.Credentials.requirementRepositoryPasswordTextBox.Password;
                                // When the password box holds exactly ten underscores, the
                                // password kept in the control's view model is used instead of the
                                // box text. Any other content, including an empty box, is used as
                                // typed.
                                if (string.CompareOrdinal(password, "__________") == 0)
                                {
                                    password = RmsRepositoryWithCredentialsUserControl.ViewModel.Password;
                                }
                                string user = RmsRepositoryWithCredentialsUserControl.ViewModel.User;
                                // Quality projects are not opened here. Their internal code must
                                // parse as an integer id, and the matching rows are copied into
                                // QualityProject for the caller.
                                if (rmsConnection.DbType == Cake.Engine.RequirementManagementSystem.QualityProject)
                                {
                                    int qualityProjectId = 0;
                                    // Example: code "42" loads quality project 42. A non-numeric
                                    // code shows the connection-string warning and keeps the
                                    // dialog open.
                                    if (int.TryParse(rmsConnection.ProjectInternalCode, out qualityProjectId))
                                    {
                                        Quarinor.Dal.QualityProjectDataSet.QualityProjectRow qualityPrjRow = null;
                                        Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable qualPrjConnectionTable = null;
                                        RmsRepositoryWithCredentialsUserControl.GetQualityProjectRowAndConnectionsByQualityProjectId(qualityProjectId, ref qualityPrjRow, ref qualPrjConnectionTable);
                                        if (qualityPrjRow != null && qualPrjConnectionTable != null)
                                        {
                                            Quarinor.Dal.QualityProjectDataSet qualityProjectDs = new Quarinor.Dal.QualityProjectDataSet();
                                            // LoadDataRow with acceptChanges true adds the copied
                                            // values as an unchanged row. QualityProject therefore
                                            // belongs to this new dataset, not to the control's
                                            // own tables.
                                            qualityProjectDs.QualityProject.LoadDataRow(qualityPrjRow.ItemArray, true);
                                            if (qualPrjConnectionTable != null && qualPrjConnectionTable.Count > 0)
                                            {
                                                // The connection rows are copied into the same
                                                // dataset so they stay next to the project row.
                                                foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow prjConnRow in qualPrjConnectionTable)
                                                {
                                                    qualityProjectDs.QualityProjectConnection.LoadDataRow(prjConnRow.ItemArray, true);
                                                }
                                            }
                                            // Index 0 is the row just loaded, because the dataset
                                            // was created empty.
                                            _QualityProject = qualityProjectDs.QualityProject[0];
                                        }
                                        else
                                        {
                                            MessageBox.Show(Window.GetWindow(this),
                                                            Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_RETRIEVE_QUALITY_PROJECT_INFORMATION,
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                                        }
                                        // Set after both branches, so the dialog also closes after
                                        // the retrieval warning; in that case QualityProject keeps
                                        // its previous value.
                                        this.DialogResult = true;
                                    }
                                    else
                                    {
                                        MessageBox.Show(Window.GetWindow(this),
                                                            Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT,
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                                    }
                                }
                                else
                                {
                                    Cake.Engine.CAKEEngine engine = null;
                                    // engine is a local passed by ref; only the OslcKm and Km
                                    // cases of GetDatabaseFromConnectionSource receive it.
                                    database = GetDatabaseFromConnectionSource(rmsConnection.DbType, rmsConnection.RMSConnectionString, user, password, validationMode, validationDomain, validationServer, ref engine);
                                    watch.Stop();
                                    Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.GetDatabaseFromConnectionSource: {0}", watch.Elapsed));
                                    // A null database means the connection string was blank or the
                                    // RMS type has no case. Both are reported as a
                                    // connection-string problem below.
                                    if (database != null)
                                    {

                                        Quarinor.Face.Extensions.WriteEntryToLogFile("ConnectionForm.Connect: starting ... ");
                                        watch.Restart();
                                        // Connect receives the project name, which only the Doors
                                        // branch uses; the other types connect to the database as
                                        // a whole.
                                        bool connected = Connect(rmsConnection.DbType, database, rmsConnection.ProjectName);
                                        watch.Stop();
                                        Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.Connect: completed in {0}", watch.Elapsed));
                                        if (connected)
                                        {
                                            Quarinor.Face.Extensions.WriteEntryToLogFile("ConnectionForm.GetProjectFromDatabaseAndProjectParameters: starting ...");
                                            watch.Restart();
                                            // The connection string is passed too, so a
                                            // configuration context it carries becomes part of the
                                            // project code used for the lookup.
                                            selectedProject = GetProjectFromDatabaseAndProjectParameters(database, rmsConnection.ProjectInternalCode, rmsConnection.RMSConnectionString);
                                            watch.Stop();
                                            Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.GetProjectFromDatabaseAndProjectParameters: completed in {0}", watch.Elapsed));
                                            if (selectedProject != null)
                                            {

                                                string errorMessage = null;
                                                Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.OpenProject: starting ...", watch.Elapsed));
                                                watch.Restart();
                                                // The owner window is passed so that OpenProject can
                                                // show the Excel registry prompt. On failure,
                                                // errorMessage receives a type-specific text.
                                                bool oppenned = OpenProject(selectedProject, database, Window.GetWindow(this), ref errorMessage);
                                                watch.Stop();
                                                Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.OpenProject: completed in {0}", watch.Elapsed));
                                                if (oppenned)
                                                {
                                                    watch.Restart();
                                                    // Credentials are saved only after a successful
                                                    // open, using the database's capabilities.
                                                    this.RmsRepositoryWithCredentialsUserControl.SaveUserCredentialsSetting(database.Capabilities);
                                                    if (UpdateLastusage)
                                                    {
                                                        this.RmsRepositoryWithCredentialsUserControl.myRmsRepositories.UpdateLastUsageDateForSelectedConnection();
                                                    }

                                                    watch.Stop();
                                                    Quarinor.Face.Extensions.WriteEntryToLogFile(string.Format("ConnectionForm.SaveUserCredentialsSetting_And_UpdateLastUsageDateForSelectedConnection: {0}", watch.Elapsed));
                                                    // Setting DialogResult on a modal window closes it
                                                    // and makes ShowDialog return true.
                                                    this.DialogResult = true;
                                                }
                                                else
                                                {
                                                    // A type-specific message from OpenProject takes
                                                    // priority. The generic access message covers the
                                                    // cases that leave it blank, such as an RMS type
                                                    // without a case there.
                                                    if (!string.IsNullOrWhiteSpace(errorMessage))
                                                    {
                                                        MessageBox.Show(Window.GetWindow(this),
                                                            errorMessage,
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show(Window.GetWindow(this),
                                                            Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_OPEN_PROJECT_CHECK_IT_EXISTS_AND_OR_YOU_HAVE_ACCESS,
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                                                    }
                                                    // This is the only failure that sets retry, which
                                                    // the caller can pick up through NeedRetry.
                                                    retry = true;
                                                }
                                            }
                                            else
                                            {
                                                // Shown when the project code is not found in the
                                                // connected database.
                                                MessageBox.Show(Window.GetWindow(this),
                                                    string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_FIND_YOUR_RMS_REPOSITORY, Quarinor.Bll.RequirementManagementSystemResources.Title(Quarinor.Face.Extensions.GetRms(database.Type))),
                                                    WindowExtension.GetCurrentExeTitle(),
                                                    MessageBoxButton.OK,
                                                    MessageBoxImage.Warning);
                                            }
                                        }
                                        else
                                        {
                                            // Shown when Connect returned false.
                                            MessageBox.Show(Window.GetWindow(this),
                                                    string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_FIND_YOUR_RMS_REPOSITORY, Quarinor.Bll.RequirementManagementSystemResources.Title(Quarinor.Face.Extensions.GetRms(database.Type))),
                                                    WindowExtension.GetCurrentExeTitle(),
                                                    MessageBoxButton.OK,
                                                    MessageBoxImage.Warning);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(Window.GetWindow(this),
                                                            Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT,
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                                    }
                                }
                            }
                            else
                            {
                                // No connection is selected; the format is filled with the Opened
                                // resource text.
                                MessageBox.Show(Window.GetWindow(this),
                                                            string.Format(AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT, Opened),
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                            }
                        }
                        catch (Quarinor.Face.GenericExceptions.CannotConnectToDatabaseException dbExc)
                        {
                            // Shows the exception text when there is one. Otherwise it falls back
                            // to the repository-not-found text, with the RMS title taken from
                            // database.
                            if (string.IsNullOrWhiteSpace(dbExc.Message))
                            {
                                MessageBox.Show(Window.GetWindow(this),
                                                            string.Format(CANNOT_FIND_YOUR_RMS_REPOSITORY, Quarinor.Bll.RequirementManagementSystemResources.Title(Quarinor.Face.Extensions.GetRms(database.Type))),
                                                            WindowExtension.GetCurrentExeTitle(),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);
                            }
                            else
                            {
                                MessageBox.Show(Window.GetWindow(this),
                                                        dbExc.Message,
                                                        WindowExtension.GetCurrentExeTitle(),
                                                        MessageBoxButton.OK,
                                                        MessageBoxImage.Warning);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any other exception is only logged: no message is shown and the
                            // dialog stays open.
                            Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                        }
                        finally
                        {
                            // Restores the cursor here as well as in the outer finally, so the
                            // wait cursor is cleared on every path.
                            System.Windows.Input.Mouse.OverrideCursor = null;
                        }
                    }
                }
                else
                {
                    // The message gets the port, the address and the configure-server button text
                    // as format arguments 0, 1 and 2, in that order.
                    MessageBox.Show(this, string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.NoSESServerRunning, clientApplicationPortNumber, clientApplicationAdress, Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.ConfigureServerButtonText), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception exEx)
            {
                MessageBox.Show(this, exEx.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);

            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }

        }

        /// <summary>
        /// Opens each enabled connection of a quality project that has no project yet. It first
        /// uses the stored credentials; when they fail it either asks for new ones or, for types
        /// that need none, retries with the current user name. It returns how many connections were
        /// opened during this call; connections that already had a project count as valid but are
        /// not added. Credentials that are not to be remembered are removed before the storage is
        /// saved. The last-usage date is updated once all connections have been processed.
        /// </summary>
        public int ConnectQualityProject(QualityProjectItem qualityPrjItem)
        {
            int count = 0;
            // Returns 0 without touching the storage when the item or its row is null. When the
            // storage holds no credentials for the row, only Save runs.
            if (qualityPrjItem != null && qualityPrjItem.QualityProjectRow != null)
            {
                QualityProjectCredentialStorage storage = this.RmsRepositoryWithCredentialsUserControl.QualityProjectCredentialStorage;
                if (storage != null)
                {
                    QualityProjectCredentials qualityPrjCred = null;
                    qualityPrjCred = storage[qualityPrjItem.QualityProjectRow];
                    if (qualityPrjCred != null)
                    {
                        foreach (ProjectConnectionItem projectConn in qualityPrjItem.ProjectConnections)
                        {
                            // True means this connection's credentials are removed from the set
                            // before saving. It starts true, becomes false when the user may
                            // remember credentials, and is then set from the dialog's remember
                            // choice whenever the dialog is accepted.
                            bool saveCredPasswordInSettings = true;
                            bool validCredentialsFlag = false;
                            QualityProjectConnectionCredentials connInCred = null;
                            // Counts failed open attempts for this connection. Only the path
                            // without a credentials dialog stops on it, after the third failure.
                            int intentos = 0;
                            // Null or disabled connection rows are skipped. Their connInCred stays
                            // null, so nothing is removed for them.
                            if (projectConn.ConnectionRow != null && projectConn.ConnectionRow.IsEnabled)
                            {
                                Cake.Engine.RequirementManagementSystem connType = (Cake.Engine.RequirementManagementSystem)projectConn.ConnectionRow.ConnectionType;
                                // A connection that already has a project starts out valid, so the
                                // loop below does not run for it.
                                validCredentialsFlag = projectConn.Project != null;
                                connInCred = qualityPrjCred.GetCredentials(projectConn.ConnectionRow);
                                if (this.canUserRememberCredentials)
                                {
                                    saveCredPasswordInSettings = false;
                                }
                                bool endWhilelFg = false;
                                // Each pass tries the stored user and password. On failure it
                                // either asks for new credentials or switches to the current user
                                // name. The loop ends on a successful open, a cancelled dialog, or
                                // the third failed attempt on a type without a credentials dialog.
                                // With a dialog there is no attempt limit, and only cancelling
                                // ends the loop. Example: a no-credentials type that always fails
                                // runs with intentos at 1, 2 and 3, and the third failure ends the
                                // loop.
                                while (!validCredentialsFlag && !endWhilelFg)
                                {
                                    // With no stored user name, no connection is tried and control
                                    // goes straight to the credentials step.
                                    if (!string.IsNullOrWhiteSpace(connInCred.UID))
                                    {
                                        if (projectConn.Project == null)
                                        {
                                            string plainTextPasswd = string.Empty;
                                            if (!string.IsNullOrWhiteSpace(connInCred.Passwd))
                                            {
                                                // Stored passwords are RSA-encrypted. A blank stored
                                                // value is used as an empty password.
                                                plainTextPasswd = RSACryptography.Decrypt(connInCred.Passwd);
                                            }
                                            Cake.Engine.CAKEEngine cakeEngine = null;
                                            // Quality-project connections always use validation
                                            // mode 1 with an empty domain and server.
                                            Quarinor.Face.IDatabase db = GetDatabaseFromConnectionSource(connType, projectConn.ConnectionRow.ConnectionString, connInCred.UID, plainTextPasswd, 1, string.Empty, string.Empty, ref cakeEngine);
                                            if (db != null)
                                            {
                                                bool connected = Connect(connType, db, projectConn.ConnectionRow.ProjectName);
                                                if (connected)
                                                {
                                                    Quarinor.Face.IProject innerPrj = GetProjectFromDatabaseAndProjectParameters(db, projectConn.ConnectionRow.ProjectInternalCode, projectConn.ConnectionRow.ConnectionString);
                                                    if (innerPrj != null)
                                                    {
                                                        string errorMessage = null;
                                                        // OpenProject's result doubles as the loop's success
                                                        // flag. On failure its error message is only logged.
                                                        validCredentialsFlag = OpenProject(innerPrj, db, Window.GetWindow(this), ref errorMessage);
                                                        if (validCredentialsFlag)
                                                        {
                                                            count = count + 1;
                                                            projectConn.SetProjectInternal(innerPrj);
                                                        }
                                                        else
                                                        {
                                                            intentos = intentos + 1;
                                                            LogV15.GetInstance().WriteEntry(string.Format("Unable to open project {0}: {1}", projectConn.Name, errorMessage), TraceEventType.Error);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        intentos = intentos + 1;
                                                    }
                                                }
                                                else
                                                {
                                                    intentos = intentos + 1;
                                                }
                                            }
                                            else
                                            {
                                                intentos = intentos + 1;
                                                LogV15.GetInstance().WriteEntry(string.Format("Unable to connect project {0}", projectConn.Name), TraceEventType.Error);
                                            }
                                        }
                                        else
                                        {
                                            // Reached when a project is already set; the loop ends
                                            // as valid without a new attempt.
                                            validCredentialsFlag = true;
                                        }
                                    }
                                    if (!validCredentialsFlag)
                                    {
                                        // Ask for credentials
                                        if (Quarinor.Licensing.Extensions.NeedCredentials(connType))
                                        {
                                            // The dialog receives the stored credential set and
                                            // this connection. OK stores the new user and a
                                            // re-encrypted password; Cancel ends the loop and
                                            // leaves the connection unopened.
                                            RmsRepositoryCredentialsWindow connCredWnd = new RmsRepositoryCredentialsWindow();
                                            connCredWnd.Init(qualityPrjCred, projectConn, canUserRememberCredentials, this);
                                            bool? result = connCredWnd.ShowDialog();
                                            if (result == true)
                                            {
                                                connInCred.UID = connCredWnd.User;
                                                string plainText = connCredWnd.Password;
                                                if (!string.IsNullOrWhiteSpace(plainText))
                                                {
                                                    // Only a non-blank password is encrypted; a blank
                                                    // one is stored as entered.
                                                    plainText = RSACryptography.Encrypt(plainText);
                                                }
                                                connInCred.Passwd = plainText;
                                                // Ticking remember in the dialog keeps these
                                                // credentials in the set when the storage is saved.
                                                saveCredPasswordInSettings = !connCredWnd.RememberCredentials;
                                            }
                                            else
                                            {
                                                endWhilelFg = true;
                                            }
                                        }
                                        else
                                        {
                                            // Types that need no credentials retry with the
                                            // current policy user and no password.
                                            connInCred.UID = Quarinor.Bll.PolicyContext.GetCurrentUser().Name;
                                            connInCred.Passwd = null;
                                            if (intentos >= 3)
                                            {
                                                endWhilelFg = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // Removing the entry here, before storage.Save, means Save runs
                            // without it. The connection has already been opened with these
                            // credentials.
                            if (saveCredPasswordInSettings && qualityPrjCred != null && connInCred != null)
                            {
                                qualityPrjCred.ConnectionCredentials.Remove(connInCred);
                            }
                        }
                        // Runs once per quality project, after all its connections, whether or not
                        // any of them opened.
                        this.RmsRepositoryWithCredentialsUserControl.QualityProject_UpdateLastUsage(qualityPrjItem.QualityProjectRow.Id);
                    }
                    // Saved even when the storage holds no credentials for the row.
                    storage.Save();
                }
            }
            return count;
        }

        /// <summary>
        /// Runs the same chain as Accept without a window. It decrypts the stored password, builds
        /// the database, connects, resolves the project and opens it with no owner, so the Excel
        /// registry check runs without prompting. Returns true only when the project opened. The
        /// ref arguments are reset first and keep whatever was built before a failing step, and
        /// errorMessage describes that step.
        /// </summary>
        public static bool ConnectExternal(SaveToConnectionStringParameters parameters, ref Cake.Engine.CAKEEngine engine, ref Quarinor.Face.IDatabase database, ref Quarinor.Face.IProject selectedProject, ref string errorMessage)
        {
            errorMessage = null;
            database = null;
            selectedProject = null;
            bool result = false;
            SaveToConnectionStringParameters requirementManagementSystemConfiguration = parameters;
            string plainPassword = null;
            // A blank cipher text leaves the password null instead of decrypting it.
            if (!string.IsNullOrWhiteSpace(requirementManagementSystemConfiguration.DatabaseCiphedPassword))
            {
                plainPassword = RSACryptography.Decrypt(requirementManagementSystemConfiguration.DatabaseCiphedPassword);
            }

            database = GarravikConnectionWindow.GetDatabaseFromConnectionSource(requirementManagementSystemConfiguration.Rms, requirementManagementSystemConfiguration.ConnectionString, requirementManagementSystemConfiguration.DatabaseUserName, plainPassword, requirementManagementSystemConfiguration.ValidationMode, requirementManagementSystemConfiguration.ValidationDomain, requirementManagementSystemConfiguration.ValidationServer, ref engine);
            if (database != null)
            {
                if (GarravikConnectionWindow.Connect(requirementManagementSystemConfiguration.Rms, database, requirementManagementSystemConfiguration.ProjectName))
                {
                    selectedProject = GarravikConnectionWindow.GetProjectFromDatabaseAndProjectParameters(database, requirementManagementSystemConfiguration.ProjectInternalCode, requirementManagementSystemConfiguration.ConnectionString);
                    if (selectedProject != null)
                    {
                        // A null owner makes OpenProject repair Excel registry problems without
                        // asking.
                        result = GarravikConnectionWindow.OpenProject(selectedProject, database, null, ref errorMessage);
                    }
                    else
                    {
                        // Project not found: the message lists the project name, RMS, user and
                        // connection string.
                        errorMessage = string.Format(Cake.Utilities.StringFormatter.GetInstance(), My.Resources.Resources.CANNOT_FIND_SELECTED_PROJECT_IN_RMS_CONNECTION_FORMAT, parameters.ProjectName, parameters.Rms, parameters.DatabaseUserName, parameters.ConnectionString);
                    }
                }
                else
                {
                    // A Connect failure and a missing database share the same message, which lists
                    // the RMS, user and connection string.
                    errorMessage = string.Format(Cake.Utilities.StringFormatter.GetInstance(), My.Resources.Resources.CANNOT_CONNECT_DATABASE_FORMAT, parameters.Rms, parameters.DatabaseUserName, parameters.ConnectionString);
                }
            }
            else
            {
                errorMessage = string.Format(Cake.Utilities.StringFormatter.GetInstance(), My.Resources.Resources.CANNOT_CONNECT_DATABASE_FORMAT, parameters.Rms, parameters.DatabaseUserName, parameters.ConnectionString);
            }
            return result;
        }

        /// <summary>
        /// Returns false for a null database. Doors connects only to the named project. Dng first
        /// connects, then needs a non-blank ProjectArea parameter that resolves to a project area;
        /// that area becomes current and the database is refreshed, and any gap in that chain
        /// returns false. Every other type uses a plain Connect and ignores projectName.
        /// </summary>
        public static bool Connect(Cake.Engine.RequirementManagementSystem rms, Quarinor.Face.IDatabase selectedDatabase, string projectName)
        {
            bool result = false;
            if (selectedDatabase != null)
            {
                switch (rms)
                {
                    case Cake.Engine.RequirementManagementSystem.Doors:
                        result = ((Quarinor.Face.Doors.Database)selectedDatabase).ConnectProject(projectName);
                        break;
                    case Cake.Engine.RequirementManagementSystem.Dng:
                        result = selectedDatabase.Connect();
                        if (result)
                        {
                            // Reset so that a successful Connect still fails when no project area
                            // can be set.
                            result = false;
                            string projectArea = string.Empty;
                            if (selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectArea, out projectArea) && !string.IsNullOrWhiteSpace(projectArea))
                            {
                                Quarinor.Face.Dng.Database DngDb = (Quarinor.Face.Dng.Database)selectedDatabase;
                                Quarinor.Face.Dng.ProjectArea DngPa = DngDb.GetProjectAreaByUri(projectArea);
                                if (DngPa != null)
                                {
                                    DngDb.CurrentProjectArea = DngPa;
                                    DngDb.Refresh();
                                    result = true;
                                }
                            }
                        }
                        break;
                    default:
                        result = selectedDatabase.Connect();
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the database object for an RMS type without connecting, after appending the
        /// credentials each type expects to the connection string. Returns null for a blank
        /// connection string and for any type not listed, such as a quality-project connection.
        /// Excel, Reqtify, Native and Reqif ignore user and password. Only OslcKm and Km receive
        /// engine by ref.
        /// </summary>
        public static Quarinor.Face.IDatabase GetDatabaseFromConnectionSource(Cake.Engine.RequirementManagementSystem rms,
                                                  string rmsConnectionSource, string user, string password, int validationMode,
                                                  string domain, string server, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] ref Cake.Engine.CAKEEngine engine)
        {
            Quarinor.Face.IDatabase database = null;
            if (!string.IsNullOrWhiteSpace(rmsConnectionSource))
            {

                switch (rms)
                {

                    case Cake.Engine.RequirementManagementSystem.Doors:
                        // Doors takes the project login and password.
                        // AddParameterToRmsConnectionSource rewrites '=' and ';' in the Doors
                        // password before appending it.
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectPassword, password);
                        database = new Quarinor.Face.Doors.Database(rmsConnectionSource);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Irqa:
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectPassword, password);
                        // Irqa is the only type that also carries validation mode, domain and
                        // server; a mode of 2, for example, is appended as the text "2".
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectValidationMode, validationMode.ToString());
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectUserDomain, domain);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectUserValidationServer, server);
                        database = new Quarinor.Face.Irqa.Database(rmsConnectionSource);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Excel:
                        database = new Quarinor.Face.Excel.RepositoryFolder(rmsConnectionSource, true);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Reqtify:
                        database = new Quarinor.Face.Reqtify.RepositoryFolder(rmsConnectionSource, true);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Native:
                        database = new Quarinor.Face.Native.Database(rmsConnectionSource, true);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Reqif:
                        database = new Quarinor.Face.Reqif.Database(rmsConnectionSource, true);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Oslc:
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectPassword, password);
                        database = new Quarinor.Face.Oslc.Database(rmsConnectionSource, string.Empty);
                        break;

                    case Cake.Engine.RequirementManagementSystem.OslcKm:
                    case Cake.Engine.RequirementManagementSystem.Km:
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectPassword, password);
                        database = new Quarinor.Face.OslcKm.Database(rmsConnectionSource, ref engine);
                        break;

                    case Cake.Engine.RequirementManagementSystem.Integrity:
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectPassword, password);
                        database = new Quarinor.Face.Integrity.IntegrityServer(rmsConnectionSource);
                        break;

                    // Dng sends the user twice, as project login and as database login, and sends
                    // the password only as the database password.
                    case Cake.Engine.RequirementManagementSystem.Dng:
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.ProjectLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.DatabaseLogin, user);
                        AddParameterToRmsConnectionSource(rms, ref rmsConnectionSource, Quarinor.Face.ConnectionParams.DatabasePassword, password);
                        database = new Quarinor.Face.Dng.Database(rmsConnectionSource);
                        break;

                }
            }
            return database;
        }

        /// <summary>
        /// Looks up a project by its internal code without any configuration context; a null
        /// database gives null.
        /// </summary>
        public static Quarinor.Face.IProject GetProjectFromDatabaseAndProjectParameters(Quarinor.Face.IDatabase selectedDatabase, string projectInternalCode)
        {
            Quarinor.Face.IProject project = null;
            if (selectedDatabase != null)
            {
                project = selectedDatabase.GetProjectByCode(projectInternalCode);
            }
            return project;
        }

        /// <summary>
        /// When the connection string carries a ConfigurationContextURI and the code is not already
        /// combined, it looks up the code, "$l$" and the context joined together; otherwise it uses
        /// the plain code. Example: code "P7" with context "ctx" becomes "P7$l$ctx", while
        /// "P7$l$ctx" is used unchanged.
        /// </summary>
        public static Quarinor.Face.IProject GetProjectFromDatabaseAndProjectParameters(Quarinor.Face.IDatabase selectedDatabase, string projectInternalCode, string connectionString)
        {
            Quarinor.Face.IProject project = null;
            string configurationContext = null;
            if (selectedDatabase != null && !string.IsNullOrWhiteSpace(connectionString) && GetParamValueFromConnectionString(connectionString, Quarinor.Face.ConnectionParams.ConfigurationContextURI, ref configurationContext) && !projectInternalCode.Contains("$l$"))
            {
                project = selectedDatabase.GetProjectByCode(string.Format("{0}{1}{2}", projectInternalCode, "$l$", configurationContext));
            }
            else if (selectedDatabase != null)
            {
                project = selectedDatabase.GetProjectByCode(projectInternalCode);
            }
            return project;
        }

        /// <summary>
        /// Splits the connection string into parameters, and each parameter into key and value,
        /// using the ConnectionParams separators. It returns true at the first key equal to
        /// paramNameToFind under a case-sensitive comparison. Only the second piece is taken as the
        /// value, so a value that itself contains the key-value separator is cut there. Pieces
        /// without a separator are skipped.
        /// </summary>
        private static bool GetParamValueFromConnectionString(string connectionString, string paramNameToFind, ref string paramValue)
        {
            // ToCharArray makes any single character of the separator string split the text, not
            // only the full sequence.
            string[] partes = connectionString.Split(Quarinor.Face.ConnectionParams.ParamSeparator.ToCharArray());
            string[] keyValue;
            paramValue = null;
            foreach (string dato in partes)
            {
                keyValue = dato.Split(Quarinor.Face.ConnectionParams.KeyValueSeparator.ToCharArray());
                if (keyValue.Count() > 1)
                {
                    string paramName = keyValue[0];
                    paramValue = keyValue[1];
                    if (string.Compare(paramName, paramNameToFind) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a resolved project with type-specific options and, on failure, puts a
        /// type-specific text in errorMessage. The branch is chosen from the database's own type,
        /// not from an RMS value given by the caller. It returns false with errorMessage null when
        /// either argument is null or the type has no case.
        /// </summary>
        public static bool OpenProject(Quarinor.Face.IProject selectedProject, Quarinor.Face.IDatabase selectedDatabase, Window owner, ref string errorMessage)
        {
            bool result = false;
            errorMessage = null;
            if (selectedProject != null && selectedDatabase != null)
            {
                switch (Quarinor.Face.Extensions.GetRms(selectedDatabase.Type))
                {

                    case Cake.Engine.RequirementManagementSystem.Doors:
                        {
                            // Doors shows its GUI by default, and a non-blank
                            // LoadOneLevelOrAllLevelsWhenOpeningProject parameter overrides that.
                            // bool.TryParse yields false for text it cannot parse: "True" gives
                            // true, "false" gives false, and "yes" also gives false.
                            bool showGUI = true;
                            string showGUIStr = null;
                            if (selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.LoadOneLevelOrAllLevelsWhenOpeningProject, out showGUIStr) && !string.IsNullOrWhiteSpace(showGUIStr))
                            {
                                bool.TryParse(showGUIStr, out showGUI);
                            }
                            result = selectedProject.Open(WindowExtension.GetCurrentExeTitle(), showGUI);
                            if (!result)
                            {
                                errorMessage = My.Resources.Resources.CANNOT_OPEN_DOORS_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS;
                            }
                            break;
                        }

                    case Cake.Engine.RequirementManagementSystem.Irqa:
                        {
                            // Missing parameters leave domain, server and group null, and they are
                            // passed to Open that way. A missing or non-numeric validation mode
                            // parses to 0.
                            int validationMode = 1;
                            string domain = null;
                            string server = null;
                            string group = null;
                            string validationModeString = null;
                            selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectValidationMode, out validationModeString);
                            selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectUserDomain, out domain);
                            selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectUserValidationServer, out server);
                            selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectUserGroup, out group);
                            int.TryParse(validationModeString, out validationMode);
                            result = selectedProject.Open(WindowExtension.GetCurrentExeTitle(), true, domain, server, group);
                            if (!result)
                            {
                                errorMessage = My.Resources.Resources.CANNOT_OPEN_VR_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS;
                            }
                            break;
                        }

                    case Cake.Engine.RequirementManagementSystem.Excel:
                        // Without an owner the registry check runs with showGUI false, so problems
                        // are repaired without asking. With an owner the user is asked first.
                        if (owner == null)
                        {
                            FixExcelRegistryProblems(owner, false);
                        }
                        else
                        {
                            FixExcelRegistryProblems(owner);
                        }
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            bool tiponError = false;
                            // A workbook that reports a configuration error gets that error in the
                            // message; any other failure gets the generic Excel text.
                            if (selectedProject is Quarinor.Face.Excel.WorkBook)
                            {
                                Quarinor.Face.Excel.WorkBook workBook = (Quarinor.Face.Excel.WorkBook)selectedProject;
                                if (workBook != null && !string.IsNullOrWhiteSpace(workBook.TesterWorkbookError))
                                {
                                    errorMessage = string.Format(My.Resources.Resources.CANNOT_OPEN_WORKBOOK_DUE_TO_CONFIGURATION_FORMAT, workBook.TesterWorkbookError);
                                    tiponError = true;
                                }
                            }
                            if (!tiponError)
                            {
                                errorMessage = My.Resources.Resources.CANNOT_OPEN_EXCEL_WORKBOOK_CHECK_IT_EXISTS_ITS_NOT_OPENED_IN_EXCEL_AND_IT_HAS_SUITABLE_RQS_CONFIGURATION;
                            }
                        }
                        break;

                    // Reqtify goes through the same Excel registry check and reports failures with
                    // the Excel text.
                    case Cake.Engine.RequirementManagementSystem.Reqtify:
                        if (owner == null)
                        {
                            FixExcelRegistryProblems(owner, false);
                        }
                        else
                        {
                            FixExcelRegistryProblems(owner);
                        }
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_EXCEL_WORKBOOK_CHECK_IT_EXISTS_ITS_NOT_OPENED_IN_EXCEL_AND_IT_HAS_SUITABLE_RQS_CONFIGURATION;
                        }
                        break;

                    case Cake.Engine.RequirementManagementSystem.Native:
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_XML_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM;
                        }
                        break;

                    case Cake.Engine.RequirementManagementSystem.Reqif:
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_XML_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM;
                        }
                        break;

                    case Cake.Engine.RequirementManagementSystem.Oslc:
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_OSLC_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM;
                        }
                        break;

                    // Km shares the OSLC failure text.
                    case Cake.Engine.RequirementManagementSystem.Km:
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_OSLC_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM;
                        }
                        break;

                    case Cake.Engine.RequirementManagementSystem.Integrity:
                        result = selectedProject.Open(WindowExtension.GetCurrentExeTitle());
                        if (!result)
                        {
                            errorMessage = My.Resources.Resources.CANNOT_OPEN_INTEGRITY_PROJECT_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS;
                        }
                        break;

                    case Cake.Engine.RequirementManagementSystem.Dng:
                        {
                            Quarinor.Face.Extensions.WriteEntryToLogFile("\t# Opening project ... #");
                            Stopwatch watch = new Stopwatch();
                            Stopwatch totalWatch = new Stopwatch();
                            totalWatch.Start();


                            Quarinor.Face.Dng.DNGConfiguration suitableConfigurationContext = null;
                            string configurationContextOrArtifactUri = null;
                            bool isAGlobalConfiguration = false;
                            // A non-blank ConfigurationContextURI selects a configuration of the
                            // project, looked up together with the optional global-configuration
                            // project area. The call also reports whether the configuration is
                            // global.
                            if (selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ConfigurationContextURI, out configurationContextOrArtifactUri) && !string.IsNullOrWhiteSpace(configurationContextOrArtifactUri))
                            {
                                string projectArea = null;
                                selectedDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.GlobalConfiguration_ProjectArea, out projectArea);
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t1. # Retrieving selected configuration context from project ... #");
                                watch.Restart();
                                suitableConfigurationContext = ((Quarinor.Face.Dng.Project)selectedProject).GetSelectedConfigurationContext(configurationContextOrArtifactUri, projectArea, ref isAGlobalConfiguration);
                                watch.Stop();
                                if (isAGlobalConfiguration)
                                {
                                    Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("   # > Global configuration retrieved in >> {0} << #", watch.Elapsed.ToString()));
                                }
                                else
                                {
                                    Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("   # > Local configuration retrieved in >> {0} << #", watch.Elapsed.ToString()));
                                }
                            }
                            if (suitableConfigurationContext != null)
                            {
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t2. # Setting suitable configuration ... #");
                                watch.Restart();
                                // A global configuration goes to CurrentGlobalConfiguration and a
                                // local one to CurrentConfiguration; either is set before Open is
                                // called.
                                if (isAGlobalConfiguration)
                                {
                                    ((Quarinor.Face.Dng.Project)selectedProject).CurrentGlobalConfiguration = suitableConfigurationContext;
                                }
                                else
                                {
                                    ((Quarinor.Face.Dng.Project)selectedProject).CurrentConfiguration = suitableConfigurationContext;
                                }
                                watch.Stop();
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("   # > Setting suitable configuration in >> {0} << #", watch.Elapsed.ToString()));
                            }
                            else
                            {
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t2. # No configuration to set #");
                            }

                            Quarinor.Face.Extensions.WriteEntryToLogFile("\t3. # Opening project ... #");
                            watch.Restart();
                            // Dng takes the application title from Microsoft.VisualBasic's
                            // ApplicationBase instead of GetCurrentExeTitle.
                            result = selectedProject.Open(new Microsoft.VisualBasic.ApplicationServices.ApplicationBase().Info.Title);
                            watch.Stop();
                            if (!result)
                            {
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("   # > Project could not be opened! Elapsed time: >> {0} << #", watch.Elapsed.ToString()));
                                errorMessage = My.Resources.Resources.CANNOT_OPEN_OSLC_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM;
                            }
                            else
                            {
                                Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("   # > Project opened in >> {0} << #", watch.Elapsed.ToString()));
                            }
                            totalWatch.Stop();
                            Quarinor.Face.Extensions.WriteEntryToLogFile("\t" + string.Format("# > TOTAL Project opened in >> {0} << #", totalWatch.Elapsed.ToString()));
                            break;
                        }
                }
            }
            return result;
        }

        /// <summary>
        /// Appends one name-value pair to the connection string, adding the parameter separator
        /// first when the string is non-blank. Only for a non-blank Doors ProjectPassword, matched
        /// without regard to case, are '=' and ';' replaced by 'ª' and '¬'; example: "a=b;c" is
        /// appended as "aªb¬c". A null value appends the name and the key-value separator with
        /// nothing after them.
        /// </summary>
        private static void AddParameterToRmsConnectionSource(Cake.Engine.RequirementManagementSystem rms, ref string rmsConnectionSource, string paramName, string paramValue)
        {
            if (!string.IsNullOrWhiteSpace(rmsConnectionSource))
            {
                rmsConnectionSource = rmsConnectionSource + Quarinor.Face.ConnectionParams.ParamSeparator.ToString();
            }
            if ((string.Compare(paramName, Quarinor.Face.ConnectionParams.ProjectPassword, true) == 0) && (rms == Cake.Engine.RequirementManagementSystem.Doors) && (!string.IsNullOrWhiteSpace(paramValue)))
            {
                paramValue = paramValue.Replace("=", "ª").Replace(";", "¬");
            }
            rmsConnectionSource = rmsConnectionSource + string.Format("{0}{1}{2}", paramName, Quarinor.Face.ConnectionParams.KeyValueSeparator, paramValue);
        }

        /// <summary>
        /// Does nothing unless the registry check reports the Excel string-column problem. With
        /// showGUI the user confirms first and sees the outcome; without it the repair runs unasked
        /// and reports nothing. A non-admin process hands "-af 1" to
        /// ExecuteActionWithAdministrativeRights, while an admin process repairs the registry
        /// directly. resultMessage carries the reason shown when the repair did not succeed.
        /// </summary>
        private static void FixExcelRegistryProblems(Window owner, bool showGUI = true)
        {
            if (Cake.Utilities.WindowsRegistryHandler.ExistRegistryProblemsWithExcelAndColumnsOfTypeString())
            {
                bool continueWithRegistryFix;
                if (showGUI)
                {
                    continueWithRegistryFix = MessageBox.Show(owner, string.Format(My.Resources.Resources.EXIST_PROBLEM_IN_WINDOWSREGISTRY, WindowExtension.GetCurrentExeTitle()), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
                }
                else
                {
                    continueWithRegistryFix = true;
                }

                if (continueWithRegistryFix)
                {
                    bool registryFixed;
                    string resultMessage = string.Empty;
                    if (!Cake.Utilities.AdministrativeRightsProcessInvoker.IsAdmin())
                    {
                        registryFixed = Cake.Utilities.AdministrativeRightsProcessInvoker.ExecuteActionWithAdministrativeRights(string.Format("{0} 1", GarravikConnectionWindow.AdministrativeFunctionParam), ref resultMessage);
                    }
                    else
                    {
                        registryFixed = Cake.Utilities.WindowsRegistryHandler.FixRegistryProblemsWithExcelAndColumnsOfTypeString(ref resultMessage);
                    }
                    if (showGUI)
                    {
                        if (registryFixed)
                        {
                            MessageBox.Show(owner, My.Resources.Resources.REGISTRY_PROBLEMCORRECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            MessageBox.Show(owner, string.Format(My.Resources.Resources.REGISTRY_PROBLEMNOTCORRECTED, resultMessage), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes a modeless window directly. A modal one is closed by setting DialogResult false,
        /// which makes ShowDialog return false. In both cases Closing fires and the grid state is
        /// stored.
        /// </summary>
        private void Quit()
        {
            if (!System.Windows.Interop.ComponentDispatcher.IsThreadModal)
            {
                this.Close();
            }
            else
            {
                this.DialogResult = false;
            }
        }

        /// <summary>
        /// Refreshes the labels and visibility whenever the connection grid reports a change.
        /// </summary>
        private void myRmsRepositories_RMSConnectionChanged(object sender, EventArgs e)
        {
            RefreshWindow();
        }

        public void RefreshWindow()
        {
            // BooleanToVisibilityConverter maps true to Visible and false to Collapsed, so the
            // group box gives up its space when orphaned documents are not looked for.
            notificationGroupBox.Visibility = (Visibility)(new BooleanToVisibilityConverter()).Convert(this.lookForOrphanedDocuments, null, this.lookForOrphanedDocuments, System.Threading.Thread.CurrentThread.CurrentCulture);

            // The button text names what the next click will do: hide when the grid is shown, show
            // when it is hidden.
            if (RmsRepositoryWithCredentialsUserControl.availableConnectionsShown)
            {
                showHideConnectionsButton_Content.Text = My.Resources.Resources.HIDE_AVAILABLE_RMS_CONNECTIONS;
            }
            else
            {
                showHideConnectionsButton_Content.Text = My.Resources.Resources.SHOW_AVAILABLE_RMS_CONNECTIONS;
            }
        }

        /// <summary>
        /// Shows the WinForms licensing configurator owned by this window through
        /// IWin32WindowElement, then disposes it. The method is virtual, so a derived window can
        /// replace the dialog.
        /// </summary>
        protected virtual void LicenseProduct()
        {
            Quarinor.Licensing.RatClientLicensingConfigurator quarinorLic = new Quarinor.Licensing.RatClientLicensingConfigurator();
            quarinorLic.Icon = WindowExtension.GetCurrentExeIcon();
            quarinorLic.Init(WindowExtension.GetCurrentExeTitle());
            quarinorLic.ShowDialog(this.IWin32WindowElement);
            quarinorLic.Dispose();
        }

        /// <summary>
        /// Lets the user pick a license level from availableLevels. It preselects the stored level
        /// or, when none is stored, the default key from Init, and saves only when the dialog
        /// returns true. Because adminNeeded is fixed to false, the choice is written directly
        /// through SaveLicenseInfo.
        /// </summary>
        private void DoChangeLicense()
        {
            if (availableLevels != null && 0 < availableLevels.Count())
            {
                Privara.Licensing.UI.LicenseInfo licInfo = new Privara.Licensing.UI.LicenseInfo();
                Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref licInfo);
                string levelKey = string.Empty;
                if ((licInfo != null) && !string.IsNullOrEmpty(licInfo.SelectedLevelKey))
                {
                    levelKey = licInfo.SelectedLevelKey;
                }
                else
                {
                    levelKey = this.defaultLicenseLevelKey;
                }

                Privara.Licensing.UI.LicenseLevelSelection.LicenseLevelSelectionWindow dlg = new Privara.Licensing.UI.LicenseLevelSelection.LicenseLevelSelectionWindow();
                bool adminNeeded = false;
                dlg.Init(levelKey, availableLevels, adminNeeded);
                dlg.Owner = this;
                bool? result = dlg.ShowDialog();
                if (result == true)
                {
                    licInfo.SelectedLevelKey = dlg.SelectedLicenseLevel.Key;
                    if (!adminNeeded)
                    {
                        Privara.Settings.BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(licInfo);
                    }
                    else
                    {
                        this.SaveLicenseInfoAsAdmin(licInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Command-line switches passed to the elevated helper. "-af" is sent with 1 by
        /// FixExcelRegistryProblems and with 0 by SaveLicenseInfoAsAdmin, and the -l switches carry
        /// license settings in SaveLicenseInfoAsAdmin.
        /// </summary>
        public static string AdministrativeFunctionParam
        {
            get
            {
                return "-af";
            }
        }

        public static string LicenseFileParam
        {
            get
            {
                return "-lf";
            }
        }

        public static string LicenseServerParam
        {
            get
            {
                return "-ls";
            }
        }

        public static string LicensePortParam
        {
            get
            {
                return "-lp";
            }
        }

        public static string LicenseLevelParam
        {
            get
            {
                return "-ll";
            }
        }

        public static string CorrectRegistry
        {
            get
            {
                return "-cr";
            }
        }

        public static string OutputFileParam
        {
            get
            {
                return "-o";
            }
        }

        /// <summary>
        /// Builds the argument line for the elevated helper and runs it. The folder and server are
        /// added only when their Use flags are set, and the port and level only when non-blank.
        /// Example: file use with folder F and level K gives "-af 0 -lf F -ll K".
        /// </summary>
        private void SaveLicenseInfoAsAdmin(Privara.Licensing.UI.LicenseInfo licInfo)
        {
            string resultMessage = string.Empty;
            System.Text.StringBuilder paramSbd = new System.Text.StringBuilder();
            paramSbd.AppendFormat("{0} 0", AdministrativeFunctionParam);
            if (licInfo.UseFile)
            {
                paramSbd.AppendFormat(" {0} {1}", LicenseFileParam, licInfo.LicenseFolderPath);
            }
            if (licInfo.UseServer)
            {
                paramSbd.AppendFormat(" {0} {1}", LicenseServerParam, licInfo.ServerName);
            }
            if (!string.IsNullOrWhiteSpace(licInfo.Port))
            {
                paramSbd.AppendFormat(" {0} {1}", LicensePortParam, licInfo.Port);
            }
            if (!string.IsNullOrWhiteSpace(licInfo.SelectedLevelKey))
            {
                paramSbd.AppendFormat(" {0} {1}", LicenseLevelParam, licInfo.SelectedLevelKey);
            }
            Cake.Utilities.AdministrativeRightsProcessInvoker.ExecuteActionWithAdministrativeRights(paramSbd.ToString(), ref resultMessage);
        }

        /// <summary>
        /// Only toggles the control's state; the window's size is changed by
        /// ChangeShowHideConnectionsInWindow.
        /// </summary>
        private void showHideConnectionsButton_Click(object sender, EventArgs e)
        {
            RmsRepositoryWithCredentialsUserControl.ChangeShowHideConnections();
        }

        private void onShowHideConnections(object sender, EventArgs e)
        {
            ChangeShowHideConnectionsInWindow();
        }

        /// <summary>
        /// Resizes the window to match the grid's current state. Hiding first leaves maximized
        /// mode, because a maximized window does not take the new Height, then caps the height and
        /// sets it to 405. Showing lifts the cap and sets the height to 600. The control and grid
        /// are refreshed and laid out again afterwards.
        /// </summary>
        private void ChangeShowHideConnectionsInWindow()
        {
            if (!RmsRepositoryWithCredentialsUserControl.ViewModel.ShowingRMSConnections)
            {
                if (this.thisWindow.WindowState == WindowState.Maximized)
                {
                    this.thisWindow.WindowState = WindowState.Normal;
                }
                MaxHeight = DefautlHeightWindowWithoutGrid;
                this.Height = DefautlHeightWindowWithoutGrid;
            }
            else
            {
                MaxHeight = DefautlInfinityHeight;
                this.Height = DefautlHeightWindow;
            }

            RmsRepositoryWithCredentialsUserControl.Refresh();
            this.thisWindow.UpdateLayout();
            this.RmsRepositoryWithCredentialsUserControl.myRmsRepositories.UpdateLayout();
        }

        /// <summary>
        /// Flushes the log before opening it with its associated program, so the file holds the
        /// latest entries. Any failure shows the log path instead.
        /// </summary>
        private void OpenLogFile()
        {
            try
            {
                Cake.Engine.GenericLog.GetInstance().Flush();
                Process.Start(Cake.Engine.GenericLog.GetInstance().GetLogPath());
            }
            catch (Exception)
            {
                MessageBox.Show(Window.GetWindow(this), string.Format(My.Resources.Resources.CANNOT_OPEN_LOG_FILE_FORMAT, Cake.Engine.GenericLog.GetInstance().GetLogPath()), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Creates the about form through its parameterless constructor and shows it modally, owned
        /// by this window. Types not derived from a WinForms Form are ignored, and errors during
        /// creation or display show a warning.
        /// </summary>
        private void AboutUs()
        {
            if (aboutUsFormType != null && aboutUsFormType.IsSubclassOf(typeof(System.Windows.Forms.Form)))
            {
                try
                {
                    System.Windows.Forms.Form aboutUsForm = (System.Windows.Forms.Form)Activator.CreateInstance(aboutUsFormType);
                    aboutUsForm.ShowDialog(this.IWin32WindowElement);
                }
                catch (Exception)
                {
                    MessageBox.Show(Window.GetWindow(this), My.Resources.Resources.ABOUT_US_COULD_NOT_BE_SHOWN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the help PDF named in Init at the new-view help page.
        /// </summary>
        private void ShowHelpInUri()
        {
            Cake.Utilities.DocumentationWindow.ShowPfdFile(thisWindow, helpFileName, DocumentationWindow.HelpPage.NEW_RQS_VIEW);
        }

        /// <summary>
        /// Closes the window only when the requested code differs from the current UI language,
        /// after storing it in NewLanguage and setting retry; the caller can read both. A null
        /// parameter does nothing.
        /// </summary>
        private void ChangeLanguage(object parameter)
        {
            if (parameter != null)
            {
                string language = parameter.ToString();
                if (MustChangeLanguage(language))
                {
                    myNewLanguage = language;
                    retry = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Compares case-sensitively with the two-letter UI language. With a current language of
        /// "en", "es" gives true, "en" gives false and "EN" gives true.
        /// </summary>
        private static bool MustChangeLanguage(string language)
        {
            bool changeLanguage = false;
            if (string.Compare(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, language) != 0)
            {
                changeLanguage = true;
            }
            return changeLanguage;
        }

        /// <summary>
        /// Runs the caller's license test under a wait cursor. Exceptions are logged, so the cursor
        /// is reset on every path.
        /// </summary>
        private void DoLicenseTesting()
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            try
            {
                if (licenseTestProc != null)
                {
                    licenseTestProc();
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
            this.Cursor = null;
        }

        /// <summary>
        /// Raised with the menu item's sender and arguments; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public event EventHandler ModuleConfiguratorLoaderNeeded;

        private void ModuleConfiguratorLoaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModuleConfiguratorLoaderNeeded?.Invoke(sender, e);
        }

        /// <summary>
        /// Pressing Enter in the text box starts the same accept flow as the button.
        /// </summary>
        private void currentRequirementRepositoryTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.ViewModel.AcceptCommand.Execute(this.RmsRepositoryWithCredentialsUserControl.Credentials.requirementRepositoryPasswordTextBox);
            }
        }
        #endregion

        #region "create New ReqS And Baseline"

        /// <summary>
        /// The menu commands below forward to EvolutionAndSnapshotsViewRepository with the matching
        /// viewer callback from Init, CheckLicense, and this window as owner.
        /// </summary>
        private void ShowQualitySnapshotCommand()
        {
            EvolutionAndSnapshotsViewRepository.ShowQualitySnapshot(qualitySnapshotViewerFunc, CheckLicense, this);
        }

        private void ShowVerificationSnapshotCommand()
        {
            ShowVandVSnapshotCommand(true);
        }

        private void ShowValidationSnapshotCommand()
        {
            ShowVandVSnapshotCommand(false);
        }

        /// <summary>
        /// isVerification true selects verification and false selects validation; both use the same
        /// V&amp;V snapshot callback.
        /// </summary>
        private void ShowVandVSnapshotCommand(bool isVerification)
        {
            EvolutionAndSnapshotsViewRepository.ShowVandVSnapshot(isVerification, vandvSnapshotViewerFunc, CheckLicense, this);
        }

        private void CreateNewEmptyVerificationViewCommand(bool isVerification)
        {
            EvolutionAndSnapshotsViewRepository.CreateNewEmptyVAndVEvolutionView(isVerification, createNewEmptyViewFunc, vandVViewFunction, CheckLicense, this);
        }

        private void ShowVandVVerificationViewCommand()
        {
            EvolutionAndSnapshotsViewRepository.OpenVandVEvolutionView(true, vandVViewFunction, CheckLicense, this);
        }
        private void ShowVandVValidationViewCommand()
        {
            EvolutionAndSnapshotsViewRepository.OpenVandVEvolutionView(false, vandVViewFunction, CheckLicense, this);
        }

        private void ShowQualityViewCommand()
        {
            EvolutionAndSnapshotsViewRepository.OpenQualityEvolutionView(qualityViewViewerFunc, CheckLicense, this);
        }

        /// <summary>
        /// Quality view creation passes null as its first argument and uses both the empty-view and
        /// the quality-view callbacks.
        /// </summary>
        private void CreateNewEmptyViewCommand()
        {
            EvolutionAndSnapshotsViewRepository.CreateNewEmptyQualityEvolutionView(null, createNewEmptyViewFunc, qualityViewViewerFunc, CheckLicense, this);
        }

        /// <summary>
        /// Reports no license when Init received no check delegate; otherwise returns the
        /// delegate's answer and its message.
        /// </summary>
        private bool CheckLicense(ref string errorMessage)
        {
            bool result = false;
            if (this.checkLicenseFunc != null)
            {
                result = this.checkLicenseFunc(ref errorMessage);
            }
            return result;
        }

        #endregion

    }
}
