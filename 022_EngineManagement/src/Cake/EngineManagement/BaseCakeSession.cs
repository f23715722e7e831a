using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using System;
using System.Data;
using System.Threading;
using System.Timers;

namespace Cake.EngineManagement
{
    /// <summary>
    /// Base class for all implementations working with Cake
    /// Platform independent
    /// Not connected Session
    /// </summary>
    public abstract class BaseCakeSession : System.IDisposable
    {
        #region Constants

        /// <summary>
        /// Default domain for CakeServer
        /// </summary>
        private const string DOMAIN = "DOMAIN";

        #endregion

        #region Member Variables

        /// <summary>
        /// Database engine
        /// </summary>
        private Cake.Engine.CAKEEngine _engine;

        /// <summary>
        /// Database type (MSSQLServer, Oracle, etc)
        /// </summary>
        private Cake.ConnectionFactory.Enums.CAKEDBConnectionType _dbType;

        /// <summary>
        /// Server name
        /// </summary>
        private string _dbServer;

        /// <summary>
        /// Database name in server
        /// </summary>
        private string _dbName;

        /// <summary>
        /// User name for credentials in Server for database
        /// </summary>
        private string _dbUser;

        /// <summary>
        /// Password agains server for database
        /// </summary>
        private string _dbPassword;

        /// <summary>
        /// Cryptographyc value
        /// </summary>
        private string _securityInformation;

        /// <summary>
        /// Use integtaged windows authentication
        /// </summary>
        private bool _useWindowsAuthentication;

        /// <summary>
        /// Feature manager
        /// </summary>
        private object _featureManager;

        /// <summary>
        /// Session identity
        /// </summary>
        protected string _id;

        /// <summary>
        /// Timer for keeping session only a timeout
        /// </summary>
        private System.Timers.Timer _timerTimeout;

        /// <summary>
        /// Event handlers for session timeout
        /// </summary>
        private ElapsedEventHandler handlerTimeOut;

        /// <summary>
        /// Timeout
        /// Values less than 0, infinite timeout
        /// </summary>
        private long _timeout;

        /// <summary>
        /// Language for text and paths in TorvarioJuice
        /// </summary>
        private int _languageJC;

        /// <summary>
        /// Indexer mode
        /// </summary>
        private byte _indexerMode;

        /// <summary>
        /// Retrieval mode with QueryEngine implementations
        /// </summary>
        private byte _retrievalMode;

        /// <summary>
        /// Enable audit
        /// </summary>
        private bool _enableAudit;

        /// <summary>
        /// Activate or deactivate verbose mode
        /// </summary>
        private bool _verboseModeEnabled;

        /// <summary>
        /// Avoid loading engine hashes for Torvario to boost performance and resources in Server
        /// </summary>
        private bool _avoidLoadingEngineHashesForTorvario;

        /// <summary>
        /// To be used when thread safe access to database is needed
        /// </summary>
        private SemaphoreSlim _databaseLock;

        #endregion

        #region Properties

        /// <summary>
        /// Defines whether the Engine must be recreated or rather than a Reload is enough
        /// </summary>
        public virtual bool UseReload
        {
            get
            {
                // True means a restart is a Disconnect followed by Connect through Reload.
                // Subclasses that override this change which path the callers take.
                return true;
            }
        }

        /// <summary>
        /// To be used when thread safe access to database is needed
        /// </summary>
        public object DatabaseSyncObject
        {
            get
            {
                // This exposes the SemaphoreSlim itself as a plain object. Locking on it with the
                // lock statement does not acquire the semaphore. EngineManager sets DatabaseLock
                // (one per database) when it hands the session its engine.
                return DatabaseLock;
            }
        }

        /// <summary>
        /// Protected getter to be used when thread safe access to database is needed
        /// </summary>
        protected internal SemaphoreSlim DatabaseLock { get => _databaseLock; set => _databaseLock = value; }

        /// <summary>
        /// Session identity
        /// </summary>
        public virtual string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Cryptographyc value
        /// </summary>
        public virtual string SecurityInformation
        {
            get
            {
                return _securityInformation;
            }
        }

        /// <summary>
        /// Timeout
        /// Values less than 0, infinite timeout
        /// </summary>
        public virtual long Timeout
        {
            get
            {
                return _timeout;
            }
        }

        /// <summary>
        /// Database type (MSSQLServer, Oracle, etc)
        /// </summary>
        public virtual Cake.ConnectionFactory.Enums.CAKEDBConnectionType DbType
        {
            get
            {
                return _dbType;
            }
        }


        /// <summary>
        /// Server name
        /// </summary>
        public virtual string DbServer
        {
            get
            {
                return _dbServer;
            }
        }

        /// <summary>
        /// Database name in server
        /// </summary>
        public virtual string DbName
        {
            get
            {
                return _dbName;
            }
        }

        /// <summary>
        /// User name for credentials in Server for database
        /// </summary>
        public virtual string DbUser
        {
            get
            {
                return _dbUser;
            }
        }

        /// <summary>
        /// Password agains server for database
        /// </summary>
        public virtual string DbPassword
        {
            get
            {
                // With Windows authentication, any stored password is ignored and an empty string
                // is returned.
                if (UseWindowsAuthentication || String.IsNullOrWhiteSpace(_dbPassword))
                {
                    return String.Empty;
                }
                else
                {
                    // The field holds RSA ciphertext in Base64, not the clear password. Decryption
                    // happens on every read. On failure this returns null rather than throwing, so
                    // callers can get null as well as an empty string.
                    return RSACryptography.Decrypt(_dbPassword, false);
                }
            }
        }

        /// <summary>
        /// Use integtaged windows authentication
        /// </summary>
        public virtual bool UseWindowsAuthentication
        {
            get
            {
                return _useWindowsAuthentication;
            }
        }

        /// <summary>
        /// Feature manager
        /// </summary>
        public virtual Object FeatureManager
        {
            get
            {
                return _featureManager;
            }
            internal set
            {
                _featureManager = value;
            }
        }

        /// <summary>
        /// Database engine
        /// </summary>
        public virtual Cake.Engine.CAKEEngine Engine
        {
            get
            {
                return _engine;
            }
        }

        /// <summary>
        /// Language for text and paths in TorvarioJuice
        /// </summary>
        public virtual int LanguageJC
        {
            get
            {
                return _languageJC;
            }
            set
            {
                _languageJC = value;
            }
        }

        /// <summary>
        /// Indexer mode
        /// </summary>
        public virtual byte IndexerMode
        {
            get
            {
                return _indexerMode;
            }
            set
            {
                _indexerMode = value;
            }
        }

        /// <summary>
        /// Retrieval mode with QueryEngine implementations
        /// </summary>
        public virtual byte RetrievalMode
        {
            get
            {
                return _retrievalMode;
            }
            set
            {
                _retrievalMode = value;
            }
        }

        /// <summary>
        /// Enable audit
        /// </summary>
        public virtual bool EnableAudit
        {
            get
            {
                return _enableAudit;
            }
            set
            {
                _enableAudit = value;
            }
        }

        /// <summary>
        /// Activate or deactivate verbose mode
        /// </summary>
        public virtual bool VerboseModeEnabled
        {
            get
            {
                return _verboseModeEnabled;
            }
            set
            {
                _verboseModeEnabled = value;
            }
        }

        /// <summary>
        /// Avoid loading engine hashes for Torvario to boost performance and resources in Server
        /// </summary>
        public virtual bool AvoidLoadingEngineHashesForTorvario
        {
            get
            {
                return _avoidLoadingEngineHashesForTorvario;
            }
            set
            {
                _avoidLoadingEngineHashesForTorvario = value;
            }
        }

        #endregion

        /// <summary>
        /// User name
        /// </summary>
        string _userName = String.Empty;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbType">Database type (MSSQLServer, Oracle, etc)</param>
        /// <param name="dbServer">Server name</param>
        /// <param name="dbName">Database name in server</param>
        /// <param name="dbUser">User name for credentials in Server for database</param>
        /// <param name="dbPassword">Password agains server for database</param>
        /// <param name="useWindowsAuthentication">Use integtaged windows authentication</param>
        /// <param name="featureManager">Feature manager</param>
        /// <param name="securityInformation">Cryptographyc value</param>
        public BaseCakeSession(Cake.ConnectionFactory.Enums.CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, Object featureManager, string securityInformation)
        {
            // Every session gets a unique id. Dispose clears it, and Disposed tests for that.
            _id = System.Guid.NewGuid().ToString();

            _dbType = dbType;
            _dbServer = dbServer;
            _dbName = dbName;
            _dbUser = dbUser;
            // Stored as given. The constructor does not encrypt it, so callers must pass a value
            // already made by RSACryptography.Encrypt.
            _dbPassword = dbPassword;
            _useWindowsAuthentication = useWindowsAuthentication;
            _featureManager = featureManager;
            _securityInformation = securityInformation;

            // -1 marks that no timer is set, the same value UnsetTimeOut leaves behind.
            _timeout = -1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbType">Database type (MSSQLServer, Oracle, etc)</param>
        /// <param name="dbServer">Server name</param>
        /// <param name="dbName">Database name in server</param>
        /// <param name="dbUser">User name for credentials in Server for database</param>
        /// <param name="dbPassword">Password agains server for database</param>
        /// <param name="useWindowsAuthentication">Use integtaged windows authentication</param>
        /// <param name="featureManager">Feature manager</param>
        /// <param name="securityInformation">Cryptographyc value</param>
        /// <param name="timeOutSeconds">Timeout for session (Less than 0 for infinite)</param>
        /// <param name="OnTimeout">On timeout handler</param>
        public BaseCakeSession(Cake.ConnectionFactory.Enums.CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, Object featureManager, string securityInformation, long timeOutSeconds, EventHandler OnTimeout)
        {
            _id = System.Guid.NewGuid().ToString();

            _dbType = dbType;
            _dbServer = dbServer;
            _dbName = dbName;
            _dbUser = dbUser;
            _dbPassword = dbPassword;
            _useWindowsAuthentication = useWindowsAuthentication;
            _featureManager = featureManager;
            _securityInformation = securityInformation;

            // This also sets _timeout. With a value of 0 or less no timer is started and _timeout
            // stays -1.
            SetTimeout(timeOutSeconds, OnTimeout);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbType">Database type (MSSQLServer, Oracle, etc)</param>
        /// <param name="dbServer">Server name</param>
        /// <param name="dbName">Database name in server</param>
        /// <param name="dbUser">User name for credentials in Server for database</param>
        /// <param name="dbPassword">Password agains server for database</param>
        /// <param name="useWindowsAuthentication">Use integtaged windows authentication</param>
        /// <param name="featureManager">Feature manager</param>
        /// <param name="securityInformation">Cryptographyc value</param>
        /// <param name="languageJC">Language for text and paths in TorvarioJuice</param>
        /// <param name="indexerMode">Indexer mode</param>
        /// <param name="retrievalMode">Retrieval mode with QueryEngine implementations</param>
        /// <param name="enableAudit">Enable audit</param>
        /// <param name="verboseModeEnabled">Activate or deactivate verbose mode</param>
        /// <param name="avoidLoadingEngineHashesForTorvario">Avoid loading engine hashes for Torvario to boost performance and resources in Server</param>
        protected BaseCakeSession(Cake.ConnectionFactory.Enums.CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, Object featureManager, string securityInformation, int languageJC, byte indexerMode, byte retrievalMode, bool enableAudit, bool verboseModeEnabled, bool avoidLoadingEngineHashesForTorvario)
        {
            // This constructor starts no timer and never assigns _timeout, so it stays 0 rather
            // than -1.
            _id = System.Guid.NewGuid().ToString();

            _dbType = dbType;
            _dbServer = dbServer;
            _dbName = dbName;
            _dbUser = dbUser;
            _dbPassword = dbPassword;
            _useWindowsAuthentication = useWindowsAuthentication;
            _featureManager = featureManager;
            _languageJC = languageJC;
            _indexerMode = indexerMode;
            _retrievalMode = retrievalMode;
            _enableAudit = enableAudit;
            _verboseModeEnabled = verboseModeEnabled;
            _securityInformation = securityInformation;
            _avoidLoadingEngineHashesForTorvario = avoidLoadingEngineHashesForTorvario;
        }

        /// <summary>
        /// Called before if UseReload is false
        /// </summary>
        protected internal virtual void EngineStartReload()
        {
        }

        /// <summary>
        /// Called after
        /// </summary>
        protected internal virtual void EngineReloaded()
        {
            // After the engine is rebuilt, the user remembered from the last successful
            // SetCakeUser is applied again.
            if (Engine != null && !String.IsNullOrWhiteSpace(_userName))
            {
                SetCakeUser(_userName);
            }
        }

        /// <summary>
        /// Connect to a cake engine instance, but is is not enough to work with database
        /// CCanExecuteCommands can be true or false
        /// </summary>
        /// <param name="errorType">Error Type</param>
        /// <param name="errorMessage">Error Message</param>
        /// <returns>It is conneted with ok or not</returns>
        public virtual bool Connect(out int errorType, out string errorMessage)
        {
            // Connect is idempotent. With an engine already present it reports success and does
            // not contact the manager.
            if (_engine == null)
            {
                if (_featureManager == null)
                {
                    // A missing feature manager is created before the engine is requested, because
                    // Disconnect clears it.
                    _featureManager = Privara.Licensing.FeatureManager.CreateNew();
                }

                // The manager receives this session, so it can read the connection properties, and
                // returns the engine through the out parameter.
                return _EngineConnectionManager.GetEngineFromParameters(this, out errorType, out errorMessage, out _engine);
            }
            else
            {
                // Callers such as Reload treat an empty errorMessage as success.
                errorType = 0;
                errorMessage = null;
                return true;
            }
        }

        /// <summary>
        /// Disconnect from database
        /// </summary>
        public virtual void Disconnect()
        {
            if (_engine != null)
            {
                // The instance is handed back to the shared manager before the reference is
                // dropped.
                _EngineConnectionManager.RemoveInstance(this, _engine);
                _engine = null;

                if (_featureManager != null)
                {
                    // The feature manager is cleared only when an engine existed. The next Connect
                    // then creates a new one.
                    _featureManager = null;
                }
            }
        }

        /// <summary>
        /// Restart engine
        /// </summary>
        /// <param name="errorType">Error Type</param>
        /// <param name="errorMessage">Error Message</param>
        /// <param name="resetTimer">reset Timer</param>
        /// <param name="timerTimeOut">Timer TimeOut</param>
        /// <param name="onTimeout">On Timeout</param>
        /// <returns>Is valid reload?</returns>
        public virtual bool Reload(out int errorType, out string errorMessage, bool resetTimer = false, long timerTimeOut = -1, EventHandler onTimeout = null)
        {
            // The old timer is removed before the restart, so it cannot fire during the reconnect.
            if (resetTimer)
            {
                UnsetTimeOut();
            }
            Disconnect();
            // The return value is ignored. Success is decided only by errorMessage.
            Connect(out errorType, out errorMessage);
            // A new timer starts only when all three arguments ask for it. Otherwise, with
            // resetTimer set, the session is left with no timeout.
            if (resetTimer && timerTimeOut > 0 && onTimeout != null)
            {
                SetTimeout(timerTimeOut, onTimeout);
            }

            return String.IsNullOrWhiteSpace(errorMessage);
        }

        /// <summary>
        /// Set cake user
        /// </summary>
        /// <param name="userName">user name</param>
        /// <returns>Ret</returns>
        public virtual bool SetCakeUser(string userName)
        {
            bool ret = true;

            if (Engine != null && !String.IsNullOrWhiteSpace(userName))
            {
                // The engine is called only when no user is remembered yet, the engine lost its
                // active user, or the name differs. The comparison ignores case.
                if (String.IsNullOrWhiteSpace(_userName) ||
                    Engine.ActiveUser == null ||
                    String.Compare(userName, _userName, true) != 0)
                {
                    // Looks up the user by login. When none is found, ActiveUser stays null.
                    Engine.SetActiveUserFromLogin(userName);

                    if (Engine.ActiveUser == null)
                    {
                        // A missing user is created in the default DOMAIN, with its login and
                        // names all set to userName, and saved at once.
                        Engine.ActiveUser = new Cake.Engine.User(Engine, userName, userName, userName, DOMAIN, false, false, false, String.Empty, String.Empty, 0, (int)Cake.Engine.Permission.None);
                        Engine.ActiveUser.Save(true, null);
                    }
                    // This comparison is case-sensitive and runs against the previously remembered
                    // name. If that name equals the new active user's name, the result is false
                    // and _userName is not updated.
                    ret = Engine != null && Engine.ActiveUser != null && String.Compare(Engine.ActiveUser.Name, _userName) != 0;
                    if (ret) _userName = userName;
                }
            }
            return ret;
        }

        /// <summary>
        /// Destroy and dispose this session
        /// </summary>
        public virtual void Dispose()
        {
            // The timer is stopped first, so its handler cannot run against a half-cleared
            // session.
            UnsetTimeOut();
            Disconnect();

            _engine = null;
            _dbServer = null;
            _dbName = null;
            _dbUser = null;
            _dbPassword = null;
            _featureManager = null;
            // A null id is what makes Disposed return true.
            _id = null;
            _databaseLock = null;

            // This blocks the calling thread until pending finalizers finish, then runs a full
            // collection.
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        /// <summary>
        /// Is this session disposed?
        /// </summary>
        /// <returns>Is disposed?</returns>
        public bool Disposed()
        {
            // A session is also reported as disposed if it was built with an id that is empty or
            // whitespace.
            return String.IsNullOrWhiteSpace(_id);
        }

        /// <summary>
        /// Set timeout, timeout is an additional value
        /// As default this mechanism is not activated
        /// Use this mechanism to block users abused of sessions without use
        /// </summary>
        /// <param name="timeOutSeconds">Timeout for session (Less than 0 for infinite)</param>
        /// <param name="OnTimeout">On timeout handler</param>
        /// <returns>It is set with ok?</returns>
        public bool SetTimeout(long timeOutSeconds, EventHandler OnTimeout)
        {
            // Any earlier timer and its handler are removed first. At most one timer is ever
            // active.
            UnsetTimeOut();
            bool ret = false;
            // A value of 0 or less leaves no timer, _timeout stays -1, and the method returns
            // false.
            if (timeOutSeconds > 0)
            {
                _timeout = timeOutSeconds;
                // Seconds become milliseconds. For example, 900 becomes 900000 ms, which is 15
                // minutes.
                _timerTimeout = new System.Timers.Timer(timeOutSeconds * 1000);
                // The handler stops the timer before invoking the callback, so the timeout fires
                // only once until RestartTimeout. It runs on a thread-pool thread. Timers.Timer
                // raises Elapsed on one, not on the caller's thread.
                handlerTimeOut = (param, args) =>
                {
                    _timerTimeout.Stop();
                    // The session is passed as the sender, not the timer.
                    OnTimeout(this, args);
                };
                _timerTimeout.Elapsed += handlerTimeOut;
                _timerTimeout.Start();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Restart timeout
        /// </summary>
        public void RestartTimeout()
        {
            if (_timerTimeout != null)
            {
                // Stop then Start begins the full interval again. Call this on each use of the
                // session to keep it alive.
                _timerTimeout.Stop();
                _timerTimeout.Start();
            }
        }

        /// <summary>
        /// Stop timeout counting for the timeout
        /// </summary>
        public void StopTimeout()
        {
            if (_timerTimeout != null)
            {
                // The timer is kept, so RestartTimeout can resume it with a full interval.
                _timerTimeout.Stop();
            }
        }

        /// <summary>
        /// Unset timeout
        /// </summary>
        public void UnsetTimeOut()
        {
            if (_timerTimeout != null)
            {
                // The handler is detached before disposal, so it no longer references the
                // callback.
                if (handlerTimeOut != null) _timerTimeout.Elapsed -= handlerTimeOut;
                _timerTimeout.Stop();
                _timerTimeout.Dispose();
                _timerTimeout = null;
                handlerTimeOut = null;
                // The Timeout property goes back to -1 only when a timer existed.
                _timeout = -1;
            }
        }

        /// <summary>
        /// Instance Parameter of Connection engine Manager
        /// For being defined here
        /// </summary>
        private static readonly EngineManager _EngineConnectionManager = new EngineManager();
    }
}
