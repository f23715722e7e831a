/*
 * Builds CAKE engines with their indexer, retrieval, term groups and rule groups, and caches one
 * driver per crawler thread. BuildCakeDriver is the entry point: given a thread map and a calling
 * thread, it reuses that thread's driver unless the database server or name changed; otherwise it
 * sets the license source and builds a new driver on every call. CreateCakeEngine does the
 * building under a static lock shared by all instances, and LoadCreatedEngine then loads general
 * elements and the language and, when asked, calls CreateIndexer. Dispose releases each component
 * and nulls its field.
 */
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.Indexer;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.Utils;
using System;
using System.Collections.Generic;
using Privara.Licensing;
using TrcLicenses = Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;

namespace Ralleno.NET.Core.CAKE
{
    public class CakeDriver
    {
        #region Propiedades

        static LicenseLevel LLevel = TrcLicenses.Licenses.KnowledgeManagerLicense;

        private Uri customDictionaryUri;

        private CAKEEngine threadCakeEngine = null;
        /// <summary>
        /// Static, so engine creation is serialized across every driver and thread, not only per
        /// instance.
        /// </summary>
        private static object mtx = new object();

        private Indexer threadCakeIndexer = null;

        private IndexerConfiguration threadCakeIndexerConfiguration = null;

        /// <summary>
        /// Engine de cake
        /// </summary>
        public CAKEEngine ThreadCakeEngine { get => threadCakeEngine; private set => threadCakeEngine = value; }

        /// <summary>
        /// configuración del indexador
        /// </summary>
        public IndexerConfiguration IndexerConfiguration { get => threadCakeIndexerConfiguration; private set => threadCakeIndexerConfiguration = value; }

        /// <summary>
        /// indexador de cake
        /// </summary>
        public Indexer ThreadCakeIndexer { get => threadCakeIndexer; private set => threadCakeIndexer = value; }

        /// <summary>
        /// Stays null when the engine finds no AI for the configured retrieval id.
        /// </summary>
        private CAKERetrieval retrieval = null;

        private TermGroups termGroups = null;
        private RuleGroups ruleGroups = null;

        public TermGroups TermGroups { get => termGroups; }
        public RuleGroups RuleGroups { get => ruleGroups; }

        /// <summary>
        /// Equal to 500 × 1024 × 1024; preventCAKEMemoryLeak keeps only drivers whose Utils.SizeOf
        /// result is below it.
        /// </summary>
        private const int maxCakeMemory = 524288000;
        private string ABC()
        {
            return "ENCODED_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// contains the custom dictionary uri
        /// </summary>
        public Uri CustomDictionaryUri { get => customDictionaryUri; }

        /// <summary>
        /// Null unless CreateCakeEngine found an AI for the retrieval configuration id.
        /// </summary>
        public CAKERetrieval Retrieval
        {
            get
            {
                return retrieval;
            }
        }
        #endregion Propiedades

        #region constructores

        public CakeDriver()
        {
        }

        #endregion constructores

        #region methods

        /// <summary>
        /// Create CakeEngine (és necessari que funcioni en diversos threads)
        /// </summary>
        private void CreateCakeEngine(string server_licence,
            CAKEDBConnectionType connectionType,
            string serverName, string databaseName,
            string userName, string userPassword,
            byte indexerConfigurationIndex,
            byte retrievalConfigurationId,
            bool loadGeneralElements,
            bool createIndexer,
            int languageJC,
            string securityInformation,
            Func<CAKEEngine, Uri> refreshCustomOntologyDictionary)
        {
            // Everything from license setup to the callback runs inside the lock, so a slow
            // connection or callback holds up other threads that are building drivers.
            lock (mtx)
            {
                FeatureManager fm = FeatureManager.CreateNew();
                // The global license info is set from this assembly's version string before the
                // engine is constructed.
                fm.SetHeartbeatDisabled();
                string toScan = fm.GetVersionString(typeof(CakeDriver).Assembly);
                CAKEEngine.SetGlobalLicenseInfo(TrcLicenses.Licenses.ScalabilityTaskLicense.Key, toScan);

                // Receives any error text from the factory through the ref parameter.
                string errorStr = string.Empty;

                Cake.IConnectionFactory.ICakeConnections connection = Factory.CreateFactory(connectionType, serverName, databaseName, userName, userPassword, false, securityInformation, ref errorStr);

                // Assigned before LoadCreatedEngine, which works on threadCakeEngine directly.
                threadCakeEngine = new CAKEEngine(false, connection, fm);

                #region Inicialización de los componentes de CAKE

                LoadCreatedEngine(languageJC, indexerConfigurationIndex, loadGeneralElements, createIndexer);

                // Retrieval is created only when the engine resolves an AI for the id; for a new
                // driver it otherwise stays null.
                if (this.threadCakeEngine != null && this.threadCakeEngine.AIFromCode(retrievalConfigurationId) != null)
                {
                    retrieval = new CAKERetrieval(threadCakeEngine, retrievalConfigurationId);
                }

                // Built from whatever indexer exists at this point, which is null when
                // createIndexer was false or no working language was set.
                termGroups = new Quarinor.IndividualMetrics.TermGroups(this.threadCakeIndexer);
                ruleGroups = new Quarinor.IndividualMetrics.RuleGroups(this.threadCakeEngine);

                // Reset first so that without a callback the uri is null; otherwise the callback's
                // result is stored.
                customDictionaryUri = null;
                if (refreshCustomOntologyDictionary != null)
                {
                    customDictionaryUri = refreshCustomOntologyDictionary(this.threadCakeEngine);
                }

                #endregion Inicialización de los componentes de CAKE
            }
        }

        /// <summary>
        /// With loadGeneralElements true and languageJC 0, the language comes from
        /// GetLanguageWithRules; with languageJC 3 it comes from LanguageFromJC(3). With
        /// loadGeneralElements false no language is set here, so an indexer is created only if the
        /// engine already has a working language.
        /// </summary>
        private void LoadCreatedEngine(int languageJC, byte indexerConfigurationIndex, bool loadGeneralElements, bool createIndexer)
        {
            threadCakeEngine.SupportKESinTerms = false;

            if (loadGeneralElements)
            {
                threadCakeEngine.LoadGeneralElements(null, true);
                
                #region InicializarLenguaje

                // establecer idioma por defecto
                Language language;
                string lngCode = null;

                // Zero means no explicit language code; the code found by the rule-based lookup
                // lands in lngCode and is then discarded.
                if (languageJC == 0)
                {
                    language = Language.GetLanguageWithRules(threadCakeEngine, ref lngCode);
                }
                else
                {
                    language = threadCakeEngine.LanguageFromJC(languageJC);
                }

                // A null lookup keeps the engine's current working language.
                if (language != null)
                {
                    threadCakeEngine.WorkingLanguage = language;
                }
                #endregion InicializarLenguaje
            }

            // The indexer needs a working language; without one the request is skipped silently
            // and ThreadCakeIndexer stays null.
            if (createIndexer && threadCakeEngine.WorkingLanguage != null)
            {
                CreateIndexer(indexerConfigurationIndex);
            }
        }

        private void CreateIndexer(byte indexerConfigurationIndex)
        {
            // Cargar la configuración viva
            int configurationId;
            // The configurationId returned by Load is not read afterwards.
            threadCakeIndexerConfiguration = Cake.Indexer.IndexerConfiguration.Load(threadCakeEngine, // El último parámetro no se usa
                indexerConfigurationIndex,
                out configurationId);

            // Falls back to a default configuration built from the engine when Load returns none
            // for the index.
            if (threadCakeIndexerConfiguration == null)
            {
                threadCakeIndexerConfiguration = new IndexerConfiguration(threadCakeEngine);
            }

            // Se crea el indexador con el arbol de patrones
            threadCakeIndexer = new Indexer(
                threadCakeEngine,
                threadCakeIndexerConfiguration);

            // Loads every indexable pattern into the indexer's pattern tree before the driver is
            // handed out.
            threadCakeIndexer.RefreshPatternsTreeWithAllIndexablePatterns();
        }

        /// <summary>
        /// Returns a new map holding only drivers measured below maxCakeMemory and empties the
        /// caller's map, so callers must continue with the returned map.
        /// </summary>
        private static Dictionary<CrawlerThread, CakeDriver> preventCAKEMemoryLeak(Dictionary<CrawlerThread, CakeDriver> threadsInfo)
        {
            Dictionary<CrawlerThread, CakeDriver> newThreadsInfo = new Dictionary<CrawlerThread, CakeDriver>();

            foreach (var pair in threadsInfo)
            {
                if (Ralleno.NET.Core.Utils.Utils.SizeOf(pair.Value) < maxCakeMemory)
                {
                    newThreadsInfo.Add(pair.Key, pair.Value);
                }
            }

            threadsInfo.Clear();
            threadsInfo = null;

            return newThreadsInfo;
        }

        /// <summary>
        /// retrieve the configured cake driver
        /// </summary>
        /// <param name="cakeConnector">connection and engine settings</param>
        /// <param name="threadsInfo">cake drivers list stored in the variable threadsInfo in a crawlerthread</param>
        /// <param name="callingThread">calling thread</param>
        /// <param name="refreshCustomOntologyDictionary">optional callback that returns the custom dictionary uri</param>
        /// <returns>the cake driver</returns>
        public static CakeDriver BuildCakeDriver(CakeConnector cakeConnector, Dictionary<CrawlerThread, CakeDriver> threadsInfo = null, CrawlerThread callingThread = null, Func<CAKEEngine, Uri> refreshCustomOntologyDictionary = null)
        {
            CakeDriver cakeDriver = null;

            // Caching needs both the map and the calling thread; if either is null, the else
            // branch builds an uncached driver on every call.
            if (threadsInfo != null && callingThread != null)
            {
                // TryGetValue leaves cakeDriver null when the thread has no entry. If a cached
                // driver has no indexer, the null-conditional chain yields null, which never
                // equals a non-null server name, so that driver is rebuilt on every call.
                threadsInfo.TryGetValue(callingThread, out cakeDriver);

                // Si cambian de nombre de servidor de la conexion a la ddbb hay que volver a conectar (para el ontoMirror)
                if (cakeDriver == null || cakeConnector.ServerName != cakeDriver?.ThreadCakeIndexer?.Repository?.DBServer || cakeConnector.DatabaseName != cakeDriver?.threadCakeIndexer?.Repository?.DBSource)
                {
                    // Kept so it is disposed only after its replacement is built and stored; if
                    // building throws, the old driver stays in the map.
                    CakeDriver oldDriver = cakeDriver;
                    cakeDriver = new CakeDriver();
                    cakeDriver.CreateCakeEngine(
                        cakeConnector.ServerLicense,
                        cakeConnector.Connection_type,
                        cakeConnector.ServerName,
                        cakeConnector.DatabaseName,
                        cakeConnector.UserName,
                        cakeConnector.Password,
                        cakeConnector.IndexerConfigurationIndex,
                        cakeConnector.RetrievalConfigurationId,
                        cakeConnector.LoadGeneralElements,
                        cakeConnector.CreateIndexer,
                        cakeConnector.LanguageJC,
                        cakeConnector.SecurityInformation,
                        refreshCustomOntologyDictionary);
                    // Remove then Add replaces any entry without a duplicate-key exception. The
                    // replaced driver is disposed once the new one is stored.
                    threadsInfo.Remove(callingThread);
                    threadsInfo.Add(callingThread, cakeDriver);
                    oldDriver?.Dispose();
                }
            }
            else
            {
                // Only this uncached path sets the license source before building.
                cakeDriver = new CakeDriver();

                FeatureManager.SetLicenseSource(cakeConnector.ServerLicense);

                cakeDriver.CreateCakeEngine(
                    cakeConnector.ServerLicense,
                    cakeConnector.Connection_type,
                    cakeConnector.ServerName,
                    cakeConnector.DatabaseName,
                    cakeConnector.UserName,
                    cakeConnector.Password,
                    cakeConnector.IndexerConfigurationIndex,
                    cakeConnector.RetrievalConfigurationId,
                    cakeConnector.LoadGeneralElements,
                    cakeConnector.CreateIndexer,
                    cakeConnector.LanguageJC,
                    cakeConnector.SecurityInformation,
                    refreshCustomOntologyDictionary);
            }

            return cakeDriver;
        }

        /// <summary>
        /// Dispose the CAKE components of this driver
        /// </summary>
        public void Dispose()
        {
            // Each component is disposed and nulled only when present, so Dispose works on a
            // partly built driver and a second call disposes nothing again.
            if (this.threadCakeEngine != null)
            {
                this.threadCakeEngine.Dispose(true);
                this.threadCakeEngine = null;
            }

            if (this.threadCakeIndexer != null)
            {
                this.threadCakeIndexer.Dispose();
                this.threadCakeIndexer = null;
            }

            if (this.threadCakeIndexerConfiguration != null)
            {
                this.threadCakeIndexerConfiguration.Dispose();
                this.threadCakeIndexerConfiguration = null;
            }

            if (this.termGroups != null)
            {
                this.termGroups.Dispose();
                this.termGroups = null;
            }

            if (this.ruleGroups != null)
            {
                this.ruleGroups.Dispose();
                this.ruleGroups = null;
            }

            this.customDictionaryUri = null;
        }
        #endregion methods
    }
}
