using System;
using System.Runtime.InteropServices;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Cake.Utilities;
using Quarinor.Bll;
using Quarinor.IndividualMetrics;

namespace Quarinor.Authoring.Library.Client.Excel
{
    /// <summary>
    /// Builds what the launcher authors with: the quality database manager, the semantic engine
    /// on the quality database the SES (Quarinor) server names, its indexer and retrieval, and the
    /// term and rule groups of the quality metrics. The engine is built against the licence
    /// source the launcher set, so without a licence no engine comes.
    /// </summary>
    internal static class RATConnectionHelper
    {
        /// <summary>
        /// Fills the launcher's engine objects. With no server given, the database is the one the
        /// SES server names. False when the server, the database or the licence refuse (the
        /// refusal is logged, and shown with showGUI); cancel tells whether the user gave up
        /// (never here: no window asks).
        /// </summary>
        internal static bool CreateIndexerAndDbManager(ExcelLauncher launcher, bool verbose, bool showGUI, bool isTesting,
            Privara.Licensing.UI.LicenseLevel licenseLevel, Action closeSplash,
            ref DataBaseManager dbManager, ref Indexer indexer, ref CAKEEngine engine, ref CAKERetrieval retrieval,
            ref TermGroups termGroups, ref RuleGroups ruleGroups, ref Uri customSpellCheckerDictionaryUri, out bool cancel,
            Quarinor.Licensing.Server.QuarinorDbType dbType, string dbServer, string dbName, string dbUser, string dbPassword,
            string securityInformation)
        {
            cancel = false;
            bool useWindowsAuthentication = false;
            byte indexerConfigurationId = 0;
            byte retrievalConfigurationId = 0;

            try
            {
                if (dbServer == null)
                {
                    string serverName = string.Empty;
                    int port = 0;
                    Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref serverName, ref port);
                    Quarinor.Licensing.RqsParameters rqsParameters = null;
                    if (!Quarinor.Licensing.LicenseChecker.GetRqsParameters(serverName, port, ref rqsParameters) || rqsParameters == null)
                    {
                        return false;
                    }
                    dbType = rqsParameters.RqsDbType;
                    dbServer = rqsParameters.RqsDbServer;
                    dbName = rqsParameters.RqsDbName;
                    dbUser = rqsParameters.RqsDbUser;
                    dbPassword = rqsParameters.RqsDbPassword;
                    useWindowsAuthentication = rqsParameters.RqsDbUseWindowsAuthentication;
                    indexerConfigurationId = (byte)rqsParameters.IndexingConfigurationId;
                    retrievalConfigurationId = (byte)rqsParameters.RetrievalConfigurationId;
                }

                if (verbose)
                {
                    LogV15.GetInstance().WriteEntry("Connecting the quality database " + dbName + " at " + dbServer);
                }

                string error = string.Empty;
                ICakeConnections connections = Factory.CreateFactory(
                    dbType == Quarinor.Licensing.Server.QuarinorDbType.MySql ? CAKEDBConnectionType.MySQL : CAKEDBConnectionType.SQL_SERVER,
                    dbServer, dbName, dbUser, dbPassword, useWindowsAuthentication, securityInformation, ref error, true);
                if (connections == null)
                {
                    LogV15.GetInstance().WriteEntry("The quality database could not be reached: " + error);
                    return false;
                }

                // The licence: the engine locks its feature on the licence source set before.
                engine = new CAKEEngine(false, connections, Privara.Licensing.FeatureManager.Global);

                dbManager = new DataBaseManager(connections, indexerConfigurationId, retrievalConfigurationId);
                IndexerConfiguration indexerConfiguration = DataBaseManager.GetSuitableIndexerConfiguration(engine, ref indexerConfigurationId);
                retrieval = DataBaseManager.GetSuitableRetrievalConfiguration(engine, ref retrievalConfigurationId);
                DataBaseManager.FixNewRetrievalConfigurationAIsNotToBeSaved(engine);
                indexer = new Indexer(engine, indexerConfiguration);
                indexer.RefreshPatternsTreeWithAllIndexablePatterns();
                termGroups = new TermGroups(indexer);
                ruleGroups = new RuleGroups(engine);
                customSpellCheckerDictionaryUri = DataBaseManager.RefreshCustomOntologyDictionary(engine);
                return true;
            }
            catch (Privara.Licensing.LicenseException ex)
            {
                LogV15.GetInstance().WriteException(ex);
                closeSplash?.Invoke();
                if (showGUI)
                {
                    System.Windows.MessageBox.Show(ex.Message, WindowExtension.GetCurrentExeTitle(),
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
                engine = null;
                dbManager = null;
                return false;
            }
        }

        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsWow64Process([In] IntPtr hProcess, [Out] out bool wow64Process);

        /// <summary>
        /// True when this 32-bit process runs on 64-bit Windows.
        /// </summary>
        internal static bool InternalCheckIsWow64()
        {
            if ((Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1) || Environment.OSVersion.Version.Major >= 6)
            {
                using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
                {
                    bool result;
                    if (!IsWow64Process(process.Handle, out result))
                    {
                        return false;
                    }
                    return result;
                }
            }
            return false;
        }
    }
}
