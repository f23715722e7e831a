/*
 * Two static helper classes for a desktop client that uses a license server. The first validates
 * the license, fetches connection parameters from the server (optionally for one numeric ontology
 * code), asks for database credentials when the parameters require it, and then builds an engine
 * or an indexer through a connection factory built from those parameters. The control path is
 * CreateIndexer or CreateEngine, then ValidateLicenseAndLoadInformationOntology (which reads
 * server and port and checks the server is up), then CheckRQSParametersAndPrepareIfNeeded, then
 * the factory-based overload that connects. The second class opens snapshot and evolution view
 * files chosen in a file dialog, loads them under a wait cursor, runs the license callback, and
 * passes the loaded object and its path to a caller-supplied viewer delegate, showing a warning
 * box otherwise. Neither class keeps state; every result travels through ref parameters or
 * delegates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cake.IConnectionFactory;
using Cake.Utilities;
using Cake.Engine;
using Cake.Indexer;
using Privara.Licensing;
using Quarinor;
using Quarinor.IndividualMetrics;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Quarinor.Bll;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using MessageBox = System.Windows.MessageBox;
using Cursors = System.Windows.Input.Cursors;

namespace Garravik.RmsConnectionManager
{
    #region GetIndexerFromSesServer
    /// <summary>
    /// Static helpers that turn license server settings into connected engine or indexer objects.
    /// Every result is returned through ref parameters plus a Boolean success flag.
    /// </summary>
    public static class GetIndexerFromSesServer
    {
        #region class methods
        /// <summary>
        /// Resets both outputs to null and -1 before the configuration lookup, so if the
        /// configuration supplies nothing the caller sees values that
        /// ValidateLicenseAndLoadInformationOntology rejects (blank server or port not above zero).
        /// </summary>
        public static void GetSesServerConfigurationParameters(ref String licenseServer, ref Int32 licensePort)
        {
            licenseServer = null;
            licensePort = -1;
            QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServer, ref licensePort);
        }

        /// <summary>
        /// Returns true only when the license callback passes or is null, a server and a positive
        /// port are configured, the server answers, and a non-null parameter object comes back.
        /// With no codOntology the default parameters are fetched. Otherwise the code must parse as
        /// Int32, so "12" fetches by id 12 and "abc" returns false without a fetch. If errorMessage
        /// is non-empty at the end, including text written by the callback, it is shown as a
        /// warning when notifyGUI is true.
        /// </summary>
        public static Boolean ValidateLicenseAndLoadInformationOntology(GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, ref String errorMessage,
            ref RqsParameters rqsParameters, String codOntology = null, Boolean notifyGUI = true)
        {
            Boolean licenseValid = false;
            // A null callback skips the license check entirely, and a failing callback skips all
            // server access so that only its message is reported.
            if (checkLicenseFunc == null || checkLicenseFunc(ref errorMessage))
            {
                String licenseServer = null;
                Int32 licensePort = 0;
                GetSesServerConfigurationParameters(ref licenseServer, ref licensePort);
                // A missing server name and a non-positive port get the same "server not running"
                // message as a server that does not answer.
                if (!String.IsNullOrWhiteSpace(licenseServer) && licensePort > 0)
                {
                    if (LicenseChecker.IsQuarinorServerRunning(licenseServer, licensePort))
                    {
                        // Cleared before the fetch so the non-null test below reflects this call
                        // only, not a value the caller passed in.
                        rqsParameters = null;
                        Boolean getRqsParametersSuccessful;
                        if (String.IsNullOrEmpty(codOntology)) getRqsParametersSuccessful = LicenseChecker.GetRqsParameters(licenseServer, licensePort, ref rqsParameters);
                        else
                        {
                            Int32 codOntologyInt;
                            if (Int32.TryParse(codOntology, out codOntologyInt)) getRqsParametersSuccessful = LicenseChecker.GetRqsParametersById(licenseServer, licensePort, ref rqsParameters, codOntologyInt);
                            else getRqsParametersSuccessful = false;
                        }
                        // A fetch that reports success but yields null still counts as failure. A
                        // failed fetch sets no message here, so the method returns false without
                        // showing a box.
                        if (getRqsParametersSuccessful && rqsParameters != null)
                        {
                            licenseValid = true;
                        }
                    }
                    else
                    {
                        errorMessage = string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.IRQAQAServerNotRunning, WindowExtension.GetCurrentExeTitle());
                    }
                }
                else
                {
                    errorMessage = string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.IRQAQAServerNotRunning, WindowExtension.GetCurrentExeTitle());
                }
            }
            // The box shows whatever message was collected, including one from the license
            // callback, even when licenseValid is false for another reason.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                if (notifyGUI)
                {
                    MessageBox.Show( errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            return licenseValid;
        }
        #endregion

        #region public methods
        /// <summary>
        /// License-checked path to an indexer. It validates and loads the parameters, may prompt
        /// for database credentials, converts both configuration ids to Byte, builds the connection
        /// factory from the parameters, and delegates to the factory-based overload. Validation
        /// failures are shown to the user because notifyGUI keeps its default of true.
        /// </summary>
        public static Boolean CreateIndexer(GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, ref Indexer indexer, ref CAKEEngine engine, ref CAKERetrieval retrieval,
            ref TermGroups termGroups, ref RuleGroups ruleGroups, ref Uri customSpellCheckerDictionaryUri, String codOntology = null)
        {
            RqsParameters rqsParameters = null; Boolean success = false; String errorMessage = String.Empty;
            if (ValidateLicenseAndLoadInformationOntology(checkLicenseFunc, ref errorMessage, ref rqsParameters, codOntology) && rqsParameters != null)
            {
                // Must run before CreateFactoryFromRqsParameters, because it may overwrite the
                // stored database user and password that the factory is built from. Its return
                // value is not needed here since the parameters are already known to be non-null.
                CheckRQSParametersAndPrepareIfNeeded(rqsParameters);
                // The id goes through ToString and Byte.TryParse, so a value outside 0..255 or one
                // that is not numeric becomes 0. For example, 7 stays 7 and 300 becomes 0.
                Byte.TryParse(rqsParameters.IndexingConfigurationId.ToString(), out Byte _indexingConfigurationId);
                Byte.TryParse(rqsParameters.RetrievalConfigurationId.ToString(), out Byte _selectionConfigurationId);

                success = CreateIndexer(rqsParameters.CreateFactoryFromRqsParameters(), _indexingConfigurationId, _selectionConfigurationId, ref indexer, ref engine, ref retrieval,
                        ref termGroups, ref ruleGroups, ref customSpellCheckerDictionaryUri);
            }
            return success;
        }

        /// <summary>
        /// Returns whether parameters were supplied. When the parameters ask for quality database
        /// credentials, the credential dialog is shown. Only non-blank entries replace the stored
        /// user and password, so a cancelled dialog or blank fields leave the existing values in
        /// place.
        /// </summary>
        public static Boolean CheckRQSParametersAndPrepareIfNeeded(RqsParameters rqsParameters)
        {
            if (rqsParameters != null)
            {
                // Start empty so that, when no dialog is shown, the blank checks below leave the
                // parameters untouched.
                String rqsDbUser = String.Empty;
                String rqsDbPassword = String.Empty;
                if (rqsParameters.NeedsQuarinorClientToAskForQualityDatabaseUserAndPassword)
                {
                    RequestAdditionalCredentials(rqsParameters.RqsDbType, ref rqsDbUser, ref rqsDbPassword);
                }
                if (!String.IsNullOrWhiteSpace(rqsDbUser)) rqsParameters.RqsDbUser = rqsDbUser;
                if (!String.IsNullOrWhiteSpace(rqsDbPassword)) rqsParameters.RqsDbPassword = rqsDbPassword;
            }
            return rqsParameters != null;
        }

        /// <summary>
        /// Same license and parameter path as CreateIndexer, but it only connects an engine. The
        /// connection error text stays local, because the factory-based overload already shows it
        /// when notifyGUI is true.
        /// </summary>
        public static Boolean CreateEngine(GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, ref CAKEEngine Engine, String codOntology = null)
        {
            Boolean connect = false;
            RqsParameters rqsParameters = null; String errorMessage = String.Empty;
            if (ValidateLicenseAndLoadInformationOntology(checkLicenseFunc, ref errorMessage, ref rqsParameters, codOntology) && rqsParameters != null)
            {
                CheckRQSParametersAndPrepareIfNeeded(rqsParameters);
                connect = CreateEngine(rqsParameters.CreateFactoryFromRqsParameters(), ref Engine, ref errorMessage);
            }
            return connect;
        }

        /// <summary>
        /// Connects an engine through the given factory with fixed arguments (0, false, null),
        /// timing the call and logging the elapsed time. A license exception is shown as an error
        /// box when notifyGUI is true. OleDb and all other exceptions are only logged, and each
        /// caught exception's message is copied into errorMessage. In every failure case the method
        /// returns false.
        /// </summary>
        public static Boolean CreateEngine(ICakeConnections ConnectionFactory, ref CAKEEngine Engine,
            ref String errorMessage, Boolean notifyGUI = true)
        {
            Boolean connect = false;
            try
            {
                LogV15.GetInstance().WriteEntry("CreateEngine()");
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Start();
                // Reset so that stale text from the caller cannot make a successful connection
                // look failed.
                errorMessage = String.Empty;
                Engine = DataBaseManager.ConnectEngine(ConnectionFactory, 0, false, null, ref errorMessage);
                // Success needs both a non-null engine and blank error text, so an engine returned
                // together with an error message counts as failure.
                connect = (Engine != null) && String.IsNullOrWhiteSpace(errorMessage);
                watch.Stop();
                LogV15.GetInstance().WriteEntry(string.Format("CreateIndexer() FINISHED in '{0}'", watch.Elapsed));
                // Shown only when there is text, so a null engine with no message fails without a
                // box.
                if (!connect && !String.IsNullOrWhiteSpace(errorMessage))
                {
                    if (notifyGUI) System.Windows.Forms.MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (LicenseException licenseExp)
            {
                errorMessage = licenseExp.Message;
                LogV15.GetInstance().WriteException(licenseExp);
                if (notifyGUI) System.Windows.Forms.MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Data.OleDb.OleDbException oleExp)
            {
                errorMessage = oleExp.Message;
                LogV15.GetInstance().WriteException(oleExp);
            }
            catch (System.Exception exp)
            {
                errorMessage = exp.Message;
                LogV15.GetInstance().WriteException(exp);
            }
            return connect;
        }

        /// <summary>
        /// Connects an indexer, and through the same call fills the engine, retrieval, term groups,
        /// rule groups and spell-checker dictionary URI. The configuration ids are value parameters
        /// passed on by ref, so any change the callee makes stays inside this method. Unlike
        /// CreateEngine, there is no notifyGUI switch here: connection and license failures always
        /// show a box. The error text is also local and is not returned to the caller.
        /// </summary>
        public static Boolean CreateIndexer(ICakeConnections connectionFactory, Byte indexerConfigurationId, Byte retrievalConfigurationId, ref Indexer Indexer, ref CAKEEngine Engine, ref CAKERetrieval retrieval,
            ref TermGroups termGroups, ref RuleGroups ruleGroups, ref Uri customSpellCheckerDictionaryUri)
        {
            Boolean connect = false;
            try
            {
                LogV15.GetInstance().WriteEntry("CreateIndexer()");
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Start();
                // Passed as null, so no per-configuration sentence length is supplied to the
                // connection.
                object maximumSentenceLengthInTokensByConfiguration = null;
                String errorMessage = null;
                Indexer = DataBaseManager.ConnectIndexer(connectionFactory, 0, ref indexerConfigurationId, ref retrievalConfigurationId, false,
                    maximumSentenceLengthInTokensByConfiguration, ref Engine, ref retrieval, ref termGroups, ref ruleGroups,
                    ref customSpellCheckerDictionaryUri, ref errorMessage);
                // Same rule as in CreateEngine: a non-null indexer with error text is still a
                // failure.
                connect = (Indexer != null) && String.IsNullOrWhiteSpace(errorMessage);
                watch.Stop();
                LogV15.GetInstance().WriteEntry(string.Format("CreateIndexer() FINISHED in '{0}'", watch.Elapsed));
                if (!connect && !String.IsNullOrWhiteSpace(errorMessage))
                {
                    System.Windows.Forms.MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (LicenseException licenseExp)
            {
                LogV15.GetInstance().WriteException(licenseExp);
                System.Windows.Forms.MessageBox.Show(licenseExp.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Data.OleDb.OleDbException oleExp)
            {
                LogV15.GetInstance().WriteException(oleExp);
            }
            catch (System.Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
            }
            return connect;
        }

        /// <summary>
        /// Clears both outputs first, so a cancelled dialog returns null user and password. It then
        /// shows a centered modal credential window initialised with the connection type derived
        /// from dbType, closing the splash screen before the dialog opens. The method returns false
        /// when the dialog returns false or null, because GetValueOrDefault maps null to false.
        /// </summary>
        public static Boolean RequestAdditionalCredentials(QuarinorDbType dbType, ref String quailtyDatabaseUser, ref String qualityDatabasePassword)
        {
            Boolean success = true;
            quailtyDatabaseUser = null;
            qualityDatabasePassword = null;
            OnlyRqsConnectionCredentialsWindow wnd = new OnlyRqsConnectionCredentialsWindow();
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wnd.Init(dbType.GetCAKEDBConnectionType(), Cake.Utilities.Utilities.IconConverters.ToImageSource(Garravik.RmsConnectionManager.My.Resources.Resources.Quarinor_Icon));
            Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
            if (wnd.ShowDialog().GetValueOrDefault())
            {
                quailtyDatabaseUser = wnd.User;
                qualityDatabasePassword = wnd.Password;
                // The window returns the password encrypted and it is decrypted here. A blank
                // password is returned exactly as read, without decryption.
                if (!String.IsNullOrWhiteSpace(qualityDatabasePassword))
                {
                    qualityDatabasePassword = RSACryptography.Decrypt(qualityDatabasePassword);
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        #endregion
    }
    #endregion

    #region EvolutionAndSnapshotsViewRepository
    /// <summary>
    /// Opens and shows snapshot and evolution view files. The show methods share one pattern: load
    /// with a wait cursor, clear the cursor in finally, run the license callback, and call the
    /// viewer delegate. Otherwise a warning is shown, owned by the given window when there is one.
    /// </summary>
    public static class EvolutionAndSnapshotsViewRepository
    {
        #region quality snapshot
        /// <summary>
        /// Lets the user pick an existing quality snapshot file, loads it, and hands the snapshot
        /// and path to the viewer. A load exception is logged and treated as failure. A failed
        /// load, a failed license check or a null viewer each ends in a warning box showing the
        /// collected error message.
        /// </summary>
        public static void ShowQualitySnapshot(Action<QualityEvolutionSnapshot, String> qualitySnapshotViewerFunc,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            OpenFileDialog windowFileName = new OpenFileDialog();
            windowFileName.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.QualityEvolutionSnapshotViewer_Filter;
            if (windowFileName.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(windowFileName.FileName) && File.Exists(windowFileName.FileName))
            {
                QualityEvolutionSnapshot snapshot = null; String errorMessage = null; Boolean success = true;
                try
                {
                    // Set inside try and cleared in finally, so an exception during loading does
                    // not leave the wait cursor on.
                    Mouse.OverrideCursor = Cursors.Wait;
                    QualityEvolution.LoadQualityEvolutionSnapshotByPath(windowFileName.FileName, ref snapshot, ref errorMessage);
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                    success = false;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
                if (success && snapshot != null)
                {
                    // The license is checked only after a successful load, so any message the
                    // callback writes into errorMessage is the one shown in the warning below.
                    success = checkLicenseFunc == null || checkLicenseFunc(ref errorMessage);
                    if (success && qualitySnapshotViewerFunc != null)
                    {
                        qualitySnapshotViewerFunc(snapshot, windowFileName.FileName);
                    }
                    else
                    {
                        if (window != null)
                        {
                            MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else
                        {
                            MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                else
                {
                    if (window != null)
                    {
                        MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }
        #endregion

        #region vand vresults
        /// <summary>
        /// Same flow as ShowQualitySnapshot for verification or validation snapshots.
        /// isVerification chooses both the file filter and how the loader reads the file.
        /// </summary>
        public static void ShowVandVSnapshot(Boolean isVerification, Action<VandVEvolutionSnapshot, String> vandvSnapshotViewerFunc,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (isVerification) openFileDialog.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.VerificationEvolutionSnapshotViewer_Filter;
            else openFileDialog.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.ValidationEvolutionSnapshotViewer_Filter;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(openFileDialog.FileName) && File.Exists(openFileDialog.FileName))
            {
                VandVEvolutionSnapshot snapshot = null; String errorMessage = null; Boolean success = true;
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    VandVEvolution.LoadVandVSnapshotByPath(isVerification, openFileDialog.FileName, ref snapshot, ref errorMessage);
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                    success = false;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
                if (success && snapshot != null)
                {
                    success = checkLicenseFunc == null || checkLicenseFunc(ref errorMessage);
                    if (success && vandvSnapshotViewerFunc != null)
                    {
                        vandvSnapshotViewerFunc(snapshot, openFileDialog.FileName);
                    }
                    else
                    {
                        if (window != null)
                        {
                            MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else
                        {
                            MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                else
                {
                    if (window != null)
                    {
                        MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the supplied dialog delegate for a view name and description, using a verification
        /// or validation title. It then gets or creates an empty view with an empty working
        /// directory and user, and opens it through ShowVandVEvolutionView. Failures in this step
        /// are logged only, with no message box.
        /// </summary>
        public static void CreateNewEmptyVAndVEvolutionView(Boolean isVerification, GarravikConnectionWindow.createNewEmptyViewDelegate createNewEmptyViewFunc,
            Action<VandVEvolutionView, String> vandVViewFunction,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            String name = String.Empty; String description = String.Empty; String title;
            #region create empty view and save
            if (isVerification) title = Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VERIFICATION_VIEW_TITLE_CREATE_NEW;
            else title = Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VALIDATION_VIEW_TITLE_CREATE_NEW;
            Boolean? result;
            if (createNewEmptyViewFunc != null)
                result = createNewEmptyViewFunc(title, Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_TITLE_GROUP_BOX, Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_NANE_TITLE,
                    Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_DESCRIPTION_TITLE, ref name, ref description);
            else result = false;
            // Only a non-empty name continues. A null dialog delegate leaves the name empty, so
            // nothing is created.
            if (!String.IsNullOrEmpty(name))
            {
                try
                {
                    String codComponent = Garravik.RmsConnectionManager.My.MySettingsProperty.Settings.VerificationEvolution;
                    String workingDirectory = String.Empty;
                    String currentUser = String.Empty;
                    VandVEvolutionView vandvEvolutionView = null;
                    String viewFilePath = String.Empty;
                    String errorMessage = String.Empty;
                    // ShowVandVEvolutionView clears the cursor in its own finally block before
                    // calling the viewer. The finally block here clears it again for the paths
                    // that never reach it.
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (VandVEvolution.GetOrCreateEmptyVandVEvolutionView(name, description, codComponent, workingDirectory, currentUser,
                    isVerification, ref vandvEvolutionView, ref viewFilePath, ref errorMessage) && vandvEvolutionView != null)
                    {
                        // The created view is passed as a starting value, but
                        // ShowVandVEvolutionView reloads from viewFilePath through a ref
                        // parameter, so the viewer receives the reloaded object.
                        ShowVandVEvolutionView(isVerification, viewFilePath, vandvEvolutionView, vandVViewFunction, checkLicenseFunc, window);
                    }
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
            #endregion
        }

        /// <summary>
        /// Does nothing for a blank path. Otherwise it loads the view from the file into the ref
        /// parameter, so a passed-in view is only the starting value. Success needs both a true
        /// result from the loader and a non-null view.
        /// </summary>
        public static void ShowVandVEvolutionView(Boolean isVerification, String vandvViewFilePath, VandVEvolutionView vandvEvolutionView,
            Action<VandVEvolutionView, String> vandVViewFunction,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            if (!String.IsNullOrWhiteSpace(vandvViewFilePath))
            {
                String errorMessage = null;
                Boolean success = true;
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    success = VandVEvolution.LoadVandVEvolutionView(isVerification, vandvViewFilePath, ref vandvEvolutionView, ref errorMessage) && vandvEvolutionView != null;
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                    success = false;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
                if (success)
                {
                    // The viewer runs only when the license check passes (or no callback is given)
                    // and a viewer delegate exists. Either failure leads to the same warning box.
                    if ((checkLicenseFunc == null || checkLicenseFunc(ref errorMessage)) && vandVViewFunction != null)
                    {
                        vandVViewFunction(vandvEvolutionView, vandvViewFilePath);
                    }
                    else
                    {
                        if (window != null)
                        {
                            MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else
                        {
                            MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                else
                {
                    if (window != null)
                    {
                        MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a verification or validation view file and loads it with no starting
        /// view. After the dialog, only a blank path is rejected, by ShowVandVEvolutionView;
        /// whether the file exists is left to the loader.
        /// </summary>
        public static void OpenVandVEvolutionView(Boolean isVerification, Action<VandVEvolutionView, String> vandVViewFunction,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            if (isVerification) openFileDlg.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.VandVEvolution_VerificationView_Viewer_Filter;
            else openFileDlg.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.VandVEvolution_ValidationView_Viewer_Filter;
            if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ShowVandVEvolutionView(isVerification, openFileDlg.FileName, null, vandVViewFunction, checkLicenseFunc, window);
            }
        }
        #endregion

        #region quality evolution results
        /// <summary>
        /// Like the V&amp;V version, but quality views also need a database manager. The caller's
        /// manager is used when given; otherwise a new one is created from client settings. Only a
        /// manager created here is disposed in finally, because one passed in remains the caller's
        /// to dispose.
        /// </summary>
        public static void CreateNewEmptyQualityEvolutionView(DataBaseManager externalDatabaseManager, GarravikConnectionWindow.createNewEmptyViewDelegate createNewEmptyViewFunc,
            Action<QualityEvolutionView, String> qualityViewViewerFunc,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            String name = String.Empty; String description = String.Empty;

            Boolean? result;
            if (createNewEmptyViewFunc != null)
                result = createNewEmptyViewFunc(Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_TITLE_CREATE_NEW, Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_TITLE_GROUP_BOX, Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_NANE_TITLE,
                    Garravik.RmsConnectionManager.My.Resources.GarravikConnectionWindowResources.VIEW_DESCRIPTION_TITLE, ref name, ref description);
            else result = false;
            if (!String.IsNullOrEmpty(name))
            {
                DataBaseManager rqsDatabaseManager = null;
                try
                {
                    String codComponent = Garravik.RmsConnectionManager.My.MySettingsProperty.Settings.QualityEvolution;
                    String workingDirectory = String.Empty;
                    String currentUser = String.Empty;
                    QualityEvolutionView qualityEvolutionView = null;
                    String viewFilePath = String.Empty;
                    String errorMessage = String.Empty;
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Chosen inside try, so a failure while creating the manager is logged like
                    // any other error, and the finally block sees null.
                    if (externalDatabaseManager != null) rqsDatabaseManager = externalDatabaseManager;
                    else rqsDatabaseManager = DataBaseManager.GetNewDbManagerFromRqsClient();
                    if (QualityEvolution.GetOrCreateEmptyQualityEvolutionView(name, description, codComponent, workingDirectory, rqsDatabaseManager, currentUser,
                        ref qualityEvolutionView, ref viewFilePath, ref errorMessage) && qualityEvolutionView != null)
                    {
                        ShowQualityEvolutionView(viewFilePath, qualityEvolutionView, qualityViewViewerFunc, checkLicenseFunc, window);
                    }
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                    // Disposes only the manager this method created; the caller's manager is never
                    // disposed here.
                    if (externalDatabaseManager == null && rqsDatabaseManager != null)
                    {
                        rqsDatabaseManager.Dispose(); rqsDatabaseManager = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same load, license and viewer flow as ShowVandVEvolutionView, without the verification
        /// switch.
        /// </summary>
        public static void ShowQualityEvolutionView(String qualityViewFilePath, QualityEvolutionView qualityEvolutionView, Action<QualityEvolutionView, String> qualityViewViewerFunc,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            if (!String.IsNullOrWhiteSpace(qualityViewFilePath))
            {
                String errorMessage = null;
                Boolean success = true;
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    success = QualityEvolution.LoadQualityEvolutionView(qualityViewFilePath, ref qualityEvolutionView, ref errorMessage) && qualityEvolutionView != null;
                }
                catch (Exception exp)
                {
                    LogV15.GetInstance().WriteException(exp);
                    success = false;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
                if (success)
                {
                    if ((checkLicenseFunc == null || checkLicenseFunc(ref errorMessage)) && qualityViewViewerFunc != null)
                    {
                        qualityViewViewerFunc(qualityEvolutionView, qualityViewFilePath);
                    }
                    else
                    {
                        if (window != null)
                        {
                            MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else
                        {
                            MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                else
                {
                    if (window != null)
                    {
                        MessageBox.Show(window, errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a quality evolution view file chosen by the user. The path must be non-blank and
        /// the file must exist before it is loaded, with no starting view.
        /// </summary>
        public static void OpenQualityEvolutionView(Action<QualityEvolutionView, String> qualityViewViewerFunc,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, Window window)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = Garravik.RmsConnectionManager.My.Resources.Resources.QualityEvolutionViewViewer_Filter;
            if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(openFileDlg.FileName) && File.Exists(openFileDlg.FileName))
            {
                ShowQualityEvolutionView(openFileDlg.FileName, null, qualityViewViewerFunc, checkLicenseFunc, window);
            }
        }
        #endregion
    }
    #endregion
}
