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

    // Program's connection, engine-loading, log and administrative functions (moved here from Program.cs, unchanged):
    // the screens call them; Program.cs keeps the start (Main, Start), which shows the main window.
    public partial class Program
    {
        /// <summary>
        /// Shows the borrow or expiry warning at most once until the stored hide date passes. The
        /// date the license level returns is saved as the new hide date. A stored value that cannot
        /// be parsed counts as having no hide date.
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
                    // The license source must be set before asking the level about borrowing or
                    // expiry.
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

            // Connection parameters from the dialog always have a null Language, so the connection
            // dialog path always goes through this branch. Only a preset language skips straight
            // to loading.
            if (domainReuserConnectionParameters.Language == null)
            {
                // Torvario builds skip loading retrieval hashes and checking metrics when deleting
                // terms.
                engine.MustLoadHashesForRetrieval = !Torvario;
                engine.MustCheckMetricsWhenDeletingTerms = !Torvario;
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

                    DataStore.LoadCreatedEngine(0, Settings.Default.InitialIndexerConfiguration, Settings.Default.InitialRetrievalConfiguration,
                        false, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);

                    // An existing database with no users gets the default known users.
                    // newAdminPassword is passed in ciphered and then replaced with the plain form
                    // to return to the caller.
                    if (engine.Users != null && engine.Users.Values.Count == 0)
                    {
                        newAdminPassword = Cryptography.CiphString(Dap());

                        engine.CreateAllKnownUsers(ref newAdminUser, ref newAdminPassword);

                        newAdminPassword = Dap();
                    }
                }
                else
                {
                    if (engine.Affixes != null && engine.Affixes.Count > 0)
                    {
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
                        // A database without affixes is treated as new. Every known language is
                        // created, and the language the user picks becomes the working language.
                        engine.CreateAllKnownCakeLanguages();

                        Cake.Utilities.LanguageConfigurator configurator = new Cake.Utilities.LanguageConfigurator();

                        configurator.Init(engine.Languages, Resources.knowledgeMANAGERIcon, true);

                        SplashScreen.CloseForm();

                        if (configurator.ShowDialog() == DialogResult.OK)
                        {
                            SplashScreen.ShowSplashScreen(AppTypeEnum.KM);

                            engine.WorkingLanguage = engine.Languages[configurator.SelectedConfiguration];

                            domainReuserConnectionParameters.Language = engine.WorkingLanguage;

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
                DataStore.LoadCreatedEngine(domainReuserConnectionParameters.Language.JC, Settings.Default.InitialIndexerConfiguration, Settings.Default.InitialRetrievalConfiguration,
                    true, true, engine, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref retrievalConfiguration);
            }
        }

        /// <summary>
        /// Opens the connection dialog with its previous step hidden and does not update the last
        /// connected item. It returns null when the user cancels or when the dialog produced no
        /// connection.
        /// </summary>
        public static DomainReuserConnectionData GetNewConnectionFromConnectionWindow(bool otherConnectionInKMForCopyTo, ref bool cancel, 
            ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow)
        {
            bool previousStep = false;
            DomainReuserConnectionData result = ShowConnectionDialog_v14(otherConnectionInKMForCopyTo, false, false, ref previousStep, ref cancel, ref selectedConnectionRow);
            
            return result;
        }

        /// <summary>
        /// Loads a second engine from a connection the user picks, for example for a copy-to
        /// operation. It returns true when an engine loaded, when the user cancelled, or when
        /// Previous was pressed, and dialogResult then tells these apart as OK or Retry. The dialog
        /// is shown again after a failed load.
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
                                // The splash is pumped here because it is not created from the
                                // calling controller.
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

                        // Stored initial configurations override the defaults passed in.
                        // Unreadable settings fall back to 0.
                        try
                        {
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
        /// Checks the login against users in the loaded store and makes that user active. Any
        /// exception counts as invalid. When audit is on, the login is recorded but does not change
        /// the result.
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
        /// Data migration after general elements load. DbMigrationVerbose is set only when the
        /// version string actually changed, compared ignoring case, so later code can tell whether
        /// to report the migration.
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
        /// Local validation may report that the user has to be created by the engine. Directory
        /// validation never does, so it is forced to false.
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
        /// If the config file is broken, the exception's file name is returned, so callers still
        /// get a path.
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

        private static DomainReuserConnectionData ShowConnectionDialog_v14(bool updateLastConnectedItem, ref RqsConnectionsDataSet.RqsConnectionsRow selectedConnectionRow)
        {
            bool previousStepVisible = false;
            bool cancel = false;

            return ShowConnectionDialog_v14(false, false, updateLastConnectedItem, ref previousStepVisible, ref cancel, ref selectedConnectionRow);
        }

        /// <summary>
        /// Shows the connection window until it closes with a result other than a language switch.
        /// A switch applies the new UI language and shows the window again. OK with Retry builds
        /// parameters from the selected row. Abort sets previousStep, and Cancel sets cancel. All
        /// other outcomes return null.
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
            // The stored validation value is compared ignoring case, so "ad" also turns on
            // directory validation.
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
                    // SIP banners are read by reflection from the entry assembly, so this path
                    // works only when that assembly defines these properties.
                    BannerImage = (System.Drawing.Bitmap)Assembly.GetEntryAssembly().GetType("Xat.Client.Program").GetProperty("getBitmapSIPICON").GetMethod.Invoke(null,null);
                    BannerBackgroundImage = (System.Drawing.Bitmap)Assembly.GetEntryAssembly().GetType("Xat.Client.Program").GetProperty("getBitmapSIPBANNER").GetMethod.Invoke(null,null);
                }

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

                // Set before ShowDialog so DevExpress grids in the window do not report
                // cross-thread access.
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
                            result = new DomainReuserConnectionData();
                            result.ConnectionType = selectedConnectionRow.DbType;
                            result.Server = selectedConnectionRow.DbServer;
                            result.DataBase = selectedConnectionRow.DbName;
                            result.User = selectedConnectionRow.DbUser;
                            result.Password = selectedConnectionRow.PlainPassword;
                            result.UseWindowsAuthentication = selectedConnectionRow.UseWindowsAuthentication;
                            // Language is always left null, so the loader picks the working
                            // language.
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
                        UILanguage.ChangeLanguageUIForKM(connectionWindow.NewLanguage, false);
                        recall = true;
                    }
                    else
                        if(connectionWindow.Action == System.Windows.Forms.DialogResult.Abort)
                        {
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

        /// <summary>
        /// Returns "KM" when no validation system is stored.
        /// </summary>
        internal static string ReadValidationSystemConfigurationValue()
        {
            Privara.Settings.BaseXmlConfigurationFile.Open(false);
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
        /// Flushes first so the opened file holds the latest entries. On failure it shows the log
        /// path in a box tied to whichever owner was given.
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

        #region Admin Functions

        /// <summary>
        /// Parses "-switch value" pairs. A recognised switch waits for the next argument as its
        /// value, and a repeated switch keeps its last value. The -t switch takes no value. Unknown
        /// arguments outside a pair are ignored.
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
        /// Returns true when the switch has a non-blank value. If the value does not parse, the ref
        /// argument keeps what it held before.
        /// </summary>
        bool GetValueParameter(string parameter, ref int valueAsInteger)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            string valueOnCommand = null;
            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueOnCommand) && !string.IsNullOrWhiteSpace(valueOnCommand));

            int parsedValue;
            if (parameterDefined && int.TryParse(valueOnCommand, out parsedValue))
            {
                valueAsInteger = parsedValue;
            }

            return parameterDefined;
        }

        bool GetValueParameter(string parameter, ref string valueAsString)
        {
            bool parameterDefined = false;

            parameterDefined = false;
            parameterDefined = (_commandParams != null && _commandParams.TryGetValue(parameter, out valueAsString) && !string.IsNullOrWhiteSpace(valueAsString));

            return parameterDefined;
        }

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
        /// Administrative functions need -o, because all output goes to that file. Without it only
        /// a log entry is written. Functions run only with administrator rights.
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
        /// Stores the license source from -lf and -ls. -lp is used only together with -ls. Both
        /// sources can be set at once, and with neither given an empty license info is saved.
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
        /// Any value that is not "AD" is passed through as given, apart from the AD casing. A
        /// missing value selects "KM". The output file gets "True" on success, or the error message
        /// otherwise.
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
