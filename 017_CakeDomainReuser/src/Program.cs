/*
 * Starts the desktop application. It reads the compilation mode that picks the build variant, then
 * either runs one administrative command-line function or drives an interactive loop: connection
 * dialog, license check, user validation, engine loading and the main ribbon window. Static
 * variant properties derived from CompilationsMode are read throughout, and the Zaldatix and
 * Ralsaren getters also write their results into CAKEEngine flags. Start owns each session's
 * engine, indexer, retrieval, data store and extra connections, and disposes them when the ribbon
 * window closes or loading fails. Main must run first, because the mode list and AssemblyTitle are
 * filled there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Cake.Engine;
using Localizer = Cake.DomainReuser.Properties.Resources;  
using System.Data;
using System.IO;
using System.Drawing;
using Cake.IConnectionFactory;
using Core.Enums;
using Cake.DomainReuser.BLL;
using System.Configuration;
using KnowledgeManager.PL;
using Cake.Utilities;
using System.Security.Principal;
using Cake.DomainReuser.Properties;
using System.Linq;
using DevExpress.Xpf.Core;
using System.Reflection;
using Cake.MigrationTool;
using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing;
using Privara.Licensing.UI;
using Core.CompilationMode.Enums;
using Core.CompilationMode;
using KnowledgeManager.PL.MultiLanguage;

namespace Cake.DomainReuser
{
    using SplashScreen = Cake.SplashScreen.SplashScreen_v18.SplashScreen;
    using AppTypeEnum = Cake.SplashScreen.SplashScreen_v18.AppType.AppTypeEnum;
    using Indexer = Cake.Indexer.Indexer;
    using IndexerConfiguration = Cake.Indexer.IndexerConfiguration;

    public partial class Program
    {
        /// <summary>
        /// License level used when the stored selected level key matches no entry in
        /// Licenses.AllLicenses; LLevel starts at this value.
        /// </summary>
        internal static Privara.Licensing.UI.LicenseLevel DefaultLLevel = Privara.Licensing.PrivaraLicenses.Licenses.KnowledgeManagerLicense;

        /// <summary>
        /// Current license level. Start replaces it from the stored license info twice: before
        /// connecting (except in Ralsaren builds) and again after a successful connection. Its Key
        /// is then copied into CAKEEngine.GlobalLicense.
        /// </summary>
        internal static LicenseLevel LLevel = DefaultLLevel;

        /// <summary>
        /// Selects the ribbon main-window path in Start; when false, no main window is created and
        /// the outer loop goes round again.
        /// </summary>
        static bool newForm = true;

        /// <summary>
        /// Single instance created at type initialisation. Main calls Start on it through
        /// AppInstance, so instance state such as _isAdmin and _commandParams lives on this object.
        /// </summary>
        private static Program app = new Program();

        /// <summary>
        /// Semi-transparent colour: FromArgb takes alpha first, so this is alpha 100 of 255 over
        /// the RGB triple.
        /// </summary>
        internal static Color kMColor = Color.FromArgb(100, 75, 159, 214);
        internal static Color SplashTextForeColor = Color.FromArgb(48, 105, 174);
        internal static Size SplashScreenSize = new Size(700, 430);
        private static Color TextColor = Color.FromArgb(107, 107, 107);
        /// <summary>
        /// Key of the setting that decides how product users are validated.
        /// ReadValidationSystemConfigurationValue reads it and ChangeValidationSystem writes it.
        /// </summary>
        private const string ValidationSystemConfigKey = "ValidationSystem";
        /// <summary>
        /// Returned when the key is absent. ShowConnectionDialog_v14 treats any value other than
        /// the AD value, compared ignoring case, as non-AD validation.
        /// </summary>
        internal const string ValidationSystemConfigDefaultValue = "KM";
        internal const string ValidationSystemConfigADValue = "AD";

        /// <summary>
        /// Command-line switches. ParseCommandLine matches each one ignoring case and takes the
        /// following argument as its value; a valued -af sends Start down the administrative path.
        /// </summary>
        internal const string AdministrativeFunctionParam = "-af";
        internal const string KParam = "-ke";
        internal const string DaParam = "-da";
        internal const string CdParam = "-cd";
        internal const string LicenseFileParam = "-lf";
        internal const string LicenseServerParam = "-ls";
        internal const string LicensePortParam = "-lp";
        internal const string ValidationSystemParam = "-vs";
        internal const string OutputFileParam = "-o";
        /// <summary>
        /// -t takes no value: ParseCommandLine sets _torvarioParam directly instead of waiting for
        /// a following argument.
        /// </summary>
        internal const string TorvarioParam = "-t";

        /// <summary>
        /// Values of -af handled by PerformAdministrativeFunctions; any other number gets an
        /// unknown-function message written to the output file.
        /// </summary>
        private const int GetConnectionListLicenseFunction = 0;
        private const int ChangeValidationSystemFunction = 1;

        internal static Icon SplashIcon = Resources.knowledgeMANAGERIcon;
        /// <summary>
        /// Admin flag from the last user validation in Start; reset to false at the start of each
        /// Start call and then copied from ValidateUser's ref result.
        /// </summary>
        private bool _isAdmin = false;
        /// <summary>
        /// Set by the -t switch, or by any unmatched argument when Torvario is already true from the
        /// compilation mode. Start resets it before parsing.
        /// </summary>
        private static bool _torvarioParam = false;
        /// <summary>
        /// Null until Main reads the compilation mode; every mode property treats a null or empty
        /// list as containing no mode.
        /// </summary>
        private static List<CompilationModeEnumForKM> _CompilationMode = null;
        internal static List<KnowledgeInterfaceLoadingResult> KnowledgeInterfacesLoadingResult = null;
        internal static bool NeedsRecalculateTermsIntegrity = false;
        internal static bool AnyKnowledgeInterfaceHasBeenLoaded = false;
        internal static MigratedDatabaseVerbose DbMigrationVerbose = null;
        /// <summary>
        /// When true, the next pass of Start's connection loop skips the dialog and reuses the
        /// previous connection data. Start clears it at the culture step after retrieval is
        /// created.
        /// </summary>
        internal static bool reConnectWithAnotherLanguage = false;
        /// <summary>
        /// Last ribbon window created by Start, exposed through LatestFluent; it is not cleared
        /// when that window closes.
        /// </summary>
        private static FluentRibbonKnowledgeMANAGERMenu latestFluent = null;
        /// <summary>
        /// Copied into each new ribbon window's TransformationTabSelected before the window is
        /// shown.
        /// </summary>
        internal static bool ReloadFromTransformationTab = false;
        /// <summary>
        /// Forces the connection dialog on the next pass even while reConnectWithAnotherLanguage is
        /// set. Start sets it after a failed user validation and clears it once the dialog has been
        /// shown.
        /// </summary>
        internal static bool showAgainConnection = false;
        /// <summary>
        /// Filled by reference from the compilation-mode reader in Main and used as the caption of
        /// most message boxes.
        /// </summary>
        private static string _AssemblyTitle;
        /// <summary>
        /// Switch-to-value map built by ParseCommandLine and read by the GetValueParameter
        /// overloads.
        /// </summary>
        private Dictionary<string, string> _commandParams;

        /// <summary>
        /// Banner images for the connection window. Main picks them by build variant, and
        /// ShowConnectionDialog_v14 overwrites both when called for SIP.
        /// </summary>
        internal static System.Drawing.Bitmap BannerImage = null;
        internal static System.Drawing.Bitmap BannerBackgroundImage = null;


        /// <summary>
        /// Full KM means LLevel is the full license; any other level, including DefaultLLevel, does
        /// not count.
        /// </summary>
        internal static bool IsFullKM()
        {
            return LLevel == Licenses.KnowledgeManagerFullLicense;
        }

        /// <summary>
        /// When the license is not full, shows an information box and returns false so the caller
        /// can stop the operation; otherwise returns true without any UI.
        /// </summary>
        internal static bool CheckFullKMForThisOperation()
        {
            bool toReturn = true;

            if(!IsFullKM())
            {
                toReturn = false;
                System.Windows.MessageBox.Show(Localizer.THIS_OPERATION_CAN_ONLY_BE_PERFORMED_WITH_FULL_KM_LICENSE, AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

            return toReturn;
        }

        /// <summary>
        /// True when the compilation mode lists Torvario or when the -t switch was given. A null or
        /// empty mode list counts as not containing Torvario.
        /// </summary>
        public static bool Torvario
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Torvario)) || _torvarioParam;
            }
        }

        /// <summary>
        /// Reading this property also stores the result in CAKEEngine.IsZaldatix, so it keeps the
        /// engine flag in step with CompilationsMode.
        /// </summary>
        public static bool Zaldatix
        {
            get
            {
                CAKEEngine.IsZaldatix = CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Zaldatix);
                return CAKEEngine.IsZaldatix;
            }
        }

        /// <summary>
        /// The simplified terms button is used by both Zaldatix and Ralsaren builds.
        /// </summary>
        public static bool UseSimplifiedTermsButton
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && (CompilationsMode.Contains(CompilationModeEnumForKM.Zaldatix) || CompilationsMode.Contains(CompilationModeEnumForKM.Ralsaren)));
            }
        }

        public static bool R_Plus
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.R_Plus));
            }
        }

        public static bool Technologic_Preview
        {
            get
            {
                return (CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Technologic_Preview));
            }
        }

        /// <summary>
        /// Like Zaldatix, this getter writes its result into CAKEEngine.IsRalsaren.
        /// </summary>
        public static bool Ralsaren
        {
            get
            {
                CAKEEngine.IsRalsaren = CompilationsMode != null && CompilationsMode.Count > 0 && CompilationsMode.Contains(CompilationModeEnumForKM.Ralsaren);
                return CAKEEngine.IsRalsaren;
            }
        }

        /// <summary>
        /// Reading this calls the Zaldatix and Ralsaren getters, so it also refreshes
        /// CAKEEngine.IsZaldatix and CAKEEngine.IsRalsaren.
        /// </summary>
        public static bool NormalKM
        {
            get
            {
                return !Zaldatix && !Ralsaren && !Torvario;
            }
        }

        /// <summary>
        /// The IMOLA variant of the program: the engine's flag, which the host sets.
        /// </summary>
        public static bool Imola
        {
            get { return CAKEEngine.IsImola; }
        }

        public static bool ZaldatixOrRalsaren
        {
            get
            {
                // Both getters run here, so reading this also rewrites both engine flags.
                return Zaldatix || Ralsaren;
            }
        }

        internal static List<CompilationModeEnumForKM> CompilationsMode
        {
            get { return _CompilationMode; }
            set { _CompilationMode = value; }
        }

        public bool IsAdmin
        {
            get
            {
                return _isAdmin;
            }
        }

        public static string Commercial_SW_Version
        {
            get
            {
                return CAKEEngine.Commercial_SW_Version;
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            try //parse compilation mode first thing so that AssemblyTitle gets filled properly
            {
                CompilationsMode = CompilationModeReader.ReadCompilationModeKMFromFile(ref _AssemblyTitle);
            } 
            catch(Exception e)
            {
                GenericLog.GetInstance().WriteException(e);
                // On any failure the exception is logged and the list holds NormalKM alone, which
                // makes every variant property false unless -t is given later.
                CompilationsMode = new List<CompilationModeEnumForKM>
                {
                    CompilationModeEnumForKM.NormalKM
                };
            }

            // The engine keeps its own copy of each mode flag. These are copied once, here, before
            // any engine is created. The Zaldatix and Ralsaren getters also rewrite the engine
            // flag every time they are read.
            try
            {
                // Any exception from these engine setters is swallowed, and startup continues.
                CAKEEngine.IsRalsaren = Ralsaren;
                CAKEEngine.IsZaldatix = Zaldatix;
                CAKEEngine.IsTorvario = Torvario;
                CAKEEngine.IsR_Plus = R_Plus;
            }
            catch (Exception) { }

            // Zaldatix is checked first, so a mode list naming both Zaldatix and Ralsaren gets the
            // Zaldatix banner. The two variants reuse one image as banner and background, while
            // the normal build uses a separate background.
            if (Zaldatix)
            {
                BannerImage = Resources.IconZaldatix2;
                BannerBackgroundImage = Resources.IconZaldatix2;
            }
            else if (Ralsaren)
            {
                BannerImage = Resources.KM_Ralsaren_leaf;
                BannerBackgroundImage = Resources.KM_Ralsaren_leaf;
            }
            else
            {
                BannerImage = Resources.knowledgeMANAGER;
                BannerBackgroundImage = Resources.header_left_to_right_50;
            }

            // WinForms requires these calls before any window is created, so they come before
            // Start.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Start runs the whole session loop and calls Application.Exit when it ends.
            AppInstance.Start(args);
        }

        public static Program AppInstance
        {
            get
            {
                return app;
            }
        }

        public static bool SetReloadFromTransformationTab
        {
            set { ReloadFromTransformationTab = value; }
        }

        internal static FluentRibbonKnowledgeMANAGERMenu LatestFluent
        {
            get { return latestFluent; }
        }


        /// <summary>
        /// Has two paths. When -af carries a value, only the administrative function runs.
        /// Otherwise an interactive loop runs until the connection dialog returns no connection or
        /// backToConnectionWindow is set. Each pass connects, validates the user, builds and loads
        /// the engine, shows the ribbon window, and then disposes what it created, so no engine
        /// carries over from one pass to the next.
        /// </summary>
        public void Start (string[] args) 
        {  
            System.Diagnostics.Stopwatch elapsedTime = new System.Diagnostics.Stopwatch();

            elapsedTime.Start();

            System.Diagnostics.Stopwatch elapsedTime2 = new System.Diagnostics.Stopwatch();

            bool isAdmin = false;
            _isAdmin = isAdmin;

            // Reset before parsing so that only this call's arguments, or the compilation mode,
            // decide Torvario.
            _torvarioParam = false;

            ParseCommandLine(args);

            // Sentinel that stays MinValue when -af is absent or blank. GetValueParameter still
            // returns true for a non-numeric value, and int.TryParse then writes 0: "-af x"
            // therefore runs function 0.
            int function = Int32.MinValue;
            
            if(!GetValueParameter(AdministrativeFunctionParam, ref function))
            {
                // The language read here is kept in lang and becomes the thread culture once
                // retrieval has been created.
                string lang = UILanguage.GetLanguage();

                UILanguage.ChangeLanguageUI(lang, true, false);

                bool returnDialogResults = false;
                DomainReuserConnectionData parameters = null;
                RqsConnectionsDataSet.RqsConnectionsRow connectionRow = null;
                bool backToConnectionWindow = false;
                bool errorOnIndexer = false;

                // The splash screen reads these static flags, so they are set before it is first
                // shown.
                SplashScreen.IsZaldatix = Zaldatix;
                SplashScreen.isRalsaren = Ralsaren;

                elapsedTime.Stop();
                SplashScreen.ShowSplashScreen(AppTypeEnum.KM, Resources.LoadingLicense);
                // Ralsaren builds skip the license check at startup. Every other build resolves
                // the stored license level and may show a borrow or expiry warning before the
                // connection dialog opens.
                if (!Ralsaren)
                {

                    // Times the startup license check; the elapsed value is logged later, and only
                    // when the chosen connection has verbose mode on.
                    elapsedTime2.Restart();
                    string appTitle = WindowExtension.GetCurrentExeTitle();
                    Privara.Logging.Log.AppName = appTitle;

                    Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
                    Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);

                    if (!string.IsNullOrWhiteSpace(lic.SelectedLevelKey))
                    {
                        // Looks the stored key up among all known levels. An unknown key falls
                        // back to DefaultLLevel, and an empty key leaves LLevel unchanged.
                        LLevel = Licenses.AllLicenses.Where(l => l.Key == lic.SelectedLevelKey).FirstOrDefault();

                        if(LLevel == null)
                        {
                            LLevel = DefaultLLevel;
                        }
                    }

                    CheckLicenseBorrowAndExpiration(LLevel);

                    elapsedTime2.Stop();
                }

                DataStore store = null;
                CAKEEngine engine = null;
                CAKERetrieval retrieval = null;
                Indexer indexer = null;
                DateTime indexerCreationDateTime = DateTime.MinValue;
                IndexerConfiguration indexerConfiguration = null;
                RetrievalConfiguration retrievalConfiguration = null;

                // Extra connections filled by CheckConnection. They are passed to user validation
                // and engine creation, and disconnected when validation fails or the session is
                // cleaned up.
                ICakeConnections aditionalConnections = null;

                do
                {
                    // On the first pass both flags are false, so the dialog is shown. When it is
                    // skipped, parameters keeps the previous pass's connection data.
                    if (!reConnectWithAnotherLanguage || showAgainConnection)
                    {
                        SplashScreen.SetStatus(Resources.LoadingConnectionForm);
                        // This overload drops the cancel and previous-step results, so a cancelled
                        // dialog appears here only as a null result, which ends the outer loop.
                        parameters = ShowConnectionDialog_v14(true, ref connectionRow);

                        if(showAgainConnection)
                        {
                            showAgainConnection = false;
                        }
                    }

                    if (parameters != null)
                    {
                        if (parameters.VerboseModeEnabled)
                        {
                            GenericLog.GetInstance().WriteCustomEntry(string.Format("Program.CheckLicenseBorrowAndExpiration: Elapsed time {0}s", elapsedTime2.Elapsed));
                        }

                        bool connected = false;
                        String operationMessage = null;

                        SplashScreen.ShowSplashScreen(AppTypeEnum.KM, Resources.Loading);

                        elapsedTime2.Restart();
                        // On failure, operationMessage carries the text shown in the else branch
                        // at the end of this block.
                        connected = Cake.ConnectionFactory.Factory.Factory.CheckConnection(parameters.ConnectionType, parameters.Server, parameters.DataBase,
                            parameters.User, parameters.Password, parameters.UseWindowsAuthentication, true, true, parameters.SecurityInformation, ref operationMessage, 
                            ref aditionalConnections);
                        elapsedTime2.Stop();

                        if (parameters.VerboseModeEnabled)
                        {
                            LogV15.GetInstance().WriteCustomEntry(string.Format("CakeConnections.CheckConnection: Elapsed time {0}s", elapsedTime2.Elapsed));
                        }

                        if (connected)
                        {
                            String licString = string.Empty;

                            // The license is read again after connecting. returnDialogResults,
                            // which gates engine creation below, comes from
                            // FeatureManager.SetLicenseSource; the warning branches leave it as it
                            // was.
                            if (Privara.Settings.BasicLicenseInfoXmlConfigurationFile.HasSettings)
                            {
                                Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
                                Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);

                                licString = lic.ToString();

                                if (!string.IsNullOrWhiteSpace(licString))
                                {
                                    returnDialogResults = FeatureManager.SetLicenseSource(lic);

                                    if (returnDialogResults)
                                    {
                                        if (!string.IsNullOrWhiteSpace(lic.SelectedLevelKey))
                                        {
                                            LLevel = Licenses.AllLicenses.Where(l => l.Key == lic.SelectedLevelKey).FirstOrDefault();

                                            if(LLevel == null)
                                            {
                                                LLevel = DefaultLLevel;
                                            }
                                        }

                                        // The resolved level's key becomes the engine-wide
                                        // license.
                                        CAKEEngine.GlobalLicense = LLevel.Key;
                                    }
                                    else
                                    {
                                        MessageBox.Show(FeatureManager.Global.GetErrorString(), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Localizer.LICENSE_INVALID_OR_EMPTY, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Localizer.LICENSE_SOURCE_NOT_FOUND, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // The Zaldatix schema migration runs before user validation, because
                            // validation reads user data through the same database.
                            if (Zaldatix)
                            {
                                SplashScreen.SetStatus(Resources.MigratingDatabaseSchema);
                                AutoMigrateDatabaseSchemaIfNeeded(connectionRow, parameters.VerboseModeEnabled);
                            }

                            bool needEngineToCreateUser = false;
                            elapsedTime2.Restart();
                            // Validation runs before any engine exists. When it fails but
                            // needEngineToCreateUser comes back true, the engine is still built,
                            // and the user is checked against the store further down.
                            bool isValid = ValidateUser(parameters, aditionalConnections, ref needEngineToCreateUser, ref isAdmin);
                            _isAdmin = isAdmin;
                            elapsedTime2.Stop();

                            if (parameters.VerboseModeEnabled)
                            {
                                GenericLog.GetInstance().WriteCustomEntry(string.Format("Program.ValidateUser: Elapsed time {0}s", elapsedTime2.Elapsed));
                            }

                            if ((!isValid) && (!needEngineToCreateUser))
                            {
                                if (aditionalConnections != null)
                                {
                                    aditionalConnections.DisconnectAditionalConnections();
                                    aditionalConnections = null;
                                }

                                MessageBox.Show(Localizer.CANNOT_VALIDATE_USER, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                                SplashScreen.CloseForm();
                                // Makes the next pass show the dialog again, even if a language
                                // reconnect is pending.
                                showAgainConnection = true;
                            }
                            else if (returnDialogResults)
                            {
                                try
                                {
                                    var settings = Settings.Default;

                                    SplashScreen.SetStatus(Resources.LoadingFromDatabase);

                                    elapsedTime2.Restart();

                                    // Creates the engine and indexer from the connection; the
                                    // actual loading happens in the retry loop below.
                                    DataStore.CreateCakeEngineWithConnectionFactory(parameters, aditionalConnections,
                                        settings.InitialIndexerConfiguration, true, true, ref engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, null);

                                    elapsedTime2.Stop();

                                    if (parameters.VerboseModeEnabled)
                                    {
                                        GenericLog.GetInstance().WriteCustomEntry(string.Format("DataStore.CreateCakeEngine: Elapsed time {0}s", elapsedTime2.Elapsed));
                                    }

                                    // These receive LoadCakeEngine's newAdminUser and
                                    // newAdminPassword outputs. A non-empty criticalErrorOnIndexer
                                    // later lets the session through without the store login
                                    // check.
                                    string criticalErrorOnIndexer = null;
                                    string recoverableErrorOnIndexer = null;
                                    StringBuilder loadingErrors = new StringBuilder();
                                    bool error = false;

                                    int loadCakeEngineAttemptsCount = 0;
                                    bool needsLanguage = false;
                                    errorOnIndexer = false;

                                    // Retry loop. A CakeEngineException that the engine can
                                    // resolve leads to another attempt. The counter rises before
                                    // each call and the loop continues while it is at most 10, so
                                    // it stops after the 11th attempt. An unresolved error, or a
                                    // null engine, stops it at once.
                                    do
                                    {
                                        try
                                        {
                                            loadCakeEngineAttemptsCount++;
                                            elapsedTime2.Restart();

                                            LoadCakeEngine(parameters, connectionRow, engine, ref indexer, ref indexerConfiguration, ref indexerCreationDateTime,
                                                out criticalErrorOnIndexer, out recoverableErrorOnIndexer, ref retrievalConfiguration, ref needsLanguage);

                                            elapsedTime2.Stop();

                                            if (parameters.VerboseModeEnabled)
                                            {
                                                GenericLog.GetInstance().WriteCustomEntry(string.Format("Program.LoadCakeEngine: Elapsed time {0}s", elapsedTime2.Elapsed));
                                            }

                                            // needsLanguage is the loader's backToConnectionWindow
                                            // result. Setting the flag skips retrieval and the
                                            // main window, and it ends the outer loop, so Start
                                            // falls through to Application.Exit.
                                            if (needsLanguage)
                                            {
                                                backToConnectionWindow = true;
                                            }

                                            // Errors the engine collected while loading are each
                                            // written out with whether SEM_ResolveError fixed
                                            // them, and are then cleared from the engine.
                                            List<SEM_ErrorInfo> appendedErrors = engine.SEM_AppendedErrors();

                                            if (appendedErrors != null && appendedErrors.Count > 0)
                                            {
                                                foreach (SEM_ErrorInfo errorToAppend in appendedErrors)
                                                {
                                                    loadingErrors.Append(errorToAppend.ToString());

                                                    bool errorResolved = engine.SEM_ResolveError(errorToAppend);

                                                    if (errorResolved)
                                                    {
                                                        loadingErrors.Append(" :").Append(Resources.ERROR_RESOLVED);
                                                    }
                                                    else
                                                    {
                                                        loadingErrors.Append(" :").Append(Resources.ERROR_RESOLVED_FAIL);
                                                    }

                                                    loadingErrors.AppendLine(string.Empty);
                                                }

                                                engine.ClearSemErrors();
                                            }

                                            error = false;
                                        }
                                        catch (CakeEngineException cakEx)
                                        {
                                            error = true;
                                            // A null engine cannot be asked to resolve anything,
                                            // so the error counts as unrecoverable.
                                            errorOnIndexer = engine == null;

                                            if (!errorOnIndexer)
                                            {
                                                SEM_ErrorInfo engineError = engine.SEM_ErrorHasOccurred();

                                                loadingErrors.AppendLine(cakEx.Message);

                                                bool errorResolved = engine.SEM_ResolveError(engineError);

                                                if (errorResolved)
                                                {
                                                    loadingErrors.Append(" :").Append(Resources.ERROR_RESOLVED);
                                                }

                                                // An error the engine could not resolve stops the
                                                // retries; a resolved one lets the loop try again.
                                                errorOnIndexer = !errorResolved;
                                            }
                                        }
                                    }
                                    while (error && !errorOnIndexer && loadCakeEngineAttemptsCount <= 10);

                                    if (errorOnIndexer)
                                    {
                                        loadingErrors.AppendLine(Resources.UNRECOVERABLE_ERROR_FOUND_WHILE_LOADING);
                                    }

                                    // This check uses the counter alone: once 11 attempts have
                                    // run, the limit message is added and errorOnIndexer is set.
                                    if (loadCakeEngineAttemptsCount > 10)
                                    {
                                        loadingErrors.AppendLine(Resources.MAX_LOADING_ATTEMPTS_LIMIT_REACHED);

                                        errorOnIndexer = true; //to force to exit from main if this happens after closing
                                    }

                                    // All collected text is logged. Text over 2000 characters goes
                                    // to the error window with no owner; shorter text goes to a
                                    // message box captioned with the full assembly name.
                                    if (loadingErrors.Length > 0)
                                    {
                                        LogV15.GetInstance().WriteCustomEntry(loadingErrors.ToString());

                                        if (loadingErrors.Length > 2000)
                                        {
                                            System.Windows.Window ownerNullWindow = null;
                                            KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(loadingErrors.ToString(), AssemblyTitle, ownerNullWindow, false);
                                        }
                                        else
                                        {
                                            MessageBox.Show(loadingErrors.ToString(), AssemblyName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }

                                        loadingErrors.Clear();
                                    }

                                    loadingErrors = null;

                                    if (!backToConnectionWindow && !errorOnIndexer)
                                    {
                                        SplashScreen.SetStatus(Resources.Loading);

                                        elapsedTime2.Restart();

                                        retrieval = DataStore.CreateCakeRetrieval(engine, settings.InitialRetrievalConfiguration);

                                        elapsedTime2.Stop();

                                        if (engine.Log)
                                        {
                                            GenericLog.GetInstance().WriteCustomEntry(string.Format("Program.DataStore.CreateCakeRetrieval: Elapsed time {0}s", elapsedTime2.Elapsed));
                                        }

                                        // The culture captured at the start of Start is applied
                                        // only on a normal pass. After a language reconnect the
                                        // culture is left as it is and the flag is cleared, so the
                                        // next pass shows the dialog again.
                                        if (!reConnectWithAnotherLanguage)
                                        {
                                            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(lang);
                                            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                                        }
                                        else
                                        {
                                            reConnectWithAnotherLanguage = false;
                                        }

                                        if (engine != null)
                                        {
                                            engine.IsConnectedInKM = true;
                                            SplashScreen.SetStatus(Resources.LoadingBusinessLayer);
                                            elapsedTime2.Restart();

                                            store = new DataStore(engine, retrieval, indexer, indexerConfiguration, indexerCreationDateTime, settings.EnableAudit);

                                            elapsedTime2.Stop();

                                            if (engine.Log)
                                            {
                                                GenericLog.GetInstance().WriteCustomEntry(string.Format("New DataStore: Elapsed time {0}s", elapsedTime2.Elapsed));
                                            }

                                            // Passes when the first validation succeeded.
                                            // Otherwise, when LoadCakeEngine reported no new admin
                                            // user, the login is checked against the store, which
                                            // also sets the active user. When it did report one,
                                            // the session is let through without that check.
                                            if (isValid || (string.IsNullOrWhiteSpace(criticalErrorOnIndexer) && ValidateUser(store, parameters) || !string.IsNullOrWhiteSpace(criticalErrorOnIndexer)))
                                            {
                                                SplashScreen.SetStatus(Resources.LoadingInitialArtifactsForZaldatix);
                                                elapsedTime2.Restart();
                                                store.Engine.LoadArtifactsForMultiLanguageTranslations();
                                                elapsedTime2.Stop();

                                                if (engine.Log)
                                                {
                                                    GenericLog.GetInstance().WriteCustomEntry(string.Format("LoadArtifactsForMultiLanguageTranslations: Elapsed time {0}s", elapsedTime2.Elapsed));
                                                }

                                                SplashScreen.SetStatus(Resources.CreatingMainForm);
                                                if (newForm)
                                                {
                                                    // When no active user is set and the login name
                                                    // cannot be made active, AD validation falls back to
                                                    // the current Windows identity's name.
                                                    if (store != null && store.Engine != null && store.Engine.ActiveUser == null && 
                                                        !store.Engine.SetActiveUserFromLogin(parameters.DomainReuserUser) && parameters.UseActiveDirectoryValidation)
                                                    {
                                                        WindowsIdentity currentUser = UsersRepository.GetCurrentUser();

                                                        if (currentUser != null)
                                                        {
                                                            store.Engine.SetActiveADUser(currentUser.Name);
                                                        }
                                                    }

                                                    FluentRibbonKnowledgeMANAGERMenu fluent = new FluentRibbonKnowledgeMANAGERMenu(isAdmin);

                                                    fluent.Init(store);

                                                    fluent.TransformationTabSelected = ReloadFromTransformationTab;
                                                    latestFluent = fluent;
                                                    bool? dialogResult = null;
                                                    bool argOutOfRangeException = false;
                                                    // ShowDialog is retried after an
                                                    // ArgumentOutOfRangeException, with the window
                                                    // hidden first. The cleanup in finally is skipped in
                                                    // that case, so the session objects stay alive for
                                                    // the retry.
                                                    do
                                                    {
                                                        try
                                                        {
                                                            dialogResult = fluent.ShowDialog();
                                                            argOutOfRangeException = false;
                                                        }
                                                        catch (ArgumentOutOfRangeException)
                                                        {
                                                            fluent.Hide();
                                                            argOutOfRangeException = true;
                                                        }
                                                        finally
                                                        {
                                                            if (!argOutOfRangeException)
                                                            {
                                                                // Cleanup after the window closes. Each step that
                                                                // can fail has its own try, so a failure is logged
                                                                // and the remaining steps still run. Service clients
                                                                // are destroyed before the store is disposed.
                                                                SplashScreen.SetStatus(Resources.RELEASECURRENTSESSIONSPLASHMESSAGE);
                                                                SplashScreen.ShowSplashScreen(AppTypeEnum.KM, Resources.RELEASECURRENTSESSIONSPLASHMESSAGE);
                                                                try
                                                                {
                                                                    fluent.DisposeSCMControls();
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    GenericLog.GetInstance().WriteException(e);
                                                                }

                                                                try
                                                                {
                                                                    fluent.DisposeMultiLanguage();
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    GenericLog.GetInstance().WriteException(e);
                                                                }

                                                                try
                                                                {
                                                                    if (fluent.AppDispatcher != null)
                                                                    {
                                                                        fluent.AppDispatcher = null; //To relase PrintPreview (it creates a new Dispatcher that we need to down ourself)
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {}
                                                                bool destroyServices = false;
                                                                if (store != null)
                                                                {        
                                                                    destroyServices = store.DestroyServiceClients();                                                                    
                                                                }

                                                                try
                                                                {
                                                                    // deactVerbose records that this session's engine
                                                                    // was disposed here; verbose mode is then switched
                                                                    // off, except in Zaldatix and Ralsaren builds.
                                                                    bool deactVerbose = false;
                                                                    if (store != null)
                                                                    {
                                                                        store.Dispose();
                                                                        store = null;
                                                                    }

                                                                    if (engine != null)
                                                                    {
                                                                        deactVerbose = true;
                                                                        engine.Dispose(true);
                                                                        engine = null;
                                                                    }

                                                                    if (aditionalConnections != null)
                                                                    {
                                                                        aditionalConnections.DisconnectAditionalConnections();
                                                                        aditionalConnections = null;
                                                                    }

                                                                    if (indexer != null)
                                                                    {
                                                                        indexer.Dispose();
                                                                        indexer = null;
                                                                    }

                                                                    if (indexerConfiguration != null)
                                                                    {
                                                                        indexerConfiguration.Dispose();
                                                                        indexerConfiguration = null;
                                                                    }

                                                                    if (retrieval != null)
                                                                    {
                                                                        retrieval.Dispose();
                                                                        retrieval = null;
                                                                    }

                                                                    if (retrievalConfiguration != null)
                                                                    {
                                                                        retrievalConfiguration.Dispose();
                                                                        retrievalConfiguration = null;
                                                                    }

                                                                    if(deactVerbose)
                                                                    {
                                                                        if (!ZaldatixOrRalsaren)
                                                                        {
                                                                            Cake.Utilities.WPFConnectionWindow.DeactivateVerboseMode();
                                                                        }
                                                                    }

                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    GenericLog.GetInstance().WriteException(ex);
                                                                }
                                                                // Forces a collection and waits for finalizers, so
                                                                // released session objects are finalised before the
                                                                // next pass.
                                                                GC.Collect();
                                                                GC.WaitForPendingFinalizers();
                                                                SplashScreen.CloseForm();
                                                            }
                                                        }
                                                    } while (argOutOfRangeException);

                                                    // After these lines backToConnectionWindow is false
                                                    // whatever the dialog returned, so the outer loop
                                                    // goes round again.
                                                    if (dialogResult != null && dialogResult == false)
                                                    {
                                                        backToConnectionWindow = true;
                                                    }

                                                    backToConnectionWindow = false;
                                                }
                                                else
                                                {
                                                    backToConnectionWindow = false;
                                                }
                                            }
                                            else
                                            {
                                                SplashScreen.CloseForm();
                                                MessageBox.Show(Localizer.CANNOT_VALIDATE_USER, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            }
                                        }
                                        else
                                        {
                                            SplashScreen.CloseForm();
                                            MessageBox.Show(String.Format(Localizer.CANNOT_CONNECTION_ENGINE, Localizer.NONE), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                                catch (LicenseException applLicenseException)
                                {
                                    LogV15.GetInstance().WriteException(applLicenseException);
                                    MessageBox.Show(applLicenseException.Message, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                catch (Exception ex)
                                {
                                    LogV15.GetInstance().WriteException(ex);
                                    MessageBox.Show(String.Format(Localizer.CANNOT_SHOW_KNOWLEDGE_MANAGER, LogV15.GetInstance().GetLogPath()), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                finally
                                {
                                    // Second cleanup for paths that never reached the
                                    // ribbon-window cleanup. That cleanup sets these locals to
                                    // null, so nothing here is disposed twice.
                                    SplashScreen.CloseForm();

                                    if (engine != null)
                                    {
                                        engine.Dispose(true);
                                        engine = null;
                                    }

                                    if (indexer != null)
                                    {
                                        indexer.Dispose();
                                        indexer = null;
                                    }

                                    if (indexerConfiguration != null)
                                    {
                                        indexerConfiguration.Dispose();
                                        indexerConfiguration = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Connection failed: the message includes the text CheckConnection
                            // returned, and the loop then reopens the dialog.
                            MessageBox.Show(String.Format(Localizer.CANNOT_CONNECTION_ENGINE, operationMessage), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            SplashScreen.CloseForm();
                        }
                    }

                } while (parameters != null && !backToConnectionWindow);
            }
            else
            {
                // Administrative path: no dialog, splash screen or UI language setup runs.
                PerformAdministrativeFunctions(function, args);
            }

            Application.Exit();
        }

        /// <summary>
        /// Shows the license level's borrow or expiry message, unless an earlier call stored a
        /// hide-until date that is still in the future; an empty or unparsable stored date is
        /// ignored. When stored license info exists, it is first passed to FeatureManager. The date
        /// returned by ShowBorrowOrExpirationMessage is saved as the new hide-until date only when
        /// the level also asks for the expiration message.
        /// </summary>
        private static void CheckLicenseBorrowAndExpiration(Privara.Licensing.UI.LicenseLevel licLevel)
        {
            Privara.Settings.BaseXmlConfigurationFile.Open(true);

            string hideDateString = Privara.Settings.BaseXmlConfigurationFile.GetSetting("_Privara.KmHideDateWarning", string.Empty, true);

            Privara.Settings.BaseXmlConfigurationFile.Close();

            DateTime hideDate;

            if (!string.IsNullOrWhiteSpace(hideDateString) && DateTime.TryParse(hideDateString, out hideDate))
            {
                if (DateTime.Now < hideDate)
                {
                    return;
                }
            }

            Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();

            if (Privara.Settings.BasicLicenseInfoXmlConfigurationFile.HasSettings)
            {
                Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);

                string licString = lic.ToString();

                if (!string.IsNullOrWhiteSpace(licString))
                {
                    FeatureManager.SetLicenseSource(lic);
                }
            }

            if (licLevel != null)
            {
                bool shouldShowMessageForExpirationDate = false;

                DateTime? result = licLevel.ShowBorrowOrExpirationMessage(ref shouldShowMessageForExpirationDate);

                if (result.HasValue && shouldShowMessageForExpirationDate)
                {
                    Privara.Settings.BaseXmlConfigurationFile.Open(true);
                    Privara.Settings.BaseXmlConfigurationFile.WriteSetting("_Privara.KmHideDateWarning", result.ToString(), true);
                    Privara.Settings.BaseXmlConfigurationFile.Save();
                    Privara.Settings.BaseXmlConfigurationFile.Close();
                }
            }
        }

        private static string Dap()
        {
            return "AdminAdmin";
        }

        /// <summary>
        /// Forwards every argument unchanged to LoadOrCreateLanguageAndLoadEngine. Start passes
        /// criticalErrorOnIndexer and recoverableErrorOnIndexer as the two out parameters, so they
        /// receive the new admin user and password.
        /// </summary>
        private static void LoadCakeEngine(DomainReuserConnectionData domainReuserConnectionParameters, RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow, CAKEEngine engine,
            ref Indexer indexer, ref IndexerConfiguration indexerConfiguration, ref DateTime indexerCreationDateTime, out string newAdminUser, out string newAdminPassword, 
            ref RetrievalConfiguration retrievalConfiguration, ref bool backToConnectionWindow)
        {
            LoadOrCreateLanguageAndLoadEngine(domainReuserConnectionParameters, selectedConnectionRow, engine, ref indexer, ref indexerConfiguration, ref indexerCreationDateTime, 
                out newAdminUser, out newAdminPassword, ref retrievalConfiguration, ref backToConnectionWindow);
        }

        /// <summary>
        /// Loads the engine, choosing a working language first when the connection has none.
        /// Existing data takes its language from settings (Zaldatix) or from the first affix set.
        /// An empty database opens a language picker and then creates affixes and users. Setting
        /// backToConnectionWindow makes Start return to the connection dialog.
        /// </summary>
        private static void LoadOrCreateLanguageAndLoadEngine(DomainReuserConnectionData domainReuserConnectionParameters, RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow, 
            CAKEEngine engine, ref Indexer indexer, ref IndexerConfiguration indexerConfiguration, ref DateTime indexerCreationDateTime, out string newAdminUser, 
            out string newAdminPassword, ref RetrievalConfiguration retrievalConfiguration, ref bool backToConnectionWindow)
        {
            newAdminUser = null;
            newAdminPassword = null;

            // ShowConnectionDialog_v14 leaves Language null in every connection it builds, so this
            // branch chooses the language; the else branch loads directly with the known language
            // code.
            if (domainReuserConnectionParameters.Language == null)
            {
                // Torvario builds skip loading retrieval hashes and checking metrics when deleting
                // terms.
                engine.MustLoadHashesForRetrieval = !Torvario;
                engine.MustCheckMetricsWhenDeletingTerms = !Torvario;
                // General elements are loaded before the migration and the language lookups below,
                // all of which take this engine.
                engine.LoadGeneralElements();

                if (Zaldatix)
                {
                    SplashScreen.SetStatus(Resources.MigratingDatabaseVersion);
                    AutoMigrateDatabaseDataAndVersionIfNeeded(selectedConnectionRow, engine, domainReuserConnectionParameters.VerboseModeEnabled);
                }

                if(Zaldatix)
                {
                    Language langFromSettings = MultiLanguageConfigurationWindow.GetWorkingLanguageFromSettings(engine);

                    if (langFromSettings == null)
                    {
                        SplashScreen.CloseForm();

                        MultiLanguageConfigurationWindow langConfiguratorWindow = new MultiLanguageConfigurationWindow();
                        langConfiguratorWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        langConfiguratorWindow.Init(null, engine);

                        bool? langConfResult = langConfiguratorWindow.ShowDialog();

                        if(langConfResult.HasValue && langConfResult.Value)
                        {
                            SplashScreen.ShowSplashScreen(AppTypeEnum.KM);

                            engine.WorkingLanguage = langConfiguratorWindow.WorkingLangInViewModel;

                            domainReuserConnectionParameters.Language = engine.WorkingLanguage;
                        }
                        else
                        {
                            backToConnectionWindow = true;
                        }
                    }
                    else
                    {
                        engine.WorkingLanguage = langFromSettings;

                        domainReuserConnectionParameters.Language = engine.WorkingLanguage;
                    }

                    // Runs in both Zaldatix branches with language code 0 and the first flag
                    // false, including after the picker was cancelled.
                    DataStore.LoadCreatedEngine(0, Settings.Default.InitialIndexerConfiguration, Settings.Default.InitialRetrievalConfiguration,
                        false, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);

                    if (engine.Users != null && engine.Users.Values.Count == 0)
                    {
                        // Users are created only when the loaded engine has none.
                        // CreateAllKnownUsers receives the ciphered form of Dap's value and may
                        // fill newAdminUser; newAdminPassword is then reset to the plain value for
                        // the caller.
                        newAdminPassword = Cryptography.CiphString(Dap());

                        engine.CreateAllKnownUsers(ref newAdminUser, ref newAdminPassword);

                        newAdminPassword = Dap();
                    }
                }
                else
                {
                    if (engine.Affixes != null && engine.Affixes.Count > 0)
                    {
                        // Existing data takes the language of the first affix in the dictionary's
                        // enumeration order.
                        engine.WorkingLanguage = engine.Affixes.Values.First().Language;

                        DataStore.LoadCreatedEngine(0, Settings.Default.InitialIndexerConfiguration,
                        Settings.Default.InitialRetrievalConfiguration, false, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);

                        if (engine.Users != null && engine.Users.Values.Count == 0)
                        {
                            newAdminPassword = Cryptography.CiphString(Dap());

                            engine.CreateAllKnownUsers(ref newAdminUser, ref newAdminPassword);

                            newAdminPassword = Dap();
                        }
                    }
                    else
                    {
                        // Empty database: all known languages are created so the picker can offer
                        // them. The splash screen is closed while the modal picker is open and
                        // reopened after OK.
                        engine.CreateAllKnownCakeLanguages();

                        Cake.Utilities.LanguageConfigurator configurator = new Cake.Utilities.LanguageConfigurator();

                        configurator.Init(engine.Languages, Resources.knowledgeMANAGERIcon, true);

                        SplashScreen.CloseForm();

                        if (configurator.ShowDialog() == DialogResult.OK)
                        {
                            SplashScreen.ShowSplashScreen(AppTypeEnum.KM);

                            engine.WorkingLanguage = engine.Languages[configurator.SelectedConfiguration];

                            domainReuserConnectionParameters.Language = engine.WorkingLanguage;

                            // Affixes are created for the picked language. The engine then loads
                            // with that language's code and the first flag true, and users are
                            // created without checking whether any exist. Any result other than OK
                            // leaves Language null and loads nothing.
                            engine.CreateAllKnownAffixes(engine.WorkingLanguage, false);

                            DataStore.LoadCreatedEngine(engine.WorkingLanguage.JC, Settings.Default.InitialIndexerConfiguration, Settings.Default.InitialRetrievalConfiguration,
                                true, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);

                            newAdminPassword = Cryptography.CiphString(Dap());

                            engine.CreateAllKnownUsers(ref newAdminUser, ref newAdminPassword);

                            newAdminPassword = Dap();
                        }
                    }

                    // For Ralsaren, if no other visible languages are stored yet, English, Spanish
                    // and Portuguese are stored, minus whichever one the working language already
                    // is. For example, a Spanish working language stores English and Portuguese.
                    if (Ralsaren && !MultiLanguageConfigurationWindow.IsThereAnyVisibleLanguageFromSettings(engine))
                    {
                        List<int> languagesJcForMultilanguages = new List<int>();

                        //Insert the english/spanish/portuguese language as chosen default in Configuration
                        if (engine.WorkingLanguage != null)
                        {
                            if (!engine.WorkingLanguage.IsAnyKindOfEnglish)
                            {
                                languagesJcForMultilanguages.Add(engine.EnglishLanguage.JC);
                            }

                            if (!engine.WorkingLanguage.IsAnyKindOfSpanish)
                            {
                                languagesJcForMultilanguages.Add(engine.EspanyolLanguage.JC);
                            }

                            if (!engine.WorkingLanguage.IsAnyKindOfPortuguese)
                            {
                                languagesJcForMultilanguages.Add(engine.PortugueseLanguage.JC);
                            }

                            MultiLanguageConfigurationWindow.StoreOtherVisibleLanguagesInSettings(languagesJcForMultilanguages);
                        }
                    }
                }
            }
            else
            {
                // Known language: the engine loads straight away with its code, and no users or
                // affixes are created.
                DataStore.LoadCreatedEngine(domainReuserConnectionParameters.Language.JC, Settings.Default.InitialIndexerConfiguration, Settings.Default.InitialRetrievalConfiguration,
                    true, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);
            }
        }

        /// <summary>
        /// Shows the connection dialog without the previous-step button and without updating the
        /// last connected item. Returns null on cancel, on abort, or when no row was opened; cancel
        /// is set only when the window was closed without an OK result.
        /// </summary>
        public static DomainReuserConnectionData GetNewConnectionFromConnectionWindow(bool otherConnectionInKMForCopyTo, ref bool cancel, 
            ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow)
        {
            bool previousStep = false;
            DomainReuserConnectionData result = ShowConnectionDialog_v14(otherConnectionInKMForCopyTo, false, false, ref previousStep, ref cancel, ref selectedConnectionRow);
            
            return result;
        }

        /// <summary>
        /// Alternates between the connection dialog and engine creation until an engine is built,
        /// the dialog returns no connection, or the user asks for the previous step. Success
        /// returns true with DialogResult.OK; the previous step returns true with
        /// DialogResult.Retry; a cancel also returns true and leaves dialogResult untouched. A
        /// failed load with error text shows that text and reopens the dialog, and an exception is
        /// logged and likewise reopens it.
        /// </summary>
        public static bool GetAnotherEngineFromNewConnectionForm(System.Windows.Window form, bool loadGeneralElements, bool databaseCleared,
            bool previousStepVisible, bool updateLastConnectedItem, CAKEEngine myEngine, bool copyingV16, bool showSplashAndNotification, ref CAKEEngine otherEngine,
            ref DialogResult dialogResult, ref bool errorMessageDisplayedWithinThisFunction, ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnection,
            int defaultInitialIndexerConfiguration = 0, int defaultInitialRetrievalConfiguration = 0, RQSApp app = RQSApp.KM)
        {
            bool response = false;
            DomainReuserConnectionData parameters = null;


            otherEngine = null;

            CAKERetrieval retrieval = null;
            Indexer indexer = null;
            IndexerConfiguration indexerConfiguration = null;
            RetrievalConfiguration retrievalConfiguration = null;
            String errors = null;

            bool cancel = false;
            bool previousStep = false;

            do
            {
                errorMessageDisplayedWithinThisFunction = false;

                try
                {
                    // Reset on each pass because the dialog writes it by reference.
                    selectedConnection = null;

                    parameters = ShowConnectionDialog_v14(true, previousStepVisible, updateLastConnectedItem, ref previousStep, ref cancel, ref selectedConnection, app);

                    if(cancel)
                    {
                        response = true;
                    }

                    if (parameters != null)
                    {
                        if (showSplashAndNotification)
                        {
                            if (app == RQSApp.SIP)
                            {
                                SplashScreen.ShowSplashScreen(AppTypeEnum.Xat, Resources.LoadingEngine);
                                System.Windows.Forms.Application.DoEvents(); //Required since splash is not created from the ControllerXAT object (since the controller copies the engine from there)
                            }
                            else if(app==RQSApp.KM)
                            {
                                SplashScreen.ShowSplashScreen(AppTypeEnum.KM, Resources.LoadingEngine);
                                System.Windows.Forms.Application.DoEvents(); //Required since splash is not created from the ControllerXAT object (since the controller copies the engine from there)
                            }
                        }

                        DateTime dateTime = DateTime.MinValue;

                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                        try
                        {
                            // The caller's defaults are overwritten from settings, and 0 is used
                            // when reading a setting throws.
                            defaultInitialIndexerConfiguration = Settings.Default.InitialIndexerConfiguration;
                        }
                        catch
                        {
                            defaultInitialIndexerConfiguration = 0;
                        }


                        try
                        {
                            defaultInitialRetrievalConfiguration = Settings.Default.InitialRetrievalConfiguration;
                        }
                        catch
                        {
                            defaultInitialRetrievalConfiguration = 0;
                        }

                        DataStore.CreateCakeEngineAndLoad(parameters, defaultInitialIndexerConfiguration, defaultInitialRetrievalConfiguration, loadGeneralElements, false, databaseCleared, myEngine, copyingV16, false,
                            ref otherEngine, ref retrieval, ref indexerConfiguration, ref indexer, ref dateTime, ref errors, ref retrievalConfiguration, null);

                        System.Windows.Input.Mouse.OverrideCursor = null;
                        // Success is judged by whether an engine came back, not by the errors
                        // text.
                        response = otherEngine != null;
                        if(showSplashAndNotification)
                        {
                            SplashScreen.CloseForm();
                            System.Threading.Thread.Sleep(100);
                        }

                        if (response)
                        {
                            dialogResult = DialogResult.OK;
                        }
                        else if (!string.IsNullOrWhiteSpace(errors))
                        {
                            errorMessageDisplayedWithinThisFunction = true;

                            MessageBox.Show(errors, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            errors = null;
                        }
                    }
                    else
                    {
                        // No connection and a previous-step request: the caller gets true with
                        // Retry, and the loop ends because previousStep is set.
                        if(previousStep)
                        {
                            response = true;
                            dialogResult = DialogResult.Retry;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    response = false;
                }
                finally
                {
                    if (showSplashAndNotification)
                    {
                        SplashScreen.CloseForm();
                        System.Threading.Thread.Sleep(100);
                    }
                }

            } while (otherEngine == null && parameters != null && !previousStep);

            return response;
        }

        /// <summary>
        /// Second login check, run by Start after the engine is loaded: the password must match in
        /// the store, and the login must become the engine's active user. When AuditIUD is set,
        /// store.AuditLogin is called for the user. Any exception is logged and gives false.
        /// </summary>
        private bool ValidateUser(DataStore store, DomainReuserConnectionData domainReuserConnectionParameters)
        {
            bool valid = false;
            try
            {
                if (store != null && domainReuserConnectionParameters != null)
                {
                    valid = store.Users.ValidateUserLogin(domainReuserConnectionParameters.DomainReuserUser,
                        domainReuserConnectionParameters.DomainReuserPassword);
                    if (valid)
                    {
                        valid = store.Engine.SetActiveUserFromLogin(domainReuserConnectionParameters.DomainReuserUser);
                        if (valid && store.Engine.AuditIUD)
                        {
                            valid = store.AuditLogin(domainReuserConnectionParameters.DomainReuserUser);
                            valid = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Zaldatix schema migration before user validation. It only runs when the database reports
        /// a version. The connection and factory opened here are always closed, and errors are only
        /// logged, so startup continues on the old schema.
        /// </summary>
        internal static void AutoMigrateDatabaseSchemaIfNeeded(RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow, bool logTime)
        {
            if (selectedConnectionRow != null)
            {
                System.Diagnostics.Stopwatch elapsedTime = new System.Diagnostics.Stopwatch();
                elapsedTime.Start();

                IDbConnection conn = null;
                ICakeConnections connFact = null;

                try
                {
                    bool sqliteNotFound = false;
                    int timeout = 0;

                    // GetVersion also reports sqliteNotFound and a timeout; the timeout is passed
                    // on to the migration.
                    var dbVerRet = CAKEEngine.GetVersion(selectedConnectionRow, ref sqliteNotFound, ref timeout);

                    if (dbVerRet != null && !string.IsNullOrWhiteSpace(dbVerRet.DbVersion))
                    {
                        connFact = CAKEEngine.CreateConnFactFromConnectionParams(selectedConnectionRow, ref conn, ref sqliteNotFound);

                        if (connFact != null)
                        {
                            string errors = string.Empty;

                            CakeMigrationTool migToll = new CakeMigrationTool();
                            migToll.Init();

                            migToll.MigrateSchemaToLatestIfNeeded(dbVerRet.DbVersion, timeout, connFact, selectedConnectionRow.DbType, ref errors);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
                finally
                {
                    if (conn != null)
                    {
                        try
                        {
                            conn.Close();
                        }
                        catch
                        { }
                        finally
                        {
                            conn = null;
                        }
                    }

                    if (connFact != null)
                    {
                        try
                        {
                            connFact.DisconnectAditionalConnections();
                        }
                        catch
                        { }
                        finally
                        {
                            connFact = null;
                        }
                    }

                    elapsedTime.Stop();

                    if(logTime)
                    {
                        GenericLog.GetInstance().WriteCustomEntry(string.Format("AutoMigrateDatabaseSchemaIfNeeded: Elapsed time {0}s", elapsedTime.Elapsed));
                    }
                }
            }
        }

        /// <summary>
        /// Zaldatix data migration on an engine that is already loaded. The version is read before
        /// and after the migration; when both are present and differ ignoring case,
        /// DbMigrationVerbose records the old and new versions, and otherwise it is left as it was.
        /// A null row skips everything, exceptions are only logged, and elapsed time is logged when
        /// logTime is set.
        /// </summary>
        internal static void AutoMigrateDatabaseDataAndVersionIfNeeded(RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow, CAKEEngine loadedEngine, bool logTime)
        {
            if (selectedConnectionRow != null)
            {
                System.Diagnostics.Stopwatch elapsedTime = new System.Diagnostics.Stopwatch();
                elapsedTime.Start();

                try
                {
                    bool sqliteNotFound = false;
                    int timeout = 0;

                    var dbVerRet = CAKEEngine.GetVersion(selectedConnectionRow, ref sqliteNotFound, ref timeout);

                    if (dbVerRet != null && !string.IsNullOrWhiteSpace(dbVerRet.DbVersion))
                    {
                        string errors = string.Empty;

                        CakeMigrationTool migToll = new CakeMigrationTool();
                        migToll.Init();

                        migToll.MigrateDataAndUpdateVersionToLatestIfNeeded(dbVerRet.DbVersion, timeout, loadedEngine, selectedConnectionRow.DbType, ref errors);

                        var dbVerRetAfter = CAKEEngine.GetVersion(selectedConnectionRow, ref sqliteNotFound, ref timeout);

                        if(dbVerRetAfter != null && !string.IsNullOrWhiteSpace(dbVerRetAfter.DbVersion) && string.Compare(dbVerRet.DbVersion, dbVerRetAfter.DbVersion, true) != 0)
                        {
                            DbMigrationVerbose = new MigratedDatabaseVerbose(dbVerRet.DbVersion, dbVerRetAfter.DbVersion);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
                finally
                {
                    elapsedTime.Stop();

                    if (logTime)
                    {
                        GenericLog.GetInstance().WriteCustomEntry(string.Format("AutoMigrateDatabaseDataAndVersionIfNeeded: Elapsed time {0}s", elapsedTime.Elapsed));
                    }
                }
            }
        }

        /// <summary>
        /// First user check, made before any engine exists. Without AD validation, the repository
        /// checks name and password through the connection factory and may ask for the engine to
        /// create the user. With AD validation, LDAP decides and needEngineToCreateUser is forced
        /// to false.
        /// </summary>
        private bool ValidateUser(DomainReuserConnectionData domainReuserConnectionParameters, Cake.IConnectionFactory.ICakeConnections connnectionFactory,
            ref bool needEngineToCreateUser, ref bool isAdmin)
        {
            bool valid = false;

            SplashScreen.SetStatus(Resources.ValidatingUserCredentials);

            if (!domainReuserConnectionParameters.UseActiveDirectoryValidation)
            {
                valid = UsersRepository.ValidateUser(connnectionFactory, domainReuserConnectionParameters.DomainReuserUser, domainReuserConnectionParameters.DomainReuserPassword, ref needEngineToCreateUser, ref isAdmin);                
            }
            else
            {
                needEngineToCreateUser = false;

                valid = UsersRepository.ValidateLdap(domainReuserConnectionParameters, ref isAdmin);
            }

            return valid;
        }

        /// <summary>
        /// Returns the configuration file path for the given user level; when opening it throws a
        /// ConfigurationException, the file name reported by the exception is returned instead.
        /// </summary>
        public static string GetDefaultExeConfigPath(ConfigurationUserLevel userLevel)
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(userLevel);

                return config.FilePath;
            }
            catch (ConfigurationException cfgEx)
            {
                return cfgEx.Filename;
            }
        }

        /// <summary>
        /// Short form used by Start: no copy-to mode and no previous-step button, and the cancel
        /// and previous-step results are dropped.
        /// </summary>
        private static DomainReuserConnectionData ShowConnectionDialog_v14(bool updateLastConnectedItem, ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow)
        {
            bool previousStepVisible = false;
            bool cancel = false;

            return ShowConnectionDialog_v14(false, false, updateLastConnectedItem, ref previousStepVisible, ref cancel, ref selectedConnectionRow);
        }

        /// <summary>
        /// Shows the WPF connection window until it closes with anything other than a language
        /// change. An OK result with Retry and no new language builds connection data from the
        /// opened row. OK with a new language switches the UI language and reopens the window. OK
        /// with Abort sets previousStep, and any other close sets cancel. Returns null unless a row
        /// was opened.
        /// </summary>
        private static DomainReuserConnectionData ShowConnectionDialog_v14(bool otherConnectionInKMForCopyTo, bool previousStepVisible, bool updateLastConnectedItem, ref bool previousStep /* used to tell the calling method to show the connection window again, just after it has been closed*/, 
            ref bool cancel, ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow, RQSApp app = RQSApp.KM)
        {
            Cake.Utilities.WPFConnectionWindow connectionWindow;

            DomainReuserConnectionData result = null;

            bool canRememberPassword = Settings.Default.CanRememberCredentials;

            string validationSystem = ReadValidationSystemConfigurationValue();
            string adUser = String.Empty;
            string adComputer = String.Empty;
            // AD validation is on when the stored setting equals the AD value ignoring case, so
            // "ad" also counts; the current AD user and computer names are then passed to the
            // window.
            bool useActiveDirectoryValidation = String.Compare(validationSystem, ValidationSystemConfigADValue, true) == 0;

            if (useActiveDirectoryValidation)
            {
                adUser = UsersRepository.GetCurrentUser().Name;
                adComputer = UsersRepository.GetComputerName();
            }

            bool recall = false;
            do
            {
                recall = false;

                bool allowCopyToNewFolder = true;
                bool allowShowLicenseMenu = true;

                if (app == RQSApp.SIP)
                {
                    allowCopyToNewFolder = false;
                    allowShowLicenseMenu = false;
                    // SIP reuses this dialog with images read through reflection from static
                    // property getters on the entry assembly's Xat.Client.Program type;
                    // copy-to-new-folder and the license menu are turned off for it.
                    BannerImage = (System.Drawing.Bitmap)Assembly.GetEntryAssembly().GetType("Xat.Client.Program").GetProperty("getBitmapSIPICON").GetMethod.Invoke(null,null);
                    BannerBackgroundImage = (System.Drawing.Bitmap)Assembly.GetEntryAssembly().GetType("Xat.Client.Program").GetProperty("getBitmapSIPBANNER").GetMethod.Invoke(null,null);
                }

                // The window class reads these static flags, so they are set before construction.
                Cake.Utilities.WPFConnectionWindow.IsZaldatix = Zaldatix;
                Cake.Utilities.WPFConnectionWindow.IsRalsaren = Ralsaren;
                connectionWindow = new Cake.Utilities.WPFConnectionWindow();

                connectionWindow.Init(canRememberPassword, SystemColors.Info, allowCopyToNewFolder, true, false, allowShowLicenseMenu, otherConnectionInKMForCopyTo, Settings.Default.UILanguage, typeof(About.About),
                    Settings.Default.HelpFileName, Settings.Default.HelpFirstPage.ToString(), () => { TestLicenseUtils.TestLicense_KM(); },
                    useActiveDirectoryValidation, adUser, adComputer, previousStepVisible, updateLastConnectedItem, string.Empty, app == RQSApp.SIP);

                if (Zaldatix)
                {
                    connectionWindow.Icon = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Resources.IconZaldatix2);
                }
                else if(Ralsaren)
                {
                    connectionWindow.Icon = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Resources.iconKnowledgeManager_Ralsaren);
                }
                else
                {
                    connectionWindow.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(Resources.knowledgeMANAGERIcon);
                }

                connectionWindow.BannerImage = BannerImage;

                if (app == RQSApp.SIP)
                {
                    connectionWindow.BannerBackgroundImage = BannerBackgroundImage;
                }

                SplashScreen.CloseForm();

                DXGridDataController.DisableThreadingProblemsDetection = true;
                connectionWindow.Topmost = false;
                bool? resulBoolX = connectionWindow.ShowDialog();

                if (resulBoolX != null && resulBoolX == true)
                {
                    if (connectionWindow.Action == System.Windows.Forms.DialogResult.Retry && string.IsNullOrWhiteSpace((connectionWindow).NewLanguage))
                    {
                        selectedConnectionRow = connectionWindow.OpenedConnection;

                        if (selectedConnectionRow != null)
                        {
                            // Language is left null so that LoadOrCreateLanguageAndLoadEngine
                            // chooses it.
                            result = new DomainReuserConnectionData();
                            result.ConnectionType = selectedConnectionRow.DbType;
                            result.Server = selectedConnectionRow.DbServer;
                            result.DataBase = selectedConnectionRow.DbName;
                            result.User = selectedConnectionRow.DbUser;
                            result.Password = selectedConnectionRow.PlainPassword;
                            result.UseWindowsAuthentication = selectedConnectionRow.UseWindowsAuthentication;
                            result.Language = null;
                            result.DomainReuserUser = connectionWindow.ProductUser;
                            result.DomainReuserPassword = connectionWindow.ProductPlainPassword;
                            result.UseActiveDirectoryValidation = useActiveDirectoryValidation;

                            result.VerboseModeEnabled = connectionWindow.VerboseModeEnabled;

                            result.SecurityInformation = selectedConnectionRow.SecurityInformation;
                        }
                    }
                    else if (connectionWindow.Action == System.Windows.Forms.DialogResult.Retry && !string.IsNullOrWhiteSpace((connectionWindow).NewLanguage))
                    {
                        // The UI language changes first, and recall then rebuilds the window so
                        // the new language shows.
                        UILanguage.ChangeLanguageUIForKM(connectionWindow.NewLanguage, false);
                        recall = true;
                    }
                    else
                        if(connectionWindow.Action == System.Windows.Forms.DialogResult.Abort)
                        {
                            // Abort tells the caller to go back a step; result stays null.
                            previousStep = true;
                        }
                }
                else //then the button 'Cancel' has been clicked.
                {
                    cancel = true;
                }

            } while (recall);
            
            return result;
        }

        internal static string ReadValidationSystemConfigurationValue()
        {
            Privara.Settings.BaseXmlConfigurationFile.Open(false);
            // Returns the stored value, or ValidationSystemConfigDefaultValue when none is stored.
            string validationSystem = Privara.Settings.BaseXmlConfigurationFile.GetSetting(ValidationSystemConfigKey, ValidationSystemConfigDefaultValue, false);
            Privara.Settings.BaseXmlConfigurationFile.Close();

            return validationSystem;
        }

        public static void OpenLogFile(System.Windows.Window owner)
        {
            OpenLogFile(null, owner);
        }

        public static void OpenLogFile(System.Windows.Forms.Form owner)
        {
            OpenLogFile(owner, null);
        }

        /// <summary>
        /// Flushes the log so the opened file is current, then opens it with the shell. On failure
        /// a warning is shown on each owner that is not null, so a call with both owners null fails
        /// silently.
        /// </summary>
        public static void OpenLogFile(System.Windows.Forms.Form form, System.Windows.Window owner)
        {
            try
            {
                LogV15.GetInstance().Flush();
                System.Diagnostics.Process.Start(LogV15.GetInstance().GetLogPath());
            }
            catch (Exception)
            {
                if (form != null)
                {
                    MessageBox.Show(form, String.Format(Localizer.CANNOT_OPEN_LOG_FILE_FORMAT, LogV15.GetInstance().GetLogPath()), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (owner != null)
                {
                    System.Windows.MessageBox.Show(owner, String.Format(Localizer.CANNOT_OPEN_LOG_FILE_FORMAT, LogV15.GetInstance().GetLogPath()), AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
            }
        }

        public static void OpenDirectoryAssemblyFolder(System.Windows.Window owner, bool showCopyToLogsFolder)
        {
            OpenDirectoryAssemblyFolder(null, owner, showCopyToLogsFolder);
        }

        public static void OpenDirectoryAssemblyFolder(System.Windows.Forms.Form owner, bool showCopyToLogsFolder)
        {
            OpenDirectoryAssemblyFolder(owner, null, showCopyToLogsFolder);
        }

        /// <summary>
        /// Same pattern as OpenLogFile, but opens the path from GenericLog.GetExecutingLogs; the
        /// failure message still names the log file path.
        /// </summary>
        public static void OpenDirectoryAssemblyFolder(System.Windows.Forms.Form form, System.Windows.Window owner, bool showCopyToLogsFolder)
        {
            try
            {
                LogV15.GetInstance().Flush();
                System.Diagnostics.Process.Start(GenericLog.GetExecutingLogs(showCopyToLogsFolder));
            }
            catch (Exception)
            {
                if (form != null)
                {
                    MessageBox.Show(form, String.Format(Localizer.CANNOT_OPEN_LOG_FILE_FORMAT, LogV15.GetInstance().GetLogPath()), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (owner != null)
                {
                    System.Windows.MessageBox.Show(owner, String.Format(Localizer.CANNOT_OPEN_LOG_FILE_FORMAT, LogV15.GetInstance().GetLogPath()), AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
            }
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// Comes from the compilation-mode reader in Main rather than from an assembly attribute,
        /// and is null until that reader fills it.
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                return _AssemblyTitle;
            }
        }

        /// <summary>
        /// Full display name of the executing assembly, used as the caption of the short
        /// loading-errors message box.
        /// </summary>
        static internal string AssemblyName
        {
            get
            {
                return Assembly.GetExecutingAssembly().FullName;
            }
        }

        static internal Version AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        static internal string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        static internal string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        static internal string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        static internal string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        #region Admin Functions

        /// <summary>
        /// Pairs each recognised switch with the argument after it; for example, "-af 1 -o out.txt"
        /// stores -af=1 and -o=out.txt. A switch placed directly after another switch becomes the
        /// first one's value. A repeated switch keeps its last value. A trailing switch with no
        /// value is not stored. An argument with no switch before it is dropped, apart from setting
        /// _torvarioParam.
        /// </summary>
        void ParseCommandLine(string[] args)
        {
            _commandParams = new Dictionary<string, string>();

            string currentCommand = string.Empty;
            string currentCommandValue = string.Empty;

            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(currentCommand))
                {
                    if (string.Compare(arg, AdministrativeFunctionParam, true) == 0)
                    {
                        currentCommand = AdministrativeFunctionParam;
                    }
                    else if (string.Compare(arg, KParam, true) == 0)
                    {
                        currentCommand = KParam;
                    }
                    else if (string.Compare(arg, DaParam, true) == 0)
                    {
                        currentCommand = DaParam;
                    }
                    else if (string.Compare(arg, CdParam, true) == 0)
                    {
                        currentCommand = CdParam;
                    }
                    else if (string.Compare(arg, OutputFileParam, true) == 0)
                    {
                        currentCommand = OutputFileParam;
                    }
                    else if (string.Compare(arg, LicenseFileParam, true) == 0)
                    {
                        currentCommand = LicenseFileParam;
                    }
                    else if (string.Compare(arg, LicenseServerParam, true) == 0)
                    {
                        currentCommand = LicenseServerParam;
                    }
                    else if (string.Compare(arg, LicensePortParam, true) == 0)
                    {
                        currentCommand = LicensePortParam;
                    }
                    else if (string.Compare(arg, ValidationSystemParam, true) == 0)
                    {
                        currentCommand = ValidationSystemParam;
                    }
                    else if(string.Compare(arg, TorvarioParam, true) == 0 || Torvario)
                    {
                        _torvarioParam = true;    
                    }
                }
                else
                {
                    currentCommandValue = arg;
                }

                if (!string.IsNullOrEmpty(currentCommand) && !string.IsNullOrEmpty(currentCommandValue))
                {
                    if (_commandParams.ContainsKey(currentCommand))
                    {
                        _commandParams[currentCommand] = currentCommandValue;
                    }
                    else
                    {
                        _commandParams.Add(currentCommand, currentCommandValue);
                    }

                    currentCommand = string.Empty;
                    currentCommandValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// A switch counts as defined only when it has a non-blank value. valueAsInteger is written
        /// only in that case, and becomes 0 when the text is not a number.
        /// </summary>
        bool GetValueParameter(string parameter, ref int valueAsInteger)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            string valueOnCommand = null;
            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueOnCommand) && !string.IsNullOrWhiteSpace(valueOnCommand));

            if (parameterDefined)
            {
                int.TryParse(valueOnCommand, out valueAsInteger); 
            }

            return parameterDefined;
        }

        /// <summary>
        /// TryGetValue writes valueAsString even when the switch is missing, setting it to null,
        /// unlike the other overloads, which leave their argument untouched.
        /// </summary>
        bool GetValueParameter(string parameter, ref string valueAsString)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueAsString) && !string.IsNullOrWhiteSpace(valueAsString));

            return parameterDefined;
        }

        /// <summary>
        /// Text that is not a date gives DateTime.MinValue while still returning true.
        /// </summary>
        bool GetValueParameter(string parameter, ref DateTime valueAsDate)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            string valueOnCommand = null;
            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueOnCommand) && !string.IsNullOrWhiteSpace(valueOnCommand));

            if (parameterDefined)
            {
                DateTime.TryParse(valueOnCommand, out valueAsDate);
            }

            return parameterDefined;
        }

        /// <summary>
        /// Only text that bool.TryParse accepts, such as "true" or "False", gives that value; any
        /// other text gives false while still returning true.
        /// </summary>
        bool GetValueParameter(string parameter, ref bool valueAsBoolean)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            string valueOnCommand = null;

            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueOnCommand) && !string.IsNullOrWhiteSpace(valueOnCommand));

            if (parameterDefined)
            {
                bool.TryParse(valueOnCommand, out valueAsBoolean);
            }

            return parameterDefined;
        }

        /// <summary>
        /// Results go to the -o file, so without -o only a log entry is written. The process must
        /// have administrator rights; otherwise the output file receives the rights-needed message
        /// and no function runs.
        /// </summary>
        void PerformAdministrativeFunctions(int function, string[] args)
        {
            string outputFile = string.Empty;

            if (GetValueParameter(OutputFileParam, ref outputFile))
            {
                if (AdministrativeRightsProcessInvoker.IsAdmin())
                {
                    switch (function)
                    {
                        case GetConnectionListLicenseFunction:
                            Gcl(outputFile, function, args);
                            break;
                        case ChangeValidationSystemFunction:
                            AdministrativeChangeValidationSystem(outputFile, function, args);
                            break;
                        default:
                            File.WriteAllText(outputFile, AdministrativeRightsProcessInvoker.GetFunctionParameterValueUnknown(AdministrativeFunctionParam, function.ToString(), args));
                            break;
                    }
                }
                else
                {
                    File.WriteAllText(outputFile, AdministrativeRightsProcessInvoker.GetAdministratorRightsNeededMessage());
                }
            }
            else
            {
                GenericLog.GetInstance().WriteCustomEntry(AdministrativeRightsProcessInvoker.GetCannotPerformActionMessageBecauseTheOutputFileParameterWasNotFound(args));
            }
        }




        /// <summary>
        /// Builds license info from -lf (folder path) and -ls (server name), adding -lp as the port
        /// only when a server was given, and saves it as the stored license settings. File and
        /// server can both be set. For example, "-ls S -lp P" saves a server source S with port P.
        /// </summary>
        private void Gcl(string outputFile, int function, string[] args)
        {
            Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
            string licVal = string.Empty;

            if (GetValueParameter(LicenseFileParam, ref licVal))
            {
                lic.UseFile = true;
                lic.LicenseFolderPath = licVal;
            }

            if (GetValueParameter(LicenseServerParam, ref licVal))
            {
                lic.UseServer = true;
                lic.ServerName = licVal;
            }

            if(lic.UseServer && GetValueParameter(LicensePortParam, ref licVal))
            {
                lic.Port = licVal;
            }


            Privara.Settings.BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(lic);
            return;
        }

        /// <summary>
        /// Normalises the -vs value: any casing of the AD value becomes exactly that value, a
        /// missing or blank value becomes the default, and any other text is stored as given. The
        /// output file receives the error message from ChangeValidationSystem, or "True" when it
        /// succeeded.
        /// </summary>
        internal void AdministrativeChangeValidationSystem(string outputFile, int function, string[] args)
        {
            string newValidationSystemValue = string.Empty;

            GetValueParameter(ValidationSystemParam, ref newValidationSystemValue);

            if (!string.IsNullOrWhiteSpace(newValidationSystemValue))
            {
                if (string.Compare(ValidationSystemConfigADValue, newValidationSystemValue, true) == 0)
                {
                    newValidationSystemValue = ValidationSystemConfigADValue;
                }
            }
            else
            {
                newValidationSystemValue = ValidationSystemConfigDefaultValue;
            }

            string msg = string.Empty;

            ChangeValidationSystem(newValidationSystemValue, out msg);

            if (string.IsNullOrWhiteSpace(msg))
            {
                msg = true.ToString();
            }

            File.WriteAllText(outputFile, msg);
        }

        /// <summary>
        /// Writes and saves the setting. msg stays empty on success; on any exception it is logged
        /// and its message is returned in msg.
        /// </summary>
        internal static void ChangeValidationSystem(string newValue, out string msg)
        {
            try
            {
                msg = string.Empty;
                Privara.Settings.BaseXmlConfigurationFile.Open(false);

                Privara.Settings.BaseXmlConfigurationFile.WriteSetting(ValidationSystemConfigKey, newValue, false);

                Privara.Settings.BaseXmlConfigurationFile.Save();
                Privara.Settings.BaseXmlConfigurationFile.Close();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                msg = ex.Message;
            }
        }

        #endregion
    }
}
