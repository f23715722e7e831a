using System;
using System.Threading;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;

namespace Cake.Services.Core.DataModel
{
    /// <summary>
    /// A server session: the database it works on, the licensed engine opened on it and the data
    /// store over that engine, the signed-in user, and an optional timeout. It is a Cake session
    /// (BaseCakeSession), as the services that take any session expect.
    /// </summary>
    public abstract class ServiceSession : Cake.EngineManagement.BaseCakeSession, IDisposable
    {
        /// <summary>
        /// How sessions get their engine; the licensed connector unless a test set another.
        /// </summary>
        internal static IEngineConnector EngineConnector { get; set; } = new LicensedEngineConnector();

        /// <summary>
        /// Refreshes the base engines of the sessions.
        /// </summary>
        public static Managers.EngineConnectionManager EngineConnectionManager { get; } = new Managers.EngineConnectionManager();

        private readonly object featureManager;
        private Timer timeoutTimer;
        private bool disposed;

        public string Id { get; }
        public CAKEDBConnectionType DbType { get; }
        public string DbServer { get; }
        public string DbName { get; }
        public string DbUser { get; }
        public string DbPassword { get; }
        public bool UseWindowsAuthentication { get; }
        public int LanguageJC { get; }
        public byte IndexerConfigurationId { get; }
        public byte RetrievalConfigurationId { get; }
        public bool EnableAudit { get; }
        public bool VerboseModeEnabled { get; }
        public bool AvoidLoadingEngineHashesForTorvario { get; }
        public int BaseEngineRefreshTimeout { get; }

        /// <summary>
        /// The user the session works for, once SetCakeUser named one.
        /// </summary>
        public string UserName { get; protected set; } = string.Empty;

        public SessionEngine Engine { get; private set; }
        public DataStore DataStore { get; private set; }

        protected ServiceSession(CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword,
            bool useWindowsAuthentication, object featureManager, int languageJC, byte indexerConfigurationId,
            byte retrievalConfigurationId, bool enableAudit, bool verboseModeEnabled, bool avoidLoadingEngineHashesForTorvario,
            int baseEngineRefreshTimeout, string id)
            : base(dbType, dbServer, dbName, dbUser, dbPassword, useWindowsAuthentication, featureManager, string.Empty)
        {
            Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString("N") : id;
            DbType = dbType;
            DbServer = dbServer;
            DbName = dbName;
            DbUser = dbUser;
            DbPassword = dbPassword;
            UseWindowsAuthentication = useWindowsAuthentication;
            this.featureManager = featureManager;
            LanguageJC = languageJC;
            IndexerConfigurationId = indexerConfigurationId;
            RetrievalConfigurationId = retrievalConfigurationId;
            EnableAudit = enableAudit;
            VerboseModeEnabled = verboseModeEnabled;
            AvoidLoadingEngineHashesForTorvario = avoidLoadingEngineHashesForTorvario;
            BaseEngineRefreshTimeout = baseEngineRefreshTimeout;
        }

        /// <summary>
        /// Reaches the database, opens the licensed engine on it and the data store (with the indexer
        /// of the session's indexing configuration) over the engine.
        /// errorType: 1 the database can't be reached, 2 the engine (its licence) was refused.
        /// </summary>
        public virtual bool Connect(out int errorType, out string errorMessage)
        {
            errorType = 0;
            errorMessage = string.Empty;
            if (Engine != null)
            {
                return true;
            }

            string error = string.Empty;
            ICakeConnections connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(DbType, DbServer, DbName, DbUser,
                DbPassword, UseWindowsAuthentication, string.Empty, ref error, true, false);
            if (connections == null)
            {
                errorType = 1;
                errorMessage = error;
                return false;
            }

            try
            {
                Engine = EngineConnector.Connect(this, connections, featureManager);
            }
            catch (Exception ex)
            {
                errorType = 2;
                errorMessage = ex.Message;
                return false;
            }

            DataStore = new DataStore(Engine, connections, new Cake.Engine.CAKERetrieval(Engine, RetrievalConfigurationId))
            {
                Indexer = new Cake.Indexer.Indexer(Engine, new Cake.Indexer.IndexerConfiguration(Engine) { InternalCode = IndexerConfigurationId })
            };
            EngineStartReload();
            return true;
        }

        /// <summary>
        /// Reloads the engine's general elements and what the session keeps beside the engine.
        /// </summary>
        internal void ReloadEngine()
        {
            Engine.LoadGeneralElements(null, true);
            EngineStartReload();
        }

        /// <summary>
        /// Runs once the engine is open; sessions load what they keep beside it.
        /// </summary>
        protected virtual void EngineStartReload()
        {
        }

        /// <summary>
        /// Names the user the session works for and makes it the engine's active user.
        /// </summary>
        public void SetCakeUser(string userName, bool isAdUser)
        {
            UserName = userName;
            DataStore?.SetActiveUser(userName, isAdUser);
        }

        /// <summary>
        /// Calls onTimeout with this session once the seconds have passed; a new call restarts the count.
        /// </summary>
        public bool SetTimeout(long timeOutSeconds, EventHandler onTimeout)
        {
            if (timeOutSeconds <= 0 || onTimeout == null)
            {
                return false;
            }

            timeoutTimer?.Dispose();
            timeoutTimer = new Timer(_ => onTimeout(this, EventArgs.Empty), null, TimeSpan.FromSeconds(timeOutSeconds), System.Threading.Timeout.InfiniteTimeSpan);
            return true;
        }

        public virtual void Disconnect()
        {
            timeoutTimer?.Dispose();
            timeoutTimer = null;
            DataStore = null;
            Engine = null;
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            timeoutTimer?.Dispose();
            timeoutTimer = null;
        }
    }
}
