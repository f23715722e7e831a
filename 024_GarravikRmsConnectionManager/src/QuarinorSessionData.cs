/*
 * Holds one user's working session against a quality project: login details, quality-database
 * credentials, the requirement management system and a QualityProjectItem whose project
 * connections and selected blocks feed most members. Each constructor stores the credentials,
 * writes the login to PolicyContext.CurrentRmsUser and wraps or adopts the quality project,
 * attaching a DataBaseManager when one is given. Project, ProjectConnection and DatabaseName work
 * out their value from the connections on first use and keep it in fields, so later changes to the
 * connections do not show once a value is cached. IsQualityDbAccesible checks quality-database
 * access through LicenseChecker and can build a DataBaseManager, while the selection methods turn
 * SelectedBlockItems into lookup structures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Security;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Enums;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Cake.IConnectionFactory;
using System.Collections.ObjectModel;
using Quarinor.Face.Doors;

namespace Garravik.RmsConnectionManager
{
    /**
     * class: QuarinorSessionData
     * purpose: Contains QualityProject, Database, Project Properties.
     **/
    public class QuarinorSessionData
    {
        #region Private fields
        /// <summary>
        /// Backing delegate for NewConnectionRequest; RequestNewConnection reads it once into a
        /// local before invoking it.
        /// </summary>
        private event EventHandler<NewConnectionRequestEventArgs> NewConnectionRequestEvent;
        private IProject _project = null;
        private string _userGroup = null;
        private string _login = null;
        private string _password = null;
        private bool _isAdmin = false;
        private bool _isCCCVersionLicensed = false;
        private Cake.Engine.RequirementManagementSystem _requirementManagementSystem;
        private string _requirementManagementSystemVersion;
        private string _qualityDatabaseUserName = null;
        private string _qualityDatabasePassword = null;
        private int _qualityDatabaseConnectionId;
        private ICakeConnections _connectionFactory = null;
        private string _serverName = string.Empty;
        private string _serverRmsName = string.Empty;
        private bool _RatAsPlugin = false;
        private QualityProjectItem _QualityProject;
        #endregion

        #region Events
        public event EventHandler<NewConnectionRequestEventArgs> NewConnectionRequest
        {
            // Lock-free subscribe: combine the handler onto a snapshot, then CompareExchange
            // publishes the result only if the field still equals that snapshot; if another thread
            // changed it in between, the loop retries with the fresh value so no concurrent
            // subscription is lost.
            add
            {
                EventHandler<NewConnectionRequestEventArgs> @event = NewConnectionRequestEvent;
                EventHandler<NewConnectionRequestEventArgs> event2;
                do
                {
                    event2 = @event;
                    EventHandler<NewConnectionRequestEventArgs> value2 = (EventHandler<NewConnectionRequestEventArgs>)Delegate.Combine(event2, value);
                    @event = Interlocked.CompareExchange<EventHandler<NewConnectionRequestEventArgs>>(ref NewConnectionRequestEvent, value2, event2);
                }
                while (@event != event2);
            }
            // Same compare-and-swap retry loop as add, using Delegate.Remove so a concurrent add
            // or remove is not overwritten.
            remove
            {
                EventHandler<NewConnectionRequestEventArgs> @event = NewConnectionRequestEvent;
                EventHandler<NewConnectionRequestEventArgs> event2;
                do
                {
                    event2 = @event;
                    EventHandler<NewConnectionRequestEventArgs> value2 = (EventHandler<NewConnectionRequestEventArgs>)Delegate.Remove(event2, value);
                    @event = Interlocked.CompareExchange<EventHandler<NewConnectionRequestEventArgs>>(ref NewConnectionRequestEvent, value2, event2);
                }
                while (@event != event2);
            }
        }
        #endregion

        #region Public Properties
        public string QualityDatabasePassword
        {
            get { return _qualityDatabasePassword; }
        }

        public string QualityDatabaseUserName
        {
            get { return _qualityDatabaseUserName; }
        }

        /// <summary>
        /// Yields a custom quality database id only when the settings turn off the active quality
        /// database and give a numeric custom value; null means the default quality database is
        /// used.
        /// </summary>
        private int? QualityDatabaseId
        {
            get
            {
                // Set qualityDatabaseId to Null when local quality database is used

                int? qualityDatabaseId = null;
                int tmpQualityDatabaseId = 0;
                // Example: UseActiveQualityDatabase false and CustomQualityDatabase "42" gives 42;
                // a value of "abc" or an empty string fails the checks and leaves the result null.
                if (!(Quarinor.Face.Cake.Setting.Database.UseActiveQualityDatabase) && ((String.IsNullOrEmpty(Quarinor.Face.Cake.Setting.Database.CustomQualityDatabase) == false) && Int32.TryParse(Quarinor.Face.Cake.Setting.Database.CustomQualityDatabase, out tmpQualityDatabaseId)))
                {
                    qualityDatabaseId = tmpQualityDatabaseId;
                }

                return (qualityDatabaseId);
            }
        }

        /// <summary>
        /// Collapses the connection types of every project connection into one value: if all
        /// connections share a type that type is returned, and a single mismatch returns None at
        /// once.
        /// </summary>
        public Cake.Engine.RequirementManagementSystem RequirementManagementSystem
        {
            get
            {
                int? rms = null;
                if (QualityProject != null)
                {
                    foreach (ProjectConnectionItem con in QualityProject.ProjectConnections)
                    {
                        // Example: types 3, 3 keep rms at 3; types 3, 5 hit the else branch on the
                        // second item, set None and stop the loop.
                        if ((rms == null) || ((rms.HasValue) && ((rms.Value == con.ConnectionRow.ConnectionType))))
                        {
                            rms = con.ConnectionRow.ConnectionType;
                        }
                        else
                        {
                            rms = (int)Cake.Engine.RequirementManagementSystem.None;
                            break;
                        }
                    }
                }
                // When no project connection set a value, the session's own requirement
                // management system is returned.
                return rms.HasValue ? (Cake.Engine.RequirementManagementSystem)(rms.Value) : _requirementManagementSystem;
            }
        }

        /// <summary>
        /// _serverRmsName is only filled as a side effect of DatabaseName, so reading DatabaseName
        /// here makes sure it has been computed before it is returned.
        /// </summary>
        public String RmsName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_serverName))
                {
                    // The DatabaseName property will compute the Server and RmsName if it's not been yet.
                    String notUsed = this.DatabaseName;
                }
                return _serverRmsName;
            }
        }

        public String RequirementManagementSystemVersion
        {
            get
            {
                return _requirementManagementSystemVersion;
            }
        }

        public IDatabase Database
        {
            get
            {
                return (Project.Database);
            }
        }

        /// <summary>
        /// Builds a display name for the connected servers and caches it in _serverName along with
        /// _serverRmsName; with no connected projects both stay empty and the work is redone on
        /// every call.
        /// </summary>
        public String DatabaseName
        {
            get
            {

                if (String.IsNullOrWhiteSpace(_serverName))
                {
                    List<String> servers = new List<String>();
                    List<Cake.Engine.RequirementManagementSystem> rms = new List<Cake.Engine.RequirementManagementSystem>();

                    IEnumerable<ProjectConnectionItem> projects = GetConnectedProjects();
                    // GetConnectedProjects returns a deferred query, so each Count() call here
                    // enumerates the connections again.
                    if (projects.Count() > 1)
                    {
                        foreach (var item in projects)
                        {
                            servers.Add(item.Project.Database.Server);
                            rms.Add(item.Project.Database.Type.GetRms());
                        }

                        //// Get the distinct values
                        servers = servers.Distinct().ToList();
                        rms = rms.Distinct().ToList();
                        if (servers.Count() == 1)
                        {
                            _serverName = servers[0];
                            _serverRmsName = RequirementManagementSystemResources.Title(rms[0]);
                        }
                        else
                        {
                            // Example: servers A, B, C give "A (+2)"; the RMS text counts distinct
                            // RMS types separately, so three servers of one RMS type give "<title>
                            // (+0)".
                            _serverName = String.Format("{0} (+{1})", servers[0], servers.Count() - 1);
                            _serverRmsName = String.Format("{0} (+{1})", RequirementManagementSystemResources.Title(rms[0]), rms.Count() - 1);
                        }
                    }
                    else if (projects.Count() == 1)
                    {
                        _serverName = projects.ElementAtOrDefault(0).Project.Database.Server;
                        _serverRmsName = RequirementManagementSystemResources.Title(projects.ElementAtOrDefault(0).Project.Database.Type.GetRms());
                    }
                }

                return _serverName;
            }
        }


        /// <summary>
        /// Picks the enabled connection with a loaded project that has the lowest UIOrder; returns
        /// null when QualityProject, its connections or any match is missing.
        /// </summary>
        private ProjectConnectionItem GetFirstProjectConnectionItem()
        {
            return QualityProject?.ProjectConnections?.Where(p => p.ConnectionRow.IsEnabled && p.Project != null).OrderBy(p => p.ConnectionRow?.UIOrder)?.FirstOrDefault();
        }

        /// <summary>
        /// Lazily resolved and then cached; a project passed to a constructor is kept as is,
        /// otherwise the first enabled connection's project is used. A null result is not cached,
        /// so the lookup runs again next time.
        /// </summary>
        public IProject Project
        {
            get
            {
                if (_project == null)
                {
                    _project = GetFirstProjectConnectionItem()?.Project;
                }
                return _project;
            }
        }


        /// <summary>
        /// Requires QualityProject to be set; a null QualityProject throws here.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return (QualityProject.Name);
            }
        }


        /// <summary>
        /// Returns null when there is no quality project or no block item matches the code.
        /// </summary>
        public IrqaBlock.IrqaBlockRow FindBlockRowByCode(string blockCode)
        {
            IrqaBlock.IrqaBlockRow _blockRow = null;
            if (QualityProject != null)
            {
                BlockItem bItem = QualityProject.FindBlockItemByCode(blockCode);
                if (bItem != null)
                {
                    _blockRow = bItem.BlockRow;
                }
            }
            return (_blockRow);
        }


        /// <summary>
        /// Same lookup as FindBlockRowByCode but returns the RMS block object instead of its data
        /// row.
        /// </summary>
        public IBlock FindIBlockByCode(string blockCode)
        {
            IBlock _block = null;
            if (QualityProject != null)
            {
                BlockItem bItem = QualityProject.FindBlockItemByCode(blockCode);
                if (bItem != null)
                {
                    _block = bItem.Block;
                }
            }
            return (_block);
        }

        /// <summary>
        /// Find the project of which an input block item belongs to.
        /// </summary>
        /// <param name="blkItem">
        /// According to (*input*).
        /// </param>
        /// <returns>
        /// The corresponding project of input block item (*output*).
        /// </returns>
        public IProject FindIProject(BlockItem blkItem)
        {
            IProject _project = null;

            // blkItem must not be null; a block item without a loaded block yields null.
            if (blkItem.Block != null)
            {
                _project = blkItem.Block.Project;
            }

            return _project;
        }

        /// <summary>
        /// Resolves the connection that owns the block row id and returns its project, or null when
        /// the quality project or the connection is missing.
        /// </summary>
        public IProject FindIProjectByBlockId(int blockRowId)
        {
            IProject _project = null;
            if (QualityProject != null)
            {
                ProjectConnectionItem projitem = QualityProject.FindProjectItemByBlockId(blockRowId);
                if (projitem != null)
                {
                    _project = projitem.Project;
                }
            }
            return (_project);
        }

        public IProject GetConnectedProjectByProjectID(int projectId)
        {
            return this.FindIProjectByProjectId(projectId);
        }

        /// <summary>
        /// When no connection matches the id but exactly one project is connected, that single
        /// project (the Project property) is returned as the answer.
        /// </summary>
        public IProject FindIProjectByProjectId(int projectId)
        {
            IProject _project = null;
            if (QualityProject != null)
            {
                ProjectConnectionItem projitem = QualityProject.FindProjectItemByProjectId(projectId);
                if (projitem != null)
                {
                    _project = projitem.Project;
                }
                else
                {
                    // The fallback uses Project, which may come from a constructor argument rather
                    // than from the connections.
                    if (GetConnectedProjects()?.Count() == 1)
                    {
                        _project = Project;
                    }
                }
            }
            return (_project);
        }

        /// <summary>
        /// Get the first enabled ProjectConnection item with a connected project
        /// </summary>
        private ProjectConnectionItem _ProjectConnection = null;
        /// <summary>
        /// Cached after the first non-null result; if no enabled connection with a project exists
        /// yet, the lookup repeats on later reads.
        /// </summary>
        public ProjectConnectionItem ProjectConnection
        {
            get
            {
                if (_ProjectConnection == null)
                {
                    if (QualityProject != null)
                    {
                        _ProjectConnection = GetFirstProjectConnectionItem();
                    }
                }
                return _ProjectConnection;
            }
        }

       
        public string Login
        {
            get
            {
                return _login;
            }
        }

        public string UserGroup
        {
            get
            {
                return _userGroup;
            }
        }

        public bool IsAdmin
        {
            get
            {
                return (_isAdmin);
            }
            set
            {
                _isAdmin = value;
            }
        }

        public bool IsCCCVersionLicensed
        {
            get
            {
                return (_isCCCVersionLicensed);
            }
            set
            {
                _isCCCVersionLicensed = value;
            }
        }

        /// <summary>
        /// Determine if the input QuarinorSessionData object's quality db and project
        /// matches with the current object's properties
        /// </summary>
        /// <param name="session">
        /// The input QuarinorSessionData object (*input*)
        /// </param>
        /// <returns>
        /// z*ret - (True) When input QuarinorSessionData Id and Name matches with the current object, otherwise (False)
        /// </returns>
        internal bool AreEqual(QuarinorSessionData session)
        {
            // Initialise to default(False)
            bool _result = false;

            // z*Assert - Validate the input Id and Name
            if ((session != null)
                     && (session.QualityProject != null)
                     && (this.QualityProject != null)
                     && ((String.Compare(session.QualityProject.Name, this.QualityProject.Name, true) == 0)
                     && (String.Compare(session.QualityProject.Id, this.QualityProject.Id, true) == 0)))
            {
                // z*decision - (True) Quality database and Project are the same
                _result = true;
            }

            // z*ret
            return _result;
        }

        public bool RatAsPlugin
        {
            get { return _RatAsPlugin; }
            set { _RatAsPlugin = value; }
        }

        /// <summary>
        /// The list of all RMS projects to which
        /// we are connected and selected with
        /// checkbox.
        /// (can be selected and unnselected)
        /// </summary>
        public QualityProjectItem QualityProject
        {
            get
            {
                return (_QualityProject);
            }
        }

        /// <summary>
        /// True only when exactly one connection has a loaded project; throws if QualityProject is
        /// null, because GetConnectedProjects dereferences it.
        /// </summary>
        public bool IsOnlyConnectedToOneProject
        {
            get
            {
                IEnumerable<ProjectConnectionItem> connectedProjects = this.GetConnectedProjects();
                return (connectedProjects != null) && (connectedProjects.Count() == 1);

            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the next constructor with an empty user group.
        /// </summary>
        public QuarinorSessionData(Cake.Engine.RequirementManagementSystem requirementManagementSystem, String requirementManagementSystemVersion, IProject project, DataBaseManager qualityProjectDbManager, String login, String password, bool isAdmin, int qualityDatabaseConnectionId)
            : this(requirementManagementSystem, requirementManagementSystemVersion, project, qualityProjectDbManager, String.Empty, login, password, isAdmin, qualityDatabaseConnectionId)
        {

        }

        /**
         * @purpose: initialising project, projectName, login, database under quality database
         * 
         **/
        public QuarinorSessionData(Cake.Engine.RequirementManagementSystem requirementManagementSystem, String requirementManagementSystemVersion, IProject project, DataBaseManager qualityProjectDbManager, String objUserGroup, String login, String password, bool isAdmin, int qualityDatabaseConnectionId)
            : this(requirementManagementSystem, requirementManagementSystemVersion, project, qualityProjectDbManager, objUserGroup, login, password, isAdmin, null, null, qualityDatabaseConnectionId)
        {

        }

        /// <summary>
        /// Main constructor for a single RMS project: the project is kept directly in _project and
        /// also wrapped in a new QualityProjectItem.
        /// </summary>
        public QuarinorSessionData(Cake.Engine.RequirementManagementSystem requirementManagementSystem, String requirementManagementSystemVersion, IProject project, DataBaseManager qualityProjectDbManager, String objUserGroup, String login, String password, bool isAdmin, String qualityDatabaseUserName, String qualityDatabasePassword, int qualityDatabaseConnectionId)
        {
            _requirementManagementSystem = requirementManagementSystem;
            _requirementManagementSystemVersion = requirementManagementSystemVersion;
            _userGroup = objUserGroup;
            _project = project;
            _login = login;
            _isAdmin = isAdmin;
            _password = password;

            _qualityDatabasePassword = qualityDatabasePassword;
            _qualityDatabaseUserName = qualityDatabaseUserName;
            _qualityDatabaseConnectionId = qualityDatabaseConnectionId;

            // z*Trick - Assign the login to the PolicyContext so that it should be available while Loading the Project during Create a New Connection
            PolicyContext.CurrentRmsUser = login;

            // Because _project was set above, Project returns this argument even if the
            // connections of the new item would pick a different one.
            _QualityProject = new QualityProjectItem(project);
            if (QualityProject != null && qualityProjectDbManager != null)
            {
                QualityProject.DbManager = qualityProjectDbManager;
            }
        }


        /// <summary>
        /// Builds the quality project item from a stored quality project row; _project is left
        /// null, so Project is resolved later from the item's enabled connections.
        /// </summary>
        public QuarinorSessionData(Cake.Engine.RequirementManagementSystem requirementManagementSystem, String requirementManagementSystemVersion, QualityProjectDataSet.QualityProjectRow qualityProject, DataBaseManager qualityProjectDbManager, String objUserGroup, String login, String password, bool isAdmin, String qualityDatabaseUserName, String qualityDatabasePassword, int qualityDatabaseConnectionId)
        {
            _requirementManagementSystem = requirementManagementSystem;
            _requirementManagementSystemVersion = requirementManagementSystemVersion;
            _userGroup = objUserGroup;
            _login = login;
            _isAdmin = isAdmin;
            _password = password;

            _qualityDatabasePassword = qualityDatabasePassword;
            _qualityDatabaseUserName = qualityDatabaseUserName;
            _qualityDatabaseConnectionId = qualityDatabaseConnectionId;

            // z*Trick - Assign the login to the PolicyContext so that it should be available while Loading the Project during Create a New Connection
            PolicyContext.CurrentRmsUser = login;

            _QualityProject = new QualityProjectItem(qualityProject);
            if (QualityProject != null && qualityProjectDbManager != null)
            {
                this.QualityProject.DbManager = qualityProjectDbManager;
            }
        }

        /// <summary>
        /// Adopts an existing QualityProjectItem as is; the DbManager assignment below is made on
        /// that same item.
        /// </summary>
        public QuarinorSessionData(Cake.Engine.RequirementManagementSystem requirementManagementSystem, String requirementManagementSystemVersion, QualityProjectItem qualityProject, DataBaseManager qualityProjectDbManager, String objUserGroup, String login, String password, bool isAdmin, String qualityDatabaseUserName, String qualityDatabasePassword, int qualityDatabaseConnectionId)
        {
            _requirementManagementSystem = requirementManagementSystem;
            _requirementManagementSystemVersion = requirementManagementSystemVersion;
            _userGroup = objUserGroup;
            _login = login;
            _isAdmin = isAdmin;
            _password = password;

            _qualityDatabasePassword = qualityDatabasePassword;
            _qualityDatabaseUserName = qualityDatabaseUserName;
            _qualityDatabaseConnectionId = qualityDatabaseConnectionId;

            // z*Trick - Assign the login to the PolicyContext so that it should be available while Loading the Project during Create a New Connection
            PolicyContext.CurrentRmsUser = login;

            _QualityProject = qualityProject;

            // The DbManager is set only when both the item and the manager are non-null, so a null
            // manager keeps whatever the item already holds.
            if (QualityProject != null && qualityProjectDbManager != null)
            {
                this.QualityProject.DbManager = qualityProjectDbManager;
            }
        }

        /// <summary>
        /// Copies only the quality-database user name and password; the connection id and all other
        /// fields stay unchanged. A null argument throws.
        /// </summary>
        public void CopyQualityDatabaseInfoFromOtherSessionData(QuarinorSessionData quarinorSessionData)
        {
            _qualityDatabaseUserName = quarinorSessionData._qualityDatabaseUserName;
            _qualityDatabasePassword = quarinorSessionData._qualityDatabasePassword;
        }

        #endregion

        #region Token
        // Token to pass in INPUT_FILE
        public QuarinorSessionDataToken GetSessionDataToken()
        {
            // Stays null when there is no password, so the token then carries a null password
            // instead of an encrypted empty one.
            string EncryptedPassword = null;

            // Local Database - Sql Server
            if (string.IsNullOrWhiteSpace(_qualityDatabasePassword) == false)
                EncryptedPassword = RSACryptography.Encrypt(_qualityDatabasePassword);

            // The user name and connection id go into the token unencrypted; only the password
            // goes through RSACryptography.
            QuarinorSessionDataToken QualityDatabaseParameter = new QuarinorSessionDataToken(_qualityDatabaseUserName, EncryptedPassword, _qualityDatabaseConnectionId);

            return (QualityDatabaseParameter);
        }
        #endregion Token

        #region Connection Request
        /// <summary>
        /// Raises NewConnectionRequest and returns whatever session a handler put into
        /// args.NewSession; with no subscribers, the value the new args object starts with is
        /// returned.
        /// </summary>
        public QuarinorSessionData RequestNewConnection()
        {
            NewConnectionRequestEventArgs args = new NewConnectionRequestEventArgs();
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            EventHandler<NewConnectionRequestEventArgs> handler = NewConnectionRequestEvent;
            if (handler != null)
            {
                handler(this, args);
            }

            return args.NewSession;
        }

        #endregion  Connection Request

        #region Quality Database

        /// <summary>
        /// Asks LicenseChecker whether the quality database can be reached with this session's
        /// credentials and optional custom database id, fills the error message on failure, and
        /// when asked builds a DataBaseManager from the returned parameters.
        /// </summary>
        public bool IsQualityDbAccesible(string licenseServer, int licensePort, bool createDatabaseManager, ref ICakeConnections connectionFactory, ref string errorMessage, ref DataBaseManager databaseManager, ref String licenseSource, ref int? flexLmTimeout, ref RqsParameters rqsParameters)
        {
            // The out-style results are reset first so a caller never sees values from an earlier
            // call; licenseSource and flexLmTimeout are only written on success.
            databaseManager = null;
            rqsParameters = null;
            string errorMessageTmp = null;
            errorMessage = null;

            bool isQualityDbAccesible;
            bool isLicenseServerUsed = false;

            try
            {
                // LicenseChecker fills isLicenseServerUsed, rqsParameters, connectionFactory and
                // errorMessageTmp, which decide the message and the database manager below.
                isQualityDbAccesible = LicenseChecker.IsQualityDbAccesible(licenseServer, licensePort, _qualityDatabaseUserName, _qualityDatabasePassword, false, QualityDatabaseId, ref isLicenseServerUsed, ref rqsParameters, ref connectionFactory, ref errorMessageTmp);
                if (isQualityDbAccesible == false)
                {
                    // When the license server answered with database parameters, the checker's own
                    // message wins; without one, a message is built from the database type, server
                    // and name.
                    if (isLicenseServerUsed && (rqsParameters != null))
                    {
                        if (!string.IsNullOrWhiteSpace(errorMessageTmp))
                        {
                            errorMessage = errorMessageTmp;
                        }
                        else
                        {
                            errorMessage = GetCannotConnectToQualityDbMessage(rqsParameters.RqsDbType, rqsParameters.RqsDbServer, rqsParameters.RqsDbName);
                        }
                    }
                    else
                    {
                        errorMessage = errorMessageTmp;
                    }
                }
                else
                {
                    // On success rqsParameters must be non-null, since its license source and
                    // timeout are read without a check.
                    licenseSource = rqsParameters.FlexLmLicenseSource;
                    flexLmTimeout = rqsParameters.FlexLmTimeout;
                }

                // Create Database Manger
                if ((createDatabaseManager) && (rqsParameters != null) && (connectionFactory != null))
                {
                    // Non-blank session credentials replace the ones in rqsParameters; this
                    // changes the object the caller passed in by ref.
                    if (!string.IsNullOrWhiteSpace(this._qualityDatabaseUserName))
                    {
                        rqsParameters.RqsDbUser = _qualityDatabaseUserName;
                    }

                    if (!string.IsNullOrWhiteSpace(this._qualityDatabasePassword))
                    {
                        rqsParameters.RqsDbPassword = _qualityDatabasePassword;
                    }

                    byte indexingConfigurationId;
                    byte retrievalConfigurationId;

                    // Each id is parsed through its string form; a value outside 0..255, such as
                    // 300, fails TryParse and leaves the byte at 0.
                    Byte.TryParse(rqsParameters.IndexingConfigurationId.ToString(), out indexingConfigurationId);
                    Byte.TryParse(rqsParameters.RetrievalConfigurationId.ToString(), out retrievalConfigurationId);
                    databaseManager = new DataBaseManager(connectionFactory, indexingConfigurationId, retrievalConfigurationId);
                }
            }
            catch (RSACryptographyException rSACryptographyException)
            {
                // Only RSACryptographyException is caught here and turned into a generic message
                // with a false result; other exceptions pass to the caller.
                isQualityDbAccesible = false;
                errorMessage = Garravik.RmsConnectionManager.My.Resources.Resources.CannotConnectToQualityDatabaseUnexpectedError;
            }
            return isQualityDbAccesible;
        }

        /// <summary>
        /// Oracle, SQL Server and PostgreSQL messages name both server and database, Access names
        /// only the database, and any other type gets the license or rights message.
        /// </summary>
        private static string GetCannotConnectToQualityDbMessage(QuarinorDbType type, string qualityServer, string qualityName)
        {
            string message;

            if ((type == QuarinorDbType.Oracle) || (type == QuarinorDbType.SqlServer) || (type == QuarinorDbType.PostgreSql))
            {
                message = string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.CannotConnectToQualityDatabaseFormat, string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.SQLServerQualityServerPathFormat, qualityServer, qualityName));
            }
            else
            {
                if (type == QuarinorDbType.Access)
                {
                    message = string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.CannotConnectToQualityDatabaseFormat, string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.AccessQualityServerPathFormat, qualityName));
                }
                else
                {
                    message = Garravik.RmsConnectionManager.My.Resources.Resources.InvalideLicenseOrNotQualityRights;
                }
            }

            return message;
        }

        #endregion Quality Database

        /// <summary>
        /// Deferred query over the connections that have a loaded project; each enumeration reads
        /// the current connections again. QualityProject must not be null.
        /// </summary>
        public IEnumerable<ProjectConnectionItem> GetConnectedProjects()
        {
            return this.QualityProject.ProjectConnections.Where(cnn => cnn.Project != null);
        }

        /// <summary>
        /// True when any connected project's database is the Doors database type and has its
        /// verbose loading-log flag set.
        /// </summary>
        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return this.GetConnectedProjects().Any(p=>p.Project!= null && p.Project.Database is Quarinor.Face.Doors.Database && (p.Project.Database as Quarinor.Face.Doors.Database).IsLoadingLogVerboseLevelEnabled);
        }

        /// <summary>
        /// Returns a list of ConnectedProjectsInfo which contains:
        /// 1) The project row id of the connected project
        /// 2) The database Row Id of the connected project
        /// 3) The value of the BlockInternalCodesAreUniqueAtRepositoryLevel flag
        /// 4) The path of the project row
        /// 5) The block codes of the project
        /// </summary>
        /// <returns>
        /// The list of all the connected database => project => "BlockInternalCodesAreUniqueAtRepositoryLevel" flag
        /// </returns>
        public List<ConnectedProjectsInfo> GetConnectedProjectExtendedTuples()
        {
            // Returns null, not an empty list, when no project is connected.
            List<ConnectedProjectsInfo> connectedProjectsTuples = null;

            IEnumerable<ProjectConnectionItem> connectedProjects = GetConnectedProjects();
            if (connectedProjects.Count() > 0)
            {
                HashSet<int> projectsAlreadyAdded = new HashSet<int>();
                connectedProjectsTuples = new List<ConnectedProjectsInfo>();
                foreach (ProjectConnectionItem p in connectedProjects)
                {
                    // Connections without database capabilities, a project row id or a database
                    // row id are skipped.
                    if ((p.Project.Database?.Capabilities) != null)
                    {
                        if (p.ProjectRowId.HasValue)
                        {
                            if (p.DatabaseRowId.HasValue)
                            {
                                // Keyed by project row id, so when two connections share a project
                                // row only the first one is added.
                                if (!projectsAlreadyAdded.Contains(p.ProjectRowId.Value))
                                {
                                    projectsAlreadyAdded.Add(p.ProjectRowId.Value);
                                    var tuple = new ConnectedProjectsInfo(p.ProjectRowId.Value, p.DatabaseRowId.Value, p.Project.Database.Capabilities.BlockInternalCodesAreUniqueAtRepositoryLevel, p.ProjectRow.NullablePath, p.Project.GetBlockCodes());
                                    connectedProjectsTuples.Add(tuple);
                                }
                            }
                        }
                    }
                }
            }

            return connectedProjectsTuples;
        }

        /// <summary>
        /// Get a dictionary with all project id => project from selected blocks
        /// </summary>
        /// <returns>
        /// The dictionnary of database rowId per RMS IProject object.
        /// </returns>
        public Dictionary<int, IProject> GetSelectedProjects()
        {
            // Keys are project row ids of the parent connections of the selected blocks; an empty
            // selection returns an empty dictionary. SelectedBlockItems must be non-null, as its
            // Count is read here before any null check.
            Dictionary<int, IProject> selectedProjects = new Dictionary<int, IProject>(this.QualityProject.SelectedBlockItems.Count);
            if (this.QualityProject.SelectedBlockItems?.Count > 0)
            {
                selectedProjects = new Dictionary<int, IProject>(this.QualityProject.SelectedBlockItems.Count);
                foreach (BlockItem block in this.QualityProject.SelectedBlockItems)
                {
                    if (block?.Parent?.Project != null)
                    {
                        if (block.Parent.ProjectRowId.HasValue)
                        {
                            if (block.Parent.DatabaseRowId.HasValue)
                            {
                                {
                                    // Several selected blocks of one project map to a single
                                    // entry; the first block's parent project is kept.
                                    if (!selectedProjects.ContainsKey(block.Parent.ProjectRowId.Value))
                                    {
                                        selectedProjects.Add(block.Parent.ProjectRowId.Value, block.Parent.Project);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return selectedProjects;
        }

        /// <summary>
        /// Get the list of all the block row Ids from selected blocks
        /// </summary>
        /// <returns>The list of row ids in a HashSet for faster Contains() method</returns>
        public HashSet<int> GetSelectedBlockIds()
        {
            // Returns null, not an empty set, when nothing is selected.
            HashSet<int> selectedBlockIds = null;
            if (this.QualityProject.SelectedBlockItems?.Count > 0)
            {
                selectedBlockIds = new HashSet<int>();
                foreach (BlockItem block in this.QualityProject.SelectedBlockItems)
                {
                    // Blocks that are null or have no row id are left out.
                    if (block?.BlockRowId.HasValue == true)
                    {
                        if (!selectedBlockIds.Contains(block.BlockRowId.Value))
                        {
                            selectedBlockIds.Add(block.BlockRowId.Value);
                        }
                    }
                }
            }

            return selectedBlockIds;
        }

        /// <summary>
        /// Get a dictionary with project => dictionary of BlockRow => RMS Block from selected blocks
        /// </summary>
        /// <returns>
        /// The dictionnary of project => dictionary of BlockRow => RMS Block
        /// </returns>
        public Dictionary<IrqaProject.IrqaProjectRow, Dictionary<IrqaBlock.IrqaBlockRow, IBlock>> GetSelectedProjectsAndBlocksStructure()
        {
            // Groups the selected blocks by their parent project row, mapping each block row to
            // its RMS block.
            Dictionary<IrqaProject.IrqaProjectRow, Dictionary<IrqaBlock.IrqaBlockRow, IBlock>> structure = new Dictionary<IrqaProject.IrqaProjectRow, Dictionary<IrqaBlock.IrqaBlockRow, IBlock>>();

            ObservableCollection<BlockItem> blocks = this.QualityProject.SelectedBlockItems;
            foreach (BlockItem block in blocks)
            {
                Dictionary<IrqaBlock.IrqaBlockRow, IBlock> blocksDicTmp = null;
                // A block row selected twice under the same project would make Dictionary.Add
                // throw ArgumentException, so each block row must appear once in the selection;
                // every block must also have a Parent.
                if (structure.TryGetValue(block.Parent.ProjectRow, out blocksDicTmp))
                {
                    blocksDicTmp.Add(block.BlockRow, block.Block);
                }
                else
                {
                    blocksDicTmp = new Dictionary<IrqaBlock.IrqaBlockRow, IBlock>();
                    blocksDicTmp.Add(block.BlockRow, block.Block);
                    structure.Add(block.Parent.ProjectRow, blocksDicTmp);
                }
            }

            return structure;
        }
    }
}
