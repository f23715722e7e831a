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

    /// <summary>
    /// Entry point and session controller. It checks the license, loops over connect, validate and
    /// load, shows the main ribbon window, and runs the command-line administrative functions.
    /// </summary>
    public partial class Program
    {
        private static FluentRibbonKnowledgeMANAGERMenu latestFluent = null;

        [STAThread]
        static void Main(string[] args)
        {
            // Compilation mode is read before anything else because the same call fills
            // _AssemblyTitle, which every message box below uses as its caption. If reading fails,
            // the app falls back to a single NormalKM mode, so the mode flags further down see a
            // non-empty list.
            try //parse compilation mode first thing so that AssemblyTitle gets filled properly
            {
                CompilationsMode = CompilationModeReader.ReadCompilationModeKMFromFile(ref _AssemblyTitle);
            } 
            catch(Exception e)
            {
                GenericLog.GetInstance().WriteException(e);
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
                CAKEEngine.IsRalsaren = Ralsaren;
                CAKEEngine.IsZaldatix = Zaldatix;
                CAKEEngine.IsTorvario = Torvario;
                CAKEEngine.IsR_Plus = R_Plus;
            }
            catch (Exception) { }

            // Banner images are chosen once, from the compilation mode. ShowConnectionDialog_v14
            // can overwrite both static fields when it is called for the SIP app.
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

            // These Windows Forms settings must be applied before any form or window is created.
            // Start opens the splash screen and dialogs, so this has to come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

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
        /// Drives the whole interactive session. Without a numeric -af argument it runs the
        /// connect, validate, load and show loop until the user cancels the connection dialog or a
        /// load fails hard. With -af it only runs the administrative function and exits.
        /// </summary>
        public void Start (string[] args) 
        {  
            System.Diagnostics.Stopwatch elapsedTime = new System.Diagnostics.Stopwatch();

            elapsedTime.Start();

            System.Diagnostics.Stopwatch elapsedTime2 = new System.Diagnostics.Stopwatch();

            bool isAdmin = false;
            _isAdmin = isAdmin;

            _torvarioParam = false;

            ParseCommandLine(args);

            // Int32.MinValue is kept if -af has a value that is not a number, because int.TryParse
            // then leaves it unchanged. PerformAdministrativeFunctions then reports it as an
            // unknown function.
            int function = Int32.MinValue;
            
            if(!GetValueParameter(AdministrativeFunctionParam, ref function))
            {
                // The UI language is applied before the splash screen is shown, so the first
                // visible texts are already localized. The same lang is later set as the thread
                // culture once the engine has loaded.
                string lang = UILanguage.GetLanguage();

                UILanguage.ChangeLanguageUI(lang, true, false);

                bool returnDialogResults = false;
                DomainReuserConnectionData parameters = null;
                RqsConnectionsDataSet.RqsConnectionsRow connectionRow = null;
                bool backToConnectionWindow = false;
                bool errorOnIndexer = false;

                SplashScreen.IsZaldatix = Zaldatix;
                SplashScreen.isRalsaren = Ralsaren;

                elapsedTime.Stop();
                SplashScreen.ShowSplashScreen(AppTypeEnum.KM, Resources.LoadingLicense);
                // Ralsaren builds skip the license check at startup. Every other build resolves
                // the stored license level and may show a borrow or expiry warning before the
                // connection dialog opens.
                if (!Ralsaren)
                {

                    elapsedTime2.Restart();
                    string appTitle = WindowExtension.GetCurrentExeTitle();
                    Privara.Logging.Log.AppName = appTitle;

                    Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
                    Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);

                    if (!string.IsNullOrWhiteSpace(lic.SelectedLevelKey))
                    {
                        // An unknown key falls back to DefaultLLevel rather than leaving LLevel
                        // null.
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

                ICakeConnections aditionalConnections = null;

                // One pass of this loop is one connection attempt. It repeats while the dialog
                // returned parameters and nothing asked to go back. Cancelling the dialog gives
                // null parameters and ends the loop.
                do
                {
                    // When reconnecting with another language, the parameters from the previous
                    // pass are reused and the dialog is skipped, unless a failed validation asked
                    // for it to be shown again.
                    if (!reConnectWithAnotherLanguage || showAgainConnection)
                    {
                        SplashScreen.SetStatus(Resources.LoadingConnectionForm);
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
                        // On success this may also open additional connections through
                        // aditionalConnections. Every path that abandons this session must
                        // disconnect them.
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
                            // The license is checked again after connecting. returnDialogResults
                            // stays false when the license is missing, empty or rejected. In that
                            // case the warning is shown and the engine is not loaded, but the loop
                            // still continues.
                            String licString = string.Empty;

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

                                        // The engine gets the resolved level key, for example the
                                        // key of KnowledgeManagerFullLicense, so that its own
                                        // feature checks match the UI.
                                        CAKEEngine.SetGlobalLicenseInfo(LLevel.Key, CAKEEngine.GlobalLicenseVersion);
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
                            bool isValid = ValidateUser(parameters, aditionalConnections, ref needEngineToCreateUser, ref isAdmin);
                            _isAdmin = isAdmin;
                            elapsedTime2.Stop();

                            if (parameters.VerboseModeEnabled)
                            {
                                GenericLog.GetInstance().WriteCustomEntry(string.Format("Program.ValidateUser: Elapsed time {0}s", elapsedTime2.Elapsed));
                            }

                            // A failed validation goes back to the connection dialog. The one
                            // exception is when the engine still has to create the user, and then
                            // loading goes on and the user is checked again against the loaded
                            // store.
                            if ((!isValid) && (!needEngineToCreateUser))
                            {
                                if (aditionalConnections != null)
                                {
                                    aditionalConnections.DisconnectAditionalConnections();
                                    aditionalConnections = null;
                                }

                                MessageBox.Show(Localizer.CANNOT_VALIDATE_USER, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                                SplashScreen.CloseForm();
                                showAgainConnection = true;
                            }
                            else if (returnDialogResults)
                            {
                                try
                                {
                                    var settings = Settings.Default;

                                    SplashScreen.SetStatus(Resources.LoadingFromDatabase);

                                    elapsedTime2.Restart();

                                    // The engine is created here but not yet loaded.
                                    // LoadCakeEngine below fills it and may ask for a working
                                    // language.
                                    DataStore.CreateCakeEngineWithConnectionFactory(parameters, aditionalConnections,
                                        settings.InitialIndexerConfiguration, true, true, ref engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, null);

                                    elapsedTime2.Stop();

                                    if (parameters.VerboseModeEnabled)
                                    {
                                        GenericLog.GetInstance().WriteCustomEntry(string.Format("DataStore.CreateCakeEngine: Elapsed time {0}s", elapsedTime2.Elapsed));
                                    }

                                    string criticalErrorOnIndexer = null;
                                    string recoverableErrorOnIndexer = null;
                                    StringBuilder loadingErrors = new StringBuilder();
                                    bool error = false;

                                    // Loading is retried while the engine reports errors it can
                                    // resolve. The condition allows up to 11 attempts, because the
                                    // counter is incremented before each attempt and the loop
                                    // checks "<= 10".
                                    int loadCakeEngineAttemptsCount = 0;
                                    bool needsLanguage = false;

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

                                            if (needsLanguage)
                                            {
                                                backToConnectionWindow = true;
                                            }

                                            // Errors the engine collected during a successful load
                                            // are resolved one by one, written to the summary
                                            // text, and then cleared, so the next attempt starts
                                            // with none.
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
                                            // A null engine here means there is nothing to ask for
                                            // an error, so the failure is treated as unrecoverable
                                            // and the retry loop ends.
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

                                                // A failed resolution also ends the loop. A
                                                // successful one leads to another load attempt.
                                                errorOnIndexer = !errorResolved;
                                            }
                                        }
                                    }
                                    while (error && !errorOnIndexer && loadCakeEngineAttemptsCount <= 10);

                                    if (errorOnIndexer)
                                    {
                                        loadingErrors.AppendLine(Resources.UNRECOVERABLE_ERROR_FOUND_WHILE_LOADING);
                                    }

                                    // If the attempt limit is reached, errorOnIndexer is also set,
                                    // so the session is not shown after these messages.
                                    if (loadCakeEngineAttemptsCount > 10)
                                    {
                                        loadingErrors.AppendLine(Resources.MAX_LOADING_ATTEMPTS_LIMIT_REACHED);

                                        errorOnIndexer = true; //to force to exit from main if this happens after closing
                                    }

                                    if (loadingErrors.Length > 0)
                                    {
                                        LogV15.GetInstance().WriteCustomEntry(loadingErrors.ToString());

                                        // Long error summaries, over 2000 characters, go to a
                                        // scrollable WPF error window. Shorter ones go to a plain
                                        // message box.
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

                                    // The main window is built only when no language choice sent
                                    // the user back and loading did not end in an unrecoverable
                                    // error.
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

                                        // The thread culture is set only on the first connection.
                                        // A reconnection that changed language already applied its
                                        // own culture, so only its flag is cleared here.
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

                                            // A user who was already valid goes straight on. A
                                            // user the engine had to create is checked again
                                            // against the loaded store. If the indexer reported a
                                            // critical error, the main window is opened without
                                            // that check.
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
                                                    // If the engine has no active user and the login
                                                    // name cannot be matched, directory validation falls
                                                    // back to the current Windows account name.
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
                                                    // ShowDialog is repeated after an
                                                    // ArgumentOutOfRangeException. The window is hidden
                                                    // and shown again, and cleanup runs only once the
                                                    // dialog really closes.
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
                                                            // Teardown order matters. UI controls go first, then
                                                            // service clients, then the store, then the engine
                                                            // and its extra connections, and last the indexer
                                                            // and retrieval objects, which the engine and store
                                                            // may still use.
                                                            if (!argOutOfRangeException)
                                                            {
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
                                                                // A full collection with finalizers runs before the
                                                                // next connection, so the released engine resources
                                                                // are freed before a new engine is loaded.
                                                                GC.Collect();
                                                                GC.WaitForPendingFinalizers();
                                                                SplashScreen.CloseForm();
                                                            }
                                                        }
                                                    } while (argOutOfRangeException);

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
                            MessageBox.Show(String.Format(Localizer.CANNOT_CONNECTION_ENGINE, operationMessage), AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            SplashScreen.CloseForm();
                        }
                    }

                } while (parameters != null && !backToConnectionWindow);
            }
            else
            {
                PerformAdministrativeFunctions(function, args);
            }

            Application.Exit();
        }
    }
}
