/*
 * Exposes an ASP.NET ASMX web service through which clients open a server-side authoring session,
 * feed it project, block and requirement context, and then ask for pattern matching, quality
 * scores, ontology saves and reports. Connect checks the licensing server, builds a session around
 * a new engine and stores it in a static, lock-guarded storage keyed by its id, which every later
 * call passes back and GetSession resolves. Nearly every web method then runs the same shape:
 * resolve the session, lock it, make one session call, and map its bool result and error code into
 * an output object whose Success is true exactly when the final code is NoError. A session leaves
 * storage either through Disconnect or through the timeout callback registered when it connected,
 * both of which lock the session first so an in-flight call finishes before teardown. The
 * statistics report methods need no session and return or stream a file produced by the user
 * statistics manager, deleting it afterwards.
 */
using Cake.Engine;
using Cake.EngineManagement;
using Cake.Utilities;
using HtmlAgilityPack;
using Itenso.Rtf.Converter.Text;
using Quarinor.Authoring.Library;
using Quarinor.Authoring.Library.Auxiliar;
using Quarinor.Authoring.Library.Errors;
using Quarinor.Authoring.Library.WS.QuarinorOutput;
using Quarinor.Authoring.Library.WS.Properties;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;
using System.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;
using PrivaraAuthoringSession = Quarinor.Authoring.Library.TrcAuthoringSession;

namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// PrivaraQualityAndAuthoring API
    /// </summary>
    [WebService(Namespace = "http://tools.example/requirements-authoring-tool/", Name =
"PrivaraAPI (Quality & Authoring)")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class PrivaraAPI : System.Web.Services.WebService
    {
        // Constants
        private const string QUOTE = "\"";
        /// <summary>
        /// Prefix of the Content-Disposition header value; the report methods append the file name
        /// and QUOTE to it, so a file named x.dat yields attachment; filename="x.dat".
        /// </summary>
        private const string ATTACHMENT_FILENAME = "attachment; filename=\"";
        private const string CONTENTDISPOSITION = "Content-Disposition";
        private const string APPLICATIONOCTETSTREAM = "application/octet-stream";

        // Variables
        static SessionStorage<PrivaraAuthoringSession> sessionStorage = new SessionStorage<PrivaraAuthoringSession>();
        /// <summary>
        /// Shared by every request because it is static; its Key is handed to
        /// CAKEEngine.SetGlobalLicenseInfo whenever Connect_Internal switches the process-wide
        /// license source.
        /// </summary>
        internal  static LicenseLevel LLevel = Licenses.FullRatLicense;

        /// <summary>
        /// Matches any run of whitespace, including tabs and newlines, so Replace with a single
        /// space turns "a \n\t b" into "a b"; built once and shared, since matching on one Regex
        /// instance from many threads is supported.
        /// </summary>
        static readonly Regex RemoveExtraSpacesRegEx = new Regex(@"\s+", RegexOptions.Compiled);

        /// <summary>
        /// ASMX creates a fresh instance for each request, so anything that must outlive a single
        /// call is kept in the static fields above rather than in instance state.
        /// </summary>
        public PrivaraAPI()
        {
        }

        #region Private Methods
        /// <summary>
        /// Turns a client-supplied id into a live session and reports why when it cannot; callers
        /// test errorCode before touching the session, and a non-null session is only ever returned
        /// together with NoError.
        /// </summary>
        private PrivaraAuthoringSession GetSession(string sessionId, out ErrorCode errorCode)
        {
            // Starting from null guarantees the blank-id path returns no session.
            PrivaraAuthoringSession session = null;

            // A whitespace-only id is rejected exactly like null or empty, without looking in
            // storage, and yields SessionNotValid rather than SessionExpired.
            if (string.IsNullOrWhiteSpace(sessionId))
            {
                errorCode = ErrorCode.SessionNotValid;
            }
            else
            {
                // Serialises the lookup against the Add in Connect_Internal and the Remove calls
                // in Disconnect and OntTimeOut, all of which take the same storage lock.
                lock (sessionStorage)
                {
                    //Search for an already existing session
                    if (sessionStorage.TryGetValue(sessionId, out session, true))
                    {
                        //Session is running
                        errorCode = ErrorCode.NoError;
                    }
                    else
                    {
                        //Session has expired
                        errorCode = ErrorCode.SessionExpired;
                        // TryGetValue may have written to the out variable even when it failed, so
                        // it is reset to keep an error code from ever travelling with a session
                        // object.
                        session = null;
                    }
                } // lock (sessionStorage)
            }

            // Either a running session with NoError, or null with SessionNotValid or
            // SessionExpired.
            return session;
        }

        /// <summary>
        /// Callback handed to session.SetTimeout in Connect_Internal; it receives the expiring
        /// session as the sender and disconnects, disposes and unregisters it, the same teardown
        /// Disconnect performs.
        /// </summary>
        private void OntTimeOut(object timedOutSession, EventArgs args)
        {
            // Locking the sender waits for any web method currently holding this session's lock,
            // so a running call is never torn down halfway.
            lock (timedOutSession)
            {
                // Any sender that is not a session is ignored and nothing is removed.
                if (timedOutSession is PrivaraAuthoringSession session)
                {
                    // The id is read before disposal because storage is keyed by it and the
                    // removal happens after Dispose.
                    string id = session.Id;
                    // A session with a blank id is left alone, since there would be no key to
                    // remove it by.
                    if (!string.IsNullOrWhiteSpace(id))
                    {
                        // Disconnect runs before Dispose so the session can still use its
                        // resources while closing its connection.
                        session.Disconnect();
                        session.Dispose();

                        // Nested inside the session lock, in the same session-then-storage order
                        // that Disconnect uses.
                        lock (sessionStorage)
                        {
                            sessionStorage.Remove(id);
                        }
                    }
                }
            }
        }
        #endregion //Private Methods


        #region Connection & Session

        /// <summary>
        /// Opens a session against the server name and port configured in Settings.Default. All
        /// four identifiers are required; if any is blank it fails with InsufficientUserInformation
        /// without contacting the server. A session id is handed out only when both the engine
        /// connection and the login registration in the user statistics manager succeed.
        /// </summary>
        [WebMethod(MessageName = "Connect")]
        public RatOutput Connect(string userName, string userCode, string companyName, string companyCode)
        {
            RatOutput output;

            if (string.IsNullOrWhiteSpace(userName)
                || string.IsNullOrWhiteSpace(userCode)
                || string.IsNullOrWhiteSpace(companyName)
                || string.IsNullOrWhiteSpace(companyCode)
                )
            {
                // Early rejection: SessionId stays unset and no server or statistics call is made.
                output = new RatOutput
                {
                    Success = false,
                    ErrorType = (int)ErrorCode.InsufficientUserInformation,
                    ErrorMessage = ErrorMessage.GetErrorMessage(ErrorCode.InsufficientUserInformation)
                };
            }
            else
            {
                output = new RatOutput();
                // Connect_Internal performs the server checks, builds the session and adds it to
                // storage; its out values feed the output in both branches below.
                if (Connect_Internal(userName, Settings.Default.SuiteServerName, Settings.Default.SuiteServerPort, userCode, companyName, companyCode, out string newSessionId, out ErrorCode errorCode, out string errorMessage))
                {
                    // Success is taken straight from the login registration, so a connected
                    // session can still fail the whole call here.
                    output.Success = Global.UserStatsManager.RegisterUserLogin(userName, userCode, companyName, companyCode);
                    if (output.Success)
                    {
                        output.SessionId = newSessionId;
                        output.ErrorType = (int)errorCode;
                        output.ErrorMessage = errorMessage;
                    }
                    else
                    {
                        // Rolls back the session just created so it does not stay in storage until
                        // its timeout fires; the id is never returned to the caller.
                        this.Disconnect(newSessionId);
                        output.ErrorType = (int)ErrorCode.NotValidReportLicense;
                        output.ErrorMessage = ErrorMessage.GetErrorMessage(ErrorCode.NotValidReportLicense);
                    }
                }
                else
                {
                    // Connect_Internal leaves newSessionId empty on every failing path, so this
                    // copies an empty id.
                    output.Success = false;
                    output.SessionId = newSessionId;
                    output.ErrorType = (int)errorCode;
                    output.ErrorMessage = errorMessage;
                }
            }
            return output;
        }

        /// <summary>
        /// Same flow as Connect, except the caller names the server and port instead of using the
        /// configured ones; a port of zero or below counts as missing information, as does a blank
        /// server name.
        /// </summary>
        [WebMethod]
        public RatOutput Connect_OtherOntology(string userName, string userCode, string companyName, string companyCode, string sesServer, int sesServerPort)
        {
            // These defaults are overwritten by Connect_Internal's out parameters whenever the
            // input passes validation.
            ErrorCode errorCode = ErrorCode.NoError;
            string errorMessage = string.Empty;
            string newSessionId = string.Empty;

            RatOutput output = null;

            if (string.IsNullOrWhiteSpace(userName)
                || string.IsNullOrWhiteSpace(userCode)
                || string.IsNullOrWhiteSpace(companyName)
                || string.IsNullOrWhiteSpace(companyCode)
                || string.IsNullOrWhiteSpace(sesServer)
                || sesServerPort <= 0
                )
            {
                output = new RatOutput();
                output.Success = false;
                output.ErrorType = (int)ErrorCode.InsufficientUserInformation;
                output.ErrorMessage = ErrorMessage.GetErrorMessage(ErrorCode.InsufficientUserInformation);
            }
            else
            {
                output = new RatOutput();
                // Uses the caller-supplied server and port in place of the Settings.Default
                // values.
                if (Connect_Internal(userName, sesServer, sesServerPort, userCode, companyName, companyCode, out newSessionId, out errorCode, out errorMessage))
                {
                    output.Success = Global.UserStatsManager.RegisterUserLogin(userName, userCode, companyName, companyCode);
                    if (output.Success)
                    {
                        output.SessionId = newSessionId;
                        output.ErrorType = (int)errorCode;
                        output.ErrorMessage = errorMessage;
                    }
                    else
                    {
                        // Same rollback as in Connect: the new session is disconnected and the id
                        // withheld.
                        this.Disconnect(newSessionId);
                        output.ErrorType = (int)ErrorCode.NotValidReportLicense;
                        output.ErrorMessage = ErrorMessage.GetErrorMessage(ErrorCode.NotValidReportLicense);
                    }
                }
                else
                {
                    output.Success = false;
                    output.SessionId = newSessionId;
                    output.ErrorType = (int)errorCode;
                    output.ErrorMessage = errorMessage;
                }
            }

            return output;
        }

        /// <summary>
        /// Public but without a WebMethod attribute, so it is not published as a service operation
        /// and is reached through Connect and Connect_OtherOntology. The whole sequence runs under
        /// the storage lock, serialising concurrent connects and any change to the process-wide
        /// license configuration. Steps in order: server reachable, server parameters, database
        /// connection row, optional license reconfiguration, new engine, session construction,
        /// session.Connect, storage registration and timeout. Each failing step sets its own error
        /// code, and any exception is logged and becomes GenericError.
        /// </summary>
        public bool Connect_Internal(string user, string sesServer, int sesServerPort, string userCode, string companyName, string companyCode,
            out string newSessionId, out ErrorCode errorCode, out string errorMessage)
        {
            // Only the successful session.Connect branch sets this to true.
            bool success = false;

            PrivaraAuthoringSession session = null;
            // Filled only by session.Connect; every other path leaves it at 0 for the finally
            // block.
            int errorType = 0;

            // All out parameters get values up front so every return path, including the exception
            // path, leaves them defined.
            errorMessage = string.Empty;
            newSessionId = String.Empty;
            errorCode = ErrorCode.NoError;

            try
            {
                // Held across the remote checks as well, so one slow server response delays every
                // other connect in the process.
                lock (sessionStorage)
                {
                    //CHECK IF RQS IS RUNNING (SERVER IS OPEN)
                    if (LicenseChecker.IsQuarinorServerRunning(sesServer, sesServerPort))
                    {
                        //GET RQS PARAMETERS
                        RqsParameters rqsParameters = null;
                        // The parameters fetched here supply the connection id, the license source
                        // and the optional timeout used below.
                        if (LicenseChecker.GetRqsParameters(sesServer, sesServerPort, ref rqsParameters))
                        {
                            //GET THE INFORMATION ABOUT THE DATABASE CONNECTION, GIVEN THE RQS PARAMETERS
                            RqsConnectionsDataSet.RqsConnectionsRow connection = null;
                            // Picks the database connection row whose id is the RqsDbConnectionId
                            // from the parameters just read.
                            if (LicenseChecker.GetConnectionById(sesServer, sesServerPort, ref connection, rqsParameters.RqsDbConnectionId))
                            {
                                //CHECK THE ENGINE ASSEMBLY VERSION VS ACTIVE FLEXLM LIBRARY VERSION
                                if (string.Compare(FeatureManager.GetLicenseSource(), rqsParameters.FlexLmLicenseSource) != 0)
                                {
                                    // Process-wide change: every engine created afterwards, for
                                    // any session, uses this source.
                                    FeatureManager.SetLicenseSource(rqsParameters.FlexLmLicenseSource);

                                        FeatureManager.Global.SetHeartbeatDisabled();

                                    // The assembly version and the static LLevel key are
                                    // registered together with the engine library.
                                    string asmVersion = GetAssemblyVersion();

                                    CAKEEngine.SetGlobalLicenseInfo(LLevel.Key, asmVersion);

                                    //CHECK A POSSIBLE TIMEOUT SETTINGS
                                    if (rqsParameters.FlexLmTimeout != null
                                        && rqsParameters.FlexLmTimeout.Value != FeatureManager.GetTimeout())
                                    {
                                        FeatureManager.SetTimeout(rqsParameters.FlexLmTimeout.Value);
                                    }
                                }

                                //CREATE A NEW ENGINE
                                var engine = FeatureManager.CreateNew();

                                // The session receives the database connection details from the
                                // row, the new engine and the caller's four identifiers, which
                                // RequestCorrectnessReport later reads back for usage statistics.
                                session = new PrivaraAuthoringSession(
                                            connection.DbType,
                                            connection.DbServer,
                                            connection.DbName,
                                            connection.DbUser,
                                            connection.DbPassword,
                                            connection.UseWindowsAuthentication,
                                            connection.SecurityInformation,
                                            (byte)connection.IndexerConfigurationId,
                                            (byte)connection.RetrievalConfigurationId,
                                            engine,
                                            connection.Id,
                                            user,
                                            userCode,
                                            companyName,
                                            companyCode
                                            );
                                if (session != null)
                                {
                                    // Holding the session's lock during connect and timeout
                                    // registration means a timeout firing at once blocks in
                                    // OntTimeOut until setup completes.
                                    lock (session)
                                    {
                                        // Fills errorType and errorMessage with the session's own
                                        // failure details.
                                        if (session.Connect(out errorType, out errorMessage))
                                        {
                                            success = true;
                                            errorCode = ErrorCode.NoError;
                                            // Clearing the message lets the finally block derive
                                            // it from errorType instead.
                                            errorMessage = string.Empty;

                                            //CREATE A NEW SESSION ID
                                            newSessionId = session.Id;

                                            //ADD THE NEW SESSION TO THE LIST OF ACTIVE SESSIONS
                                            sessionStorage.Add(session);

                                            // The session is added to storage before its timer is
                                            // armed, so when OntTimeOut runs there is an entry to
                                            // remove; the interval comes from
                                            // SessionRemovalIntervalSeconds.
                                            session.SetTimeout(Settings.Default.SessionRemovalIntervalSeconds, OntTimeOut);
                                        }
                                        else
                                        {
                                            // A session that fails to connect is disposed and
                                            // never added to storage, so no id for it exists.
                                            success = false;
                                            errorCode = ErrorCode.ConnectionError;
                                            session.Dispose();
                                        }
                                    } // lock (session)
                                }
                            }
                            else
                            {
                                // The server answered but no connection row matched the configured
                                // connection id.
                                success = false;
                                errorCode = ErrorCode.ObtainingConnectionParams;
                            }
                        }
                        else
                        {
                            // The server is running but its parameters could not be read; same
                            // code as a missing connection row.
                            success = false;
                            errorCode = ErrorCode.ObtainingConnectionParams;
                        }
                    }
                    else
                    {
                        // Reached when the server check fails, before any parameters or engines
                        // are requested.
                        success = false;
                        errorCode = ErrorCode.ServerNotRunning;
                    }
                } // lock (sessionStorage)

            }
            catch (Exception connException)
            {
                // Exceptions here are logged; the per-call web methods further down only convert
                // them to GenericError.
                GenericLog.GetInstance().WriteException(connException);
                errorCode = ErrorCode.GenericError;
                newSessionId = string.Empty;
            }
            finally
            {
                // Runs on every path: when no message has been set yet, it is taken from
                // errorType, which is still 0 unless session.Connect assigned it.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    errorMessage = ErrorMessage.GetErrorMessage((ErrorCode)errorType);
                }
            }
            // True only when a session was connected, stored and given its timeout.
            return success;
        }

        /// <summary>
        /// Supplies the version string registered with the engine library at connect time and used
        /// when locking the engine for correctness reports; it is read from the executing assembly
        /// through FeatureManager.Global.GetVersionString.
        /// </summary>
        private static string GetAssemblyVersion()
        {
            // Current assembly reference
            var reflectedAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Fixed fallback, kept only if no executing assembly is returned.
            var asmVersion = "18.1";

            if (reflectedAssembly != null)
            {
                asmVersion = FeatureManager.Global.GetVersionString(reflectedAssembly);
            }

            return asmVersion;
        }

        /// <summary>
        /// Closes an existing Session given its Id
        /// </summary>
        /// <param name="sessionId">Session Id to disconnect</param>
        /// <returns>Result of the disconnection</returns>
        [WebMethod]
        public RatOutput Disconnect(string sessionId)
        {
            // The output echoes the id the caller supplied, whether or not it resolved.
            RatOutput result = new RatOutput(sessionId);

            try
            {
                /*Security*/
                /* It's compulsory to have an active session to the server */
                ErrorCode errorCode = ErrorCode.NoError;
                // An unknown or blank id is reported as a failure rather than treated as already
                // disconnected.
                PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

                if (errorCode == ErrorCode.NoError)
                {
                    //DISPOSE SESSION
                    if (session != null)
                    {
                        // Waits for any in-flight call on this session before tearing it down,
                        // mirroring OntTimeOut.
                        lock (session)
                        {
                            session.Disconnect();
                            session.Dispose();

                            // Same session-then-storage lock order as OntTimeOut; after removal
                            // the id fails GetSession with SessionExpired.
                            lock (sessionStorage)
                            {
                                sessionStorage.Remove(sessionId);
                            }
                        } // lock (session)
                    }
                    session = null;
                    // Success here means the session was found and removed.
                    result.Success = true;
                }
                else
                {
                    result.Success = false;
                    result.ErrorType = (int)errorCode;
                    result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);
                }
            }
            catch (Exception e)
            {
                //Log the error
                GenericLog.GetInstance().WriteException(e);

                result.Success = false;
                result.ErrorType = (int)ErrorCode.GenericError;
                result.ErrorMessage = ErrorMessage.GetErrorMessage(ErrorCode.GenericError);
            }
                
            return result;
        }
        #endregion //Connection & Session

        #region Initialization

        /// <summary>
        /// Sends project context to the session. The int rms is cast to DatabaseType with no range
        /// check, so any integer passes through to session.InitProject. Like the other session
        /// methods below, a false result keeps the session's own error code unless that code is
        /// still NoError, in which case GenericError replaces it so failure is never reported as
        /// success.
        /// </summary>
        [WebMethod]
        public RatOutput InitProject(string sessionId, int rms, string rmsLogin, 
            string databaseServer, string databaseName, 
            string projectLocation,
            string projectName, string projectCode)
        {
            // The Unknown default is overwritten at once by the cast from rms.
            DatabaseType rmsType = DatabaseType.Unknown;
            rmsType = (DatabaseType)rms;

            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            // When GetSession failed, its code skips the session call and goes straight into the
            // output.
            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    // A missing session is reported as SessionExpired.
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.InitProject(rmsType, rmsLogin,
                                databaseServer, databaseName,
                                projectLocation,
                                projectName, projectCode,
                                out errorCode))
                            {
                                // A true result forces NoError, whatever the session left in the
                                // out parameter.
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                // A false result with NoError is turned into GenericError, so
                                // Success below cannot be true after a failed call.
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the session call becomes GenericError.
                    errorCode = ErrorCode.GenericError;
                }
            }

            // Success, ErrorType and ErrorMessage all come from the single final code; for example
            // SessionExpired gives Success false and that code's int value.
            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);
            
            return result;
        }

        /// <summary>
        /// Sends the current block's code, name, location, description and URL to the session, with
        /// the same session, lock and error-code handling as InitProject.
        /// </summary>
        [WebMethod]
        public RatOutput InitBlock(string sessionId, string blockCode, string blockName,
            string blockLocation, string blockDescription, string blockUrl)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.InitBlock(blockCode, blockName,
                                blockLocation, blockDescription,
                                blockUrl, out errorCode))
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Sends one requirement's attributes to the session. Both date arguments are DateTime.Now,
        /// the server's local time when the call runs, rather than values from the caller, and null
        /// is passed for two further arguments.
        /// </summary>
        [WebMethod]
        public RatOutput InitRequirement(string sessionId, string absoluteNumber, string header,
            string description, string url, string authorName, string userName, String lastModificationUser,
            int level, string code, int versionCount, int numOleObjects, int moduleVolatilityCount, string authorEmailAddress)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.InitRequirement(absoluteNumber, header,
                                description, url, authorName, userName, DateTime.Now, DateTime.Now,
                                lastModificationUser, level, code, null, versionCount, numOleObjects, moduleVolatilityCount,
                                authorEmailAddress, null, out errorCode))
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Returns the code, header and text the session currently holds for the requirement; these
        /// fields are filled only when the session call succeeds and otherwise keep the output's
        /// defaults.
        /// </summary>
        [WebMethod]
        public RatRequirementAttributesOutput GetRequirementAttributes(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatRequirementAttributesOutput result = new RatRequirementAttributesOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            string requirementHeader = string.Empty;
                            string requirementId = string.Empty;
                            string requirementText = string.Empty;

                            if (session.GetRequirementAttributes(out requirementId, out requirementHeader,
                                out requirementText, out errorCode))
                            {
                                // The session's id value is exposed to clients as RequirementCode.
                                result.RequirementCode = requirementId;
                                result.RequirementHeader = requirementHeader;
                                result.RequirementText = requirementText;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Tells the session the current requirement is finished; same error-code mapping as the
        /// other session calls.
        /// </summary>
        [WebMethod]
        public RatOutput EndRequirement(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.EndRequirement(out errorCode))
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;

        }

        /// <summary>
        /// Passes the caller's term array to the session unchanged, including null. The session
        /// returns only a bool here, so every failure maps to GenericError and no more specific
        /// code can be reported.
        /// </summary>
        [WebMethod]
        public RatOutput SetExternalTerms(string sessionId, ExternalTerm[] externalTerms)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            // No error code comes back from this call, unlike most session
                            // methods.
                            if (session.SetExternalTerms(externalTerms))
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else 
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Clears the terms set through SetExternalTerms; like that method, a false result can only
        /// be reported as GenericError.
        /// </summary>
        [WebMethod]
        public RatOutput ClearExternalTerms(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.ClearExternalTerms())
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        #endregion //Initialization

        #region Patterns

        /// <summary>
        /// Returns the pattern groups the session offers; the array is attached only when the
        /// session call succeeds.
        /// </summary>
        [WebMethod]
        public RatAuthoringPatternGroupsOutput GetPatternGroups(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatAuthoringPatternGroupsOutput result = new RatAuthoringPatternGroupsOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            AuthoringPatternGroup[] patternGroups = null;

                            if (session.GetPatternGroups(out patternGroups, out errorCode))
                            {
                                result.AuthoringPatternGroups = patternGroups;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// code selects the pattern group whose patterns are returned, typically one obtained from
        /// GetPatternGroups.
        /// </summary>
        [WebMethod]
        public RatAuthoringPatternsOutput GetPatternsByPatternGroup(string sessionId, int code)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatAuthoringPatternsOutput result = new RatAuthoringPatternsOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            AuthoringPattern[] patterns = null;
                            if (session.GetPatternsByPatternGroup(code, out patterns, out errorCode))
                            {
                                result.AuthoringPattern = patterns;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Private and without a WebMethod attribute, so it is not a service operation; it asks the
        /// session which strings may follow currentWordText and returns them with the usual session
        /// and error handling.
        /// </summary>
        private RatNextSlotPossibilitiesOutput GetPossibilitiesForNextSlot(string sessionId, string currentWordText)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatNextSlotPossibilitiesOutput result = new RatNextSlotPossibilitiesOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            string[] possibilities = null;

                            if (session.GetPossibilitiesForNextSlot(currentWordText, out possibilities, out errorCode))
                            {
                                result.NextSlotPossibilities = possibilities;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        #endregion //Patterns


        #region Authoring & Ontology

        /// <summary>
        /// Normalises a description and returns a label naming the detected format, "PLAIN_TEXT",
        /// "RTF" or "HTML", while the extracted text comes back through plainText. Blank input is
        /// returned unchanged as PLAIN_TEXT. Any non-RTF text that parses is labelled HTML, even
        /// with no markup at all, so PLAIN_TEXT on non-blank input means HTML parsing threw.
        /// Example: "Shall  &lt;b&gt;log&lt;/b&gt;\n users" is wrapped in body tags, reduced to
        /// "Shall  log\n users", then collapsed to "Shall log users", and the label is "HTML".
        /// </summary>
        private string GetPlainText(string inputText, out string plainText)
        {
            string textType = "PLAIN_TEXT";
            plainText = inputText;
            string result = string.Empty;

            if (!string.IsNullOrWhiteSpace(plainText))
            {
                //Check if the text is a RTF
                if (plainText.IsRTF())
                {
                    //Obtain the plain text from the RTF text
                    plainText = plainText.GetPlainTextFromRtf();
                    // RTF text is converted and returned as is; the whitespace collapse below
                    // applies only to the non-RTF path.
                    textType = "RTF";
                }
                else
                {
                    //Check if the text is a HTML
                    if (!plainText.Contains("<body>") || !plainText.Contains("</body>"))
                    {
                        plainText = String.Format("<body>{0}</body>", plainText);
                    }
                    try
                    {
                        // Parsed with HtmlAgilityPack, and only the inner text of the first body
                        // element is kept, so tags are dropped and their text content stays.
                        var htmlDoc = new HtmlDocument();
                        htmlDoc.LoadHtml(plainText);

                        plainText = htmlDoc.DocumentNode.SelectSingleNode("//body").InnerText;

                        textType = "HTML";
                    }
                    catch { /*Ignore any exception*/ }

                    //Get rid of extra spaces
                    plainText = RemoveExtraSpacesRegEx.Replace(plainText, " ");

                }
            }
            return textType;
        }

        /// <summary>
        /// Runs pattern matching on a requirement: the description is normalised through
        /// GetPlainText while the header is passed on untouched. The detected text type is set
        /// before the session call, so it reaches the client even when matching fails.
        /// </summary>
        [WebMethod]
        public RatAuthorTextOutput AuthorText(string sessionId,
            string headerText, string descriptionText,
            int selectedAuthoringPatternGroupCode, int selectedAuthoringPatternCode)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatAuthorTextOutput result = new RatAuthorTextOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            MatchingState patternMatchingState = MatchingState.Unknown;
                            string matchedPath = string.Empty;
                            MatchedPattern[] matchedPatterns = null;
                            MatchingPattern[] matchingPatterns = null;
                            PossibleElement[] possibleElements = null;
                            // Advanced list of items
                            TermsAssistantItem[] possibleConceptsAdvanced = null;
                            string v1 = null;
                            string plainText = null;

                            // From here on the session sees the extracted text, not the raw
                            // description.
                            result.TypeOfTextDetected = this.GetPlainText(descriptionText, out plainText);

                            if (session.AuthorText(headerText, plainText,
                                    selectedAuthoringPatternGroupCode, selectedAuthoringPatternCode,
                                    out patternMatchingState, out matchedPath, out matchedPatterns,
                                    out matchingPatterns, out possibleElements, out v1, out possibleConceptsAdvanced, out errorCode))

                            {

                                errorCode = ErrorCode.NoError;
                                result.MatchedPath = matchedPath;
                                result.MatchingState = patternMatchingState;
                                result.MatchedPatterns = matchedPatterns;
                                result.MatchingPatterns = matchingPatterns;
                                result.NextPossibleElements = possibleElements;
                                // Term names are projected from the advanced items, and a null
                                // result becomes an empty array so clients always receive an
                                // array.
                                result.NextPossibleTerms = possibleConceptsAdvanced?.Select(t => t.TermName)?.ToArray() ?? new string[0];
                                result.NextPossibleTermsAdvanced = possibleConceptsAdvanced ?? new TermsAssistantItem[0];
                                // A null V1 is sent as an empty string.
                                result.V1 = v1 ?? string.Empty;
                                result.Success = true;
                                // Echoes the exact text that was matched, letting clients see what
                                // the normalisation produced.
                                result.TextProcessed = plainText;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            // Success is recomputed from the final code here, superseding the value set inside the
            // success branch.
            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Scores a requirement's quality on the normalised description. The metric features,
        /// absolute value and global quality id are copied only on success; the NaN and -1 starting
        /// values never reach the output.
        /// </summary>
        [WebMethod]
        public RatQualityTextOutput CalculateQuality(string sessionId,
            string headerText, string descriptionText)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatQualityTextOutput result = new RatQualityTextOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            AuthoringMetric[] featuresByMetric;

                            double requirementQuality = double.NaN;
                            int globalQualityId = -1;
                            string plainText = null;

                            result.TypeOfTextDetected = this.GetPlainText(descriptionText, out plainText);

                            // The header goes in as received; only the description passes through
                            // GetPlainText.
                            if (session.CalculateQuality(
                                headerText, plainText,
                                out featuresByMetric, out requirementQuality, out globalQualityId, out errorCode))
                            {
                                result.Success = true;
                                result.GlobalQualityId = globalQualityId;
                                result.FeaturesByMetric = featuresByMetric;
                                result.AbsoluteQualityValue = requirementQuality;
                                result.TextProcessed = plainText;

                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Combines AuthorText and CalculateQuality in one session call and fills the nested
        /// AuthoringOutput and QualityOutput objects, each of which carries its own Success flag in
        /// addition to the top-level one.
        /// </summary>
        [WebMethod]
        public RatAuthoringQualityTextOutput AuthorTextAndCalculateQuality(string sessionId,
            string headerText, string descriptionText,
            int selectedAuthoringPatternGroupCode, int selectedAuthoringPatternCode)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatAuthoringQualityTextOutput result = new RatAuthoringQualityTextOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            MatchedPattern[] matchedPatterns;
                            MatchingPattern[] matchingPatterns;
                            PossibleElement[] possibleElements;
                            string v1;
                            AuthoringMetric[] featuresByMetric;
                            MatchingState patternMatchingState = MatchingState.Unknown;
                            string matchedPath = string.Empty;
                            // Advanced list of items
                            TermsAssistantItem[] possibleConceptsAdvanced = null;

                            double requirementQuality = double.NaN;
                            int globalQualityId = -1;
                            string plainText = null;

                            result.TypeOfTextDetected = this.GetPlainText(descriptionText, out plainText);

                            // The extracted text is trimmed before matching, and the
                            // null-conditional keeps a null description from throwing;
                            // TextProcessed below still holds the untrimmed text.
                            if (session.AuthorTextAndCalculateQuality(
                                    headerText, plainText?.Trim(),
                                    selectedAuthoringPatternGroupCode, selectedAuthoringPatternCode,
                                    out patternMatchingState, out matchedPath, out matchedPatterns,
                                    out matchingPatterns, out possibleElements, out v1, out possibleConceptsAdvanced, out featuresByMetric,
                                    out requirementQuality, out globalQualityId, out errorCode))
                            {

                                result.Success = true;
                                // The nested output objects are dereferenced without a null check;
                                // if one were null, the exception would be caught below and
                                // reported as GenericError.
                                result.QualityOutput.GlobalQualityId = globalQualityId;
                                result.QualityOutput.FeaturesByMetric = featuresByMetric;
                                result.QualityOutput.AbsoluteQualityValue = requirementQuality;
                                result.AuthoringOutput.MatchedPath = matchedPath;
                                result.AuthoringOutput.MatchingState = patternMatchingState;
                                result.AuthoringOutput.MatchedPatterns = matchedPatterns;
                                result.AuthoringOutput.MatchingPatterns = matchingPatterns;
                                result.AuthoringOutput.NextPossibleElements = possibleElements;
                                // Same projection as in AuthorText: term names from the advanced
                                // items, empty arrays instead of null.
                                result.AuthoringOutput.NextPossibleTerms = possibleConceptsAdvanced?.Select(t => t.TermName)?.ToArray() ?? new string[0];
                                result.AuthoringOutput.NextPossibleTermsAdvanced = possibleConceptsAdvanced ?? new TermsAssistantItem[0];
                                result.AuthoringOutput.V1 = v1 ?? string.Empty;
                                result.AuthoringOutput.Success = true;
                                result.QualityOutput.Success = true;
                                result.TextProcessed = plainText;

                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    result.ErrorMessage = ex.Message;
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Saves the requirement with the pattern group and pattern ids and the allAuthoringGroups
        /// flag. Unlike the authoring methods, descriptionText goes to the session raw, without
        /// GetPlainText normalisation.
        /// </summary>
        [WebMethod]
        public RatOutput SaveRequirement(string sessionId, string headerText, string descriptionText,
            int authoringPatternGroupId, int authoringPatternId, Boolean allAuthoringGroups)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatOutput result = new RatOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {

                            if (session.SaveRequirement(headerText, descriptionText,
                                authoringPatternGroupId, authoringPatternId, allAuthoringGroups, out errorCode))
                            {
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Asks the session to save its ontology; Result is set to true only on success and
        /// otherwise stays at the output's default.
        /// </summary>
        [WebMethod]
        public RatBooleanOutput Save_Ontology_Changes(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatBooleanOutput result = new RatBooleanOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {

                            if (session.SaveOntology(out errorCode))
                            {
                                errorCode = ErrorCode.NoError;
                                result.Result = true;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Result carries the session's answer and Success whether the question could be answered,
        /// so Success true with Result false means the block has no metrics.
        /// </summary>
        [WebMethod]
        public RatBooleanOutput HasBlockMetrics(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatBooleanOutput result = new RatBooleanOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            bool hasBlockMetrics = false;
                            if (session.HasBlockMetrics(out hasBlockMetrics, out errorCode))
                            {
                                result.Result = hasBlockMetrics;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        

        /// <summary>
        /// Applies the metric set metricsSetId with the given baseline name to the session; Result
        /// is true only after a successful call.
        /// </summary>
        [WebMethod]
        public RatBooleanOutput SetMetricsTemplateBlock(string sessionId, int metricsSetId, string baseLineName)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatBooleanOutput result = new RatBooleanOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {
                            if (session.SetMetricsTemplates(metricsSetId, baseLineName, out errorCode))
                            {
                                result.Result = true;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                // Result is set to false explicitly only here, when the session
                                // failed without supplying its own code.
                                result.Result = false;
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Returns the session's metric templates; the array is attached only when the session call
        /// succeeds.
        /// </summary>
        [WebMethod]
        public RatMetricTemplatesOutput GetMetricsTemplateBlock(string sessionId)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatMetricTemplatesOutput result = new RatMetricTemplatesOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {

                            MetricTemplate[] metricTemplates = null;

                            if (session.GetMetricsTemplates(out metricTemplates, out errorCode))
                            {
                                result.MetricTemplates = metricTemplates;
                                errorCode = ErrorCode.NoError;
                            }
                            else if (errorCode == ErrorCode.NoError)
                            {
                                errorCode = ErrorCode.GenericError;
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        /// <summary>
        /// Needs no session: the user statistics manager builds a report for the given period,
        /// passed as month then year, and the whole file comes back as a byte array. Null is
        /// returned when no file was produced, and nothing is caught, so any exception propagates
        /// to the caller.
        /// </summary>
        [WebMethod]
        public byte[] GetReportBytes(long year, short month)
        {
            string reportFilename = Global.UserStatsManager.GenerateReport(month, year);

            if (string.IsNullOrWhiteSpace(reportFilename) || !File.Exists(reportFilename))
            {
                return null;
            }

            byte[] buffer = null;
            // The reader is disposed before File.Delete, releasing the file handle so the delete
            // is not blocked by this process.
            using (BinaryReader br = new BinaryReader(File.Open(reportFilename, FileMode.Open, FileAccess.Read)))
            {
                br.BaseStream.Position = 0;
                // The whole file is read in one call; Convert.ToInt32 throws OverflowException for
                // a file longer than int.MaxValue bytes.
                buffer = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
            }
            //Delete the file
            File.Delete(reportFilename);
            // The file has already been deleted, so each call generates its report afresh.
            return buffer;
        }

        /// <summary>
        /// Company-scoped variant of GetReportBytes; note that GenerateReport receives companyCode
        /// before companyName, the reverse of this method's parameter order.
        /// </summary>
        [WebMethod]
        public byte[] GetCompanyReportBytes(long year, short month, string companyName, string companyCode)
        {
            string reportFilename = Global.UserStatsManager.GenerateReport(month, year, companyCode, companyName);

            if (string.IsNullOrWhiteSpace(reportFilename) || !File.Exists(reportFilename))
            {
                return null;
            }

            byte[] buffer = null;
            using (BinaryReader br = new BinaryReader(File.Open(reportFilename, FileMode.Open, FileAccess.Read)))
            {
                br.BaseStream.Position = 0;
                buffer = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
            }
            //Delete the file
            File.Delete(reportFilename);
            return buffer;
        }

        /// <summary>
        /// Streams the report straight into the HTTP response as a file download instead of
        /// returning it in the response body.
        /// </summary>
        [WebMethod]
        public RatOutput GetReportFile(long year, short month)
        {
            ErrorCode errorCode = ErrorCode.NoError;

            string reportFilename = Global.UserStatsManager.GenerateReport(month, year);

            RatOutput result = new RatOutput();

            if (string.IsNullOrWhiteSpace(reportFilename) || !File.Exists(reportFilename))
            {
                errorCode = ErrorCode.ReportNotGeneratedOrFileIsNotFound;
                result.SessionId = string.Empty;
            }
            else
            {
                errorCode = ErrorCode.NoError;

                // Marks the body as generic binary and, through Content-Disposition, as an
                // attachment named after the generated file.
                HttpContext.Current.Response.ContentType = APPLICATIONOCTETSTREAM;
                HttpContext.Current.Response.AddHeader(CONTENTDISPOSITION, ATTACHMENT_FILENAME + Path.GetFileName(reportFilename) + QUOTE);
                HttpContext.Current.Response.WriteFile(reportFilename);
                HttpContext.Current.Response.Flush();

                //Delete the file
                File.Delete(reportFilename);
                File.Exists(reportFilename);
                // Response.End ends the request here, so the RatOutput built below reaches the
                // caller only on the report-not-found path.
                HttpContext.Current.Response.End();
            }

            result.Success = (errorCode == ErrorCode.NoError);
            // ErrorType is always 0, even on failure; only Success and ErrorMessage tell the cases
            // apart.
            result.ErrorType = 0;
            if (!result.Success)
            {
                result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);
            }
            result.SessionId = string.Empty;

            return result;
        }

        /// <summary>
        /// Company-scoped variant of GetReportFile, with companyCode passed before companyName to
        /// GenerateReport.
        /// </summary>
        [WebMethod]
        public RatOutput GetCompanyReportFile(long year, short month, string companyName, string companyCode)
        {
            ErrorCode errorCode = ErrorCode.NoError;

            string reportFilename = Global.UserStatsManager.GenerateReport(month, year, companyCode, companyName);

            RatOutput result = new RatOutput();

            if (string.IsNullOrWhiteSpace(reportFilename) || !File.Exists(reportFilename))
            {
                errorCode = ErrorCode.ReportNotGeneratedOrFileIsNotFound;
                result.SessionId = string.Empty;
            }
            else
            {
                errorCode = ErrorCode.NoError;

                HttpContext.Current.Response.ContentType = APPLICATIONOCTETSTREAM;
                HttpContext.Current.Response.AddHeader(CONTENTDISPOSITION, ATTACHMENT_FILENAME + Path.GetFileName(reportFilename) + QUOTE);
                HttpContext.Current.Response.WriteFile(reportFilename);
                HttpContext.Current.Response.Flush();

                //Delete the file
                File.Delete(reportFilename);
                File.Exists(reportFilename);
                HttpContext.Current.Response.End();
            }

            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = 0;
            if (!result.Success)
            {
                result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);
            }
            result.SessionId = string.Empty;

            return result;
        }

        /// <summary>
        /// Requests the short correctness report for the given requirements by passing
        /// isShortReport true.
        /// </summary>
        [WebMethod]
        public RatFileOutput GetCorrectnessReportForCurrentModule(string sessionId, List<ReportRequirementInfo> reportRequirements)
        {
            return RequestCorrectnessReport(sessionId, reportRequirements, true);
        }

        /// <summary>
        /// Same as GetCorrectnessReportForCurrentModule but passes isShortReport false for the
        /// extended report.
        /// </summary>
        [WebMethod]
        public RatFileOutput GetCorrectnessExtendedReportForCurrentModule(string sessionId, List<ReportRequirementInfo> reportRequirements)
        {
            return RequestCorrectnessReport(sessionId, reportRequirements, false);
        }

        /// <summary>
        /// Builds a PDF correctness report for the supplied requirements and returns it
        /// base64-encoded with its file name and content type. A separate engine is created and
        /// locked with the full license key for the duration, and a license failure is reported as
        /// NoAuthorizationError. The report request is recorded in the user statistics before
        /// generation, so it is counted even if generation then fails.
        /// </summary>
        private RatFileOutput RequestCorrectnessReport(string sessionId, List<ReportRequirementInfo> reportRequirements, bool isShortReport)
        {
            ErrorCode errorCode = ErrorCode.NoError;
            PrivaraAuthoringSession session = this.GetSession(sessionId, out errorCode);

            RatFileOutput result = new RatFileOutput(sessionId);

            if (errorCode == ErrorCode.NoError)
            {
                try
                {
                    if (session != null)
                    {
                        lock (session)
                        {

                            // This engine is separate from the session's own engine and lives only
                            // for this one report; the finally block disposes it.
                            FeatureManager engine = FeatureManager.CreateNew();
                            try
                            {
                                // The engine is locked with the full license key and this
                                // assembly's version; a LicenseException thrown there is caught
                                // below as NoAuthorizationError.
                                string asmVersion = GetAssemblyVersion();
                                //PLACE THE LOCK STATEMENT
                                engine.Lock(Licenses.FullQuarinorLicense.Key, asmVersion);

                                // User Stats: Register the single requirement pdf report
                                Global.UserStatsManager.RegisterQUARINORReport(session.RmsUserName, session.RmsUserCode, session.RmsCompanyName, session.RmsCompanyCode);

                                string correctnessReportName = string.Empty;

                                // Both the requirement list and isShortReport are passed through
                                // to the session unchanged.
                                if (session.GenerateCorrectnessReport(reportRequirements, out correctnessReportName, out errorCode, true, isShortReport))
                                {
                                    if (string.IsNullOrWhiteSpace(correctnessReportName) || !File.Exists(correctnessReportName))
                                    {
                                        errorCode = ErrorCode.CorrectnessReportNotGeneratedOrFileIsNotFound;
                                    }
                                    else
                                    {
                                        // Read completely and closed before the delete below, so
                                        // the temporary PDF does not stay on disk.
                                        using (BinaryReader br = new BinaryReader(File.Open(correctnessReportName, FileMode.Open, FileAccess.Read)))
                                        {
                                            br.BaseStream.Position = 0;
                                            // Base64 grows the payload by a third, for example 300
                                            // bytes become 400 characters.
                                            result.FileBase64 = System.Convert.ToBase64String(br.ReadBytes(Convert.ToInt32(br.BaseStream.Length)));
                                            result.FileName = Path.GetFileName(correctnessReportName);
                                            result.Datatype = "application/pdf";
                                        }
                                        File.Delete(correctnessReportName);
                                    }
                                    errorCode = ErrorCode.NoError;
                                }
                                else if (errorCode == ErrorCode.NoError)
                                {
                                    errorCode = ErrorCode.GenericError;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only a LicenseException maps to NoAuthorizationError; every
                                // other exception becomes GenericError.
                                if (ex is LicenseException)
                                {
                                    errorCode = ErrorCode.NoAuthorizationError;
                                }
                                else
                                {
                                    errorCode = ErrorCode.GenericError;
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // Any exception from Dispose is swallowed, so it cannot
                                    // replace the error code already chosen.
                                    engine?.Dispose();
                                }
                                catch (Exception exc) { }
                            }
                        } // lock
                    }
                    else
                    {
                        errorCode = ErrorCode.SessionExpired;
                    }
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.GenericError;
                }
            }

            // Same final mapping as the session methods: one code decides Success, ErrorType and
            // ErrorMessage.
            result.Success = (errorCode == ErrorCode.NoError);
            result.ErrorType = (int)errorCode;
            result.ErrorMessage = ErrorMessage.GetErrorMessage(errorCode);

            return result;
        }

        #endregion //Authoring & Ontology

    }
}
