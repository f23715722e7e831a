using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session.Configuration;
using Quasator.Next.Infrastructure.Session.Llms;
using Quasator.Next.Infrastructure.Session.Quality;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.Enums;
using Cake.Services.Core.DataModel;
using System.Threading;
using SRL.Mappings.Core.CM;
using Quarinor.Bll;


namespace Quasator.Next.Infrastructure.Session
{

    /// <summary>
    /// A service session that adds a database manager, a per-user access-level cache, a lazily
    /// connected secondary engine, and per-session LLM and quality settings.
    /// </summary>
    public class SesNextSession : ServiceSession
    {
        /// <summary>
        /// Falls back to UserName when AdUser is blank.
        /// </summary>
        public string SesUser => string.IsNullOrWhiteSpace(AdUser) ? UserName : AdUser;
        public string AdUser { get; set; } = string.Empty;
        public Cake.Security.Security SecurityManager => DataStore.SecurityManager;
        /*Almacen de datos para las configuraciones de session<---> base de datos*/
        public DataBaseManager DataBaseManager { get; internal set; }

        /*Almacen de niveles de acceso del usuario dentro de la BBDD segun sus Grupos.
        Los accesos al dictionary se sincronizan con AccessLevelSyncRoot.
        AccessLevelLoaded / AccessLevelLoadedAtUtc marcan que la carga fue un éxito,
        y AccessLevelSnapshotVersion guarda la versión del snapshot cargado. */
        public System.Collections.Generic.Dictionary<int, AccessLevelType> AccessLevelForCurrentUser = new();
        /// <summary>
        /// Reads and writes of AccessLevelForCurrentUser must lock this. The flag, timestamp and
        /// version fields beside it carry no synchronization of their own.
        /// </summary>
        public readonly object AccessLevelSyncRoot = new();
        public bool AccessLevelLoaded;
        public System.DateTime AccessLevelLoadedAtUtc;
        public long AccessLevelSnapshotVersion;

        public int PostConnectInitialized;
        private int _disconnectCalled;

        private CAKEEngine _cmEngine;
        private MappeableElementConfigurationManagement _cmBL;

        public CAKEEngine CmEngine => _cmEngine;

        public MappeableElementConfigurationManagement CmBL
        {
            get
            {
                // There is no lock, so concurrent first reads can each connect their own engine. A
                // failed connect leaves both fields null and retries on the next read.
                if (_cmBL is null)
                {
                    var strConnection = string.Empty;
                    object pObjectSourceFeatureSet = null;
                    // The feature set comes from this session's engine when one exists, and
                    // otherwise from the data store's engine.
                    if (Engine != null)
                    {
                        pObjectSourceFeatureSet = Engine.FeatureManagerObject();
                    }
                    else
                    {
                        pObjectSourceFeatureSet = DataStore.Engine.FeatureManagerObject();
                    }

                    CAKEEngine.ConnectEngineFromEngine(this,
                        DataStore.Engine,
                        pObjectSourceFeatureSet,
                        ref _cmEngine,
                        ref strConnection,
                        false, false);
                    if (_cmEngine != null) _cmBL = new MappeableElementConfigurationManagement(_cmEngine);
                }
                return _cmBL;
            }
        }


        /*Las configuraciones asociadas solo al usuario y la sesión se encuentran aquí, en el Objeto de sesión*/
        private SessionNextLlm _sessionLlm;
        public SessionNextLlm SessionLlm => _sessionLlm;

        /* Quality Manager instance associated with this session. */
        private SessionQuality _qualityManager;
        public SessionQuality QualityManager
        {
            get
            {
                _qualityManager ??= new SessionQuality();
                return _qualityManager;
            }
        }

        /// <summary>
        /// DbType must match a CAKEDBConnectionType name, because Enum.Parse throws on unknown or
        /// null text before the session is built. Null options fall back to 0 or false.
        /// </summary>
        public SesNextSession(CakeSettings cakeSettings, SesSessionOptions options = null, AiServiceOptions aiServiceOptions = null)
         : base((CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), cakeSettings.DbType), cakeSettings.DbServer, cakeSettings.DbName, cakeSettings.DbUser, cakeSettings.DbPassword, cakeSettings.UseWindowsAuthentication,
               options?.FeatureManager, options?.LanguageJC ?? 0, cakeSettings.IndexerConfigurationId, cakeSettings.RetrievalConfigurationId, options?.EnableAudit ?? false,
               options?.VerboseModeEnabled ?? false, options?.AvoidLoadingEngineHashesForTorvario ?? false,
               cakeSettings.BaseEngineRefreshTimeout,
               options?.Id)
        {
            _sessionLlm = new SessionNextLlm(aiServiceOptions);
            _qualityManager = new SessionQuality();
        }

        public override bool Connect(out int errorType, out string errorMessage)
        {
            var connected = base.Connect(out errorType, out errorMessage);

            // DataBaseManager is created only after a successful base connect and stays null
            // otherwise. It needs the indexer and retrieval codes the connect loads.
            if (connected)
            {
                var strConnection = string.Empty;
                var connection = Cake.ConnectionFactory.Factory.Factory.CreateFactory(DbType, DbServer, DbName, DbUser,
                    DbPassword, UseWindowsAuthentication, string.Empty, ref strConnection, false, false);
                DataBaseManager = new DataBaseManager(connection, DataStore.Indexer.IndexerConfiguration.InternalCode,
                    DataStore.Retrieval.RetrievalConfig.InternalCode);
            }
            return connected;
        }

        public override void Disconnect()
        {
            // Only the first call runs the teardown, even under concurrent calls. The session
            // cannot be disconnected again after that.
            if (Interlocked.CompareExchange(ref _disconnectCalled, 1, 0) != 0) return;

            base.Disconnect();
            // The secondary engine and its manager are released after the base session. The fields
            // are then cleared, but the guard above stops CmBL from rebuilding them in any later
            // Disconnect.
            _cmEngine?.Dispose(false);
            _cmBL?.Dispose();
            _cmEngine = null;
            _cmBL = null;
        }

        protected override void EngineStartReload()
        {
            base.EngineStartReload();
        }

    }
}
