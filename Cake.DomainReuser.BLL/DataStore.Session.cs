using System;
using System.Data;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Privara.Licensing;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The knowledge manager's session on a repository: its engine created on the connection (under the licence),
    /// loaded (languages, affixes and users; an empty repository gets the schema and what the engine is given
    /// saved), its indexer and retrieval, and the data store over them.
    /// </summary>
    public partial class DataStore
    {
        public DataStore(CAKEEngine engine, CAKERetrieval retrieval, Cake.Indexer.Indexer indexer, IndexerConfiguration indexerConfiguration, DateTime creationDateTime, bool enableAudit)
            : this(engine as SessionEngine, engine == null ? null : engine.Connection)
        {
            Retrieval = retrieval;
            Indexer = indexer;
            IndexerConfiguration = indexerConfiguration;
            CreationDateTime = creationDateTime;
            if (Engine != null)
            {
                Engine.AuditIUD = enableAudit;
            }
        }

        /// <summary>
        /// Creates the session's engine on the repository (the connections given, else the connection data's),
        /// under the process's licence: a refusal throws the LicenseException before anything is read. The engine is
        /// not loaded yet (LoadCreatedEngine). With createSchema a repository without the schema gets it.
        /// </summary>
        public static void CreateCakeEngineWithConnectionFactory(DomainReuserConnectionData parameters, ICakeConnections connections, int indexerConfigurationId,
            bool createSchema, bool createIndexer, ref CAKEEngine engine, ref IndexerConfiguration indexerConfiguration, ref Cake.Indexer.Indexer indexer,
            ref DateTime indexerCreationDateTime, object progress)
        {
            if (connections == null)
            {
                string error = null;
                connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(parameters.ConnectionType, parameters.Server, parameters.DataBase, parameters.User,
                    parameters.Password, parameters.UseWindowsAuthentication, parameters.SecurityInformation, ref error, true);
                if (connections == null)
                {
                    throw new CakeEngineException(error);
                }
            }

            engine = new SessionEngine(false, connections, FeatureManager.Global);
            engine.Log = parameters.VerboseModeEnabled;

            if (createSchema && RepositorySchema.ReadVersion(connections, 0) == null)
            {
                string errors = null;
                if (!RepositorySchema.Create(connections, 0, ref errors))
                {
                    throw new CakeEngineException(errors);
                }
            }
        }

        /// <summary>
        /// Loads a created engine from its repository (the schema made when missing): with save, what the engine holds is
        /// first written to it; then the repository's languages, affixes, elements and users are read, unless the engine
        /// already read them and holds no change since.
        /// The working language is the one with languageJC (0 keeps the engine's). With createIndexer the indexer of
        /// the engine's default indexer configuration is made, and the retrieval configuration is the default one.
        /// </summary>
        public static void LoadCreatedEngine(int languageJC, int indexerConfigurationId, int retrievalConfigurationId, bool save, bool createIndexer, CAKEEngine engine,
            ref IndexerConfiguration indexerConfiguration, ref Cake.Indexer.Indexer indexer, ref DateTime indexerCreationDateTime, ref RetrievalConfiguration retrievalConfiguration)
        {
            if (RepositorySchema.ReadVersion(engine.Connection, 0) == null)
            {
                string errors = null;
                if (!RepositorySchema.Create(engine.Connection, 0, ref errors))
                {
                    throw new CakeEngineException(errors);
                }
            }
            if (save)
            {
                engine.SaveToRepository();
            }

            // The start opens the engine with its elements (LoadGeneralElements): one that holds what its repository
            // holds is not read a second time.
            if (save || !engine.HoldsWhatItsRepositoryHolds)
            {
                engine.LoadFromRepository();
            }

            if (languageJC != 0)
            {
                Language language = engine.LanguageFromJC(languageJC);
                if (language != null)
                {
                    engine.WorkingLanguage = language;
                }
            }

            if (createIndexer)
            {
                indexerConfiguration = new IndexerConfiguration(engine);
                indexer = new Cake.Indexer.Indexer(engine, indexerConfiguration);
                indexerCreationDateTime = DateTime.Now;
            }

            retrievalConfiguration = new RetrievalConfiguration { InternalCode = retrievalConfigurationId };
        }

        public static CAKERetrieval CreateCakeRetrieval(CAKEEngine engine, int retrievalConfigurationId)
        {
            return new CAKERetrieval(engine, retrievalConfigurationId);
        }

        /// <summary>
        /// Creates and loads another engine on a connection (a copy's target, a second repository): the engine is
        /// created under the licence, loaded in the working language of myEngine when given, and its retrieval made.
        /// On failure otherEngine stays null and errors says why.
        /// </summary>
        public static void CreateCakeEngineAndLoad(DomainReuserConnectionData parameters, int indexerConfigurationId, int retrievalConfigurationId, bool loadGeneralElements,
            bool createSchema, bool databaseCleared, CAKEEngine myEngine, bool copyingV16, bool createIndexer, ref CAKEEngine otherEngine, ref CAKERetrieval retrieval,
            ref IndexerConfiguration indexerConfiguration, ref Cake.Indexer.Indexer indexer, ref DateTime indexerCreationDateTime, ref string errors,
            ref RetrievalConfiguration retrievalConfiguration, object progress)
        {
            CAKEEngine engine = null;
            try
            {
                CreateCakeEngineWithConnectionFactory(parameters, null, indexerConfigurationId, createSchema || databaseCleared, createIndexer, ref engine,
                    ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, progress);
                if (loadGeneralElements)
                {
                    engine.LoadGeneralElements();
                }
                int languageJC = parameters.Language != null ? parameters.Language.JC : (myEngine != null && myEngine.WorkingLanguage != null ? myEngine.WorkingLanguage.JC : 0);
                LoadCreatedEngine(languageJC, indexerConfigurationId, retrievalConfigurationId, databaseCleared, createIndexer, engine, ref indexerConfiguration, ref indexer,
                    ref indexerCreationDateTime, ref retrievalConfiguration);
                retrieval = CreateCakeRetrieval(engine, retrievalConfigurationId);
                otherEngine = engine;
            }
            catch (Exception ex)
            {
                errors = ex.Message;
                if (engine != null)
                {
                    engine.Dispose(true);
                }
                otherEngine = null;
            }
        }

        /// <summary>
        /// Records a user's login in the repository's audit (the table made when missing).
        /// </summary>
        public bool AuditLogin(string userName)
        {
            using (IDbConnection connection = Connections.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, "CREATE TABLE IF NOT EXISTS cake_audit_logins (user_name VARCHAR(128) NOT NULL, login_date DATETIME NOT NULL)");
                RepositorySchema.Execute(connection, 0, "INSERT INTO cake_audit_logins (user_name, login_date) VALUES (@user, @date)", "@user", userName, "@date", DateTime.Now);
            }
            return true;
        }
    
        /// <summary>
        /// Releases what the data store holds of its own; the engine and the indexer stay the caller's to dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(false, false);
        }

        /// <summary>
        /// Closes the clients of the central repository's services the session opened; false when it holds none (the
        /// services are hosts this build doesn't reach).
        /// </summary>
        public bool DestroyServiceClients()
        {
            return false;
        }
    }
}
