/*
 * Exposes HTTP GET endpoints that look up a user's session in SessionManager.sessionStorage by the
 * sessionId query value, then report its state, reload its ontology or tear it down. Teardown
 * happens either through the Disconnect endpoint or through the static OnTimeOut handler. Both
 * follow the same sequence: disconnect and dispose the session, remove its entry from
 * sessionStorage, then remove its entry from SessionManager.fileStorage if one exists. Wherever
 * locks are nested, they are taken in the order session object, then sessionStorage, then
 * fileStorage. Most endpoints turn exceptions into a 500 response carrying the exception message,
 * while a missing session is reported in the body with status 200 or 400, depending on the
 * endpoint.
 */
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.Utilities;
using Core;
using Microsoft.AspNetCore.Mvc;
using RALRIRO.Core.DataModel;
using Quarinor.Bll.Services.Core.Sessions;
using Quarinor.Bll.Services.Managers;
using Quarinor.Bll.Services.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Quarinor.Bll.Services.Controllers
{
    /// <summary>
    /// Each action's Route template is appended to this prefix, so the disconnect action answers at
    /// session/disconnect.
    /// </summary>
    [Route(template: "session")]
    public class SessionController : Controller
    {
        #region Internal

        // Route used to disconnect from the session
        const string disconnectRoute = "disconnect";

        // Route used to reload the ontology
        const string reloadOntologyRoute = "reloadOntology";

        // Route used to check if the session is active
        public const string isSessionActiveRoute = "IsSessionActive";

        // Route used to check if the current module is set
        public const string isCurrentModuleRoute = "IsCurrentModuleSet";

        /// <summary>
        /// Event Handler for Session TimeOut methods.
        /// </summary>
        internal static void OnTimeOut(object timedOutSession, EventArgs e)
        {
            // Locking the sender first gives the same lock order as Disconnect, so a timeout and a
            // disconnect request on the same session object run one after the other.
            lock (timedOutSession)
            {
                RATSession sessionToClear = timedOutSession as RATSession;
                // If the sender is not a RATSession, or its Id is null, empty or whitespace,
                // nothing is disconnected and both storages are left unchanged.
                string userSessionId = (sessionToClear != null) ? sessionToClear.Id : null;
                if (string.IsNullOrWhiteSpace(userSessionId) == false)
                {
                    // The session is shut down and disposed before its id is dropped from storage.
                    sessionToClear.Disconnect();
                    sessionToClear.Dispose();

                    lock (SessionManager.sessionStorage)
                    {
                        SessionManager.sessionStorage.Remove(userSessionId);

                        // fileStorage is locked inside the sessionStorage lock, which is the same
                        // nesting Disconnect uses, so the two teardown paths never wait on each
                        // other in opposite order.
                        lock (SessionManager.fileStorage)
                        {
                            // Sessions that have no entry in fileStorage are skipped.
                            if (SessionManager.fileStorage.ContainsKey(userSessionId))
                            {
                                SessionManager.fileStorage.Remove(userSessionId);
                            }
                        }
                    }
                }
            }
        }

        #endregion Internal

        #region Public (EndPoints)

        /// <summary>
        /// The Session Controller is checked is Session is Active
        /// </summary>
        /// <param name="sessionId">Guid, Session ID</param>
        [Debug]
        [HttpGet]
        [Route(template: isSessionActiveRoute)]
        [Display(Description = "isSessionActiveDescription")]
        public ObjectResult IsSessionActive(string sessionId)
        {
            ObjectResult result = null;

            try
            {
                RATSession thisSession;
                // The empty check short-circuits, so TryGetValue is called only with a non-empty
                // id.
                if (string.IsNullOrEmpty(sessionId) == false && SessionManager.sessionStorage.TryGetValue(sessionId,
                                                            out thisSession, true) == true)
                {
                    // This is the same lock that Disconnect and OnTimeOut hold while disposing, so
                    // AdminRights is read while no teardown of this object is in progress.
                    lock (thisSession)
                    {
                        result = StatusCode(200, new {
                                isSessionActive = true,
                                isModuleSet = true,
                                hasAdminRights = thisSession.AdminRights
                            });
                    }
                }
                else
                {
                    // An unknown or empty id still returns 200, so callers must check for
                    // errorMessage rather than rely on the status code.
                    result = StatusCode(200, new {
                            errorMessage = Resource.ErrorSessionNotFound
                        });
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookup or from reading the session becomes a 500 response
                // whose body carries the exception message.
                result = StatusCode(500, new {
                        errorMessage = e.Message
                    });
            }

            return result;
        }

        /// <summary>
        /// The Session Controller is checked is Module is Selected
        /// </summary>
        /// <param name="sessionId">Guid, Session ID</param>
        [Debug]
        [HttpGet]
        [Route(template: isCurrentModuleRoute)]
        [Display(Description = "isCurrentModuleDescription")]
        public ObjectResult IsCurrentModuleSet(string sessionId)
        {
            ObjectResult result = null;

            try
            {
                RATSession thisSession;
                if (string.IsNullOrEmpty(sessionId) == false && SessionManager.sessionStorage.TryGetValue(sessionId,
                                                            out thisSession, true) == true)
                {
                    lock (thisSession)
                    {
                        // The cast throws InvalidCastException if the stored session is not a
                        // FaceSession, and the catch below turns that into a 500; moduleIsSet is
                        // true only when Module is non-null.
                        result = StatusCode(200, new {
                                success = true,
                                moduleIsSet = ((FaceSession)thisSession).Module != null
                            });
                    }
                }
                else
                {
                    // Unlike IsSessionActive, a missing or empty session id here yields status
                    // 400.
                    result = StatusCode(400, new {
                            errorMessage = Resource.ErrorSessionNotFound
                        });
                }
            }
            catch (Exception e)
            {
                result = StatusCode(500, new {
                        errorMessage = e.Message
                    });
            }

            return result;
        }

        /// <summary>
        /// Get the Application Type
        /// </summary>
        [Debug]
        [HttpGet]
        [Route(template: "getAppType")]
        public ObjectResult GetAppType()
        {
            ObjectResult result = null;

            try
            {
                // The AppType list from SessionManager is returned as the response body unchanged.
                List<global::Core.CompilationMode.Enums.CompilationModeEnumForVV> appTypes = Managers.SessionManager.AppType;
                result = StatusCode(200, appTypes);
            }
            catch (Exception e)
            {
                // This is the only endpoint here that writes the exception to GenericLog before
                // answering with 500.
                GenericLog.GetInstance().WriteException(e);
                result = StatusCode(500, new {
                        errorMessage = e.Message
                    });
            }

            return result;
        }

        /// <summary>
        /// Check if the user is windows authenticated when Login function is called
        /// </summary>
        [HttpGet]
        [Route(template: "windowsAuthentication")]
        public ObjectResult WindowsAuthentication()
        {
            ObjectResult retResult = null;

            try
            {
                // Windows Auntentication
                CAKEConnectionData connectionData = new CAKEConnectionData
                {
                    ConnectionType = (CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabaseType),
                    Server = ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabaseAddress,
                    DataBase = ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabaseName,
                    User = ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabaseUser,
                    Password = ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabasePassword,
                    UseWindowsAuthentication = ServiceSettings.GetInstance.OntologyDatabaseConfiguration.DatabaseWithWindowsAuthentication
                };

                // When the identity has no name, the body is the single value false instead of a
                // user object.
                string currentWindowsUser = HttpContext.User.Identity.Name;
                if (currentWindowsUser != null)
                {
                    // Only the Windows user name is returned, and PWD is always an empty string.
                    retResult = new ObjectResult(new {
                            W = new {
                                    TYPE = "USER",
                                    USER = currentWindowsUser,
                                    PWD = string.Empty
                                }
                        });
                }
                else
                {
                    retResult = new ObjectResult(false);
                }
            }
            catch (Exception e)
            {
                // Enum.Parse above throws if the configured DatabaseType does not match a
                // CAKEDBConnectionType member, and in that case the body is the bare message
                // string rather than an errorMessage object.
                retResult = StatusCode(500, e.Message);
            }

            return retResult;
        }

        /// <summary>
        /// Disconnects from session
        /// </summary>
        /// <param name="sessionId">Guid, Session ID</param>
        [Debug]
        [HttpGet]
        [Route(template: disconnectRoute)]
        [Display(Description = "disconnectDescription")]
        public ObjectResult Disconnect(string sessionId)
        {
            ObjectResult result;

            RATSession thisSession;
            if (string.IsNullOrEmpty(sessionId) == false && SessionManager.sessionStorage.TryGetValue(sessionId,
                                                        out thisSession, true) == true)
            {
                // These steps mirror OnTimeOut step for step and take the locks in the same order,
                // so a change to one path belongs in the other too.
                lock (thisSession)
                {
                    thisSession.Disconnect();
                    thisSession.Dispose();

                    // Remove user from Storage
                    lock (SessionManager.sessionStorage)
                    {
                        // After removal, later lookups with this id fail and return the not-found
                        // error.
                        SessionManager.sessionStorage.Remove(sessionId);

                        // Remove user's CFG and RST from disk
                        lock (SessionManager.fileStorage)
                        {
                            // A session with no file entry skips the removal.
                            if (SessionManager.fileStorage.ContainsKey(sessionId))
                            {
                                SessionManager.fileStorage.Remove(sessionId);
                            }
                        }
                    }

                    // Success is reported only after the session has been disposed and removed
                    // from both storages.
                    result = StatusCode(200, new {
                            success = true                                                                  
                        });
                }
            }
            else
            {
                // A missing or empty id yields 400, the same status IsCurrentModuleSet uses.
                result = StatusCode(400, new {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
            }

            return result;
        }

        /// <summary>
        /// Reload the Ontology model
        /// </summary>
        /// <param name="sessionId">Guid, Session ID</param>
        [Debug]
        [HttpGet]
        [Route(template: reloadOntologyRoute)]
        [Display(Description = "reloadOntologyDescription")]
        public ObjectResult ReloadOntology(string sessionId)
        {
            ObjectResult result = null;

            RATSession thisSession;
            if (string.IsNullOrEmpty(sessionId) == false && SessionManager.sessionStorage.TryGetValue(sessionId,
                                                        out thisSession, true) == true)
            {
                // Reload reports failure through its errorMessage out value rather than by
                // throwing.
                if (thisSession.Reload(out int oldOntologyID, out string errorMessage) == true)
                {
                    // Both reload outcomes return status 200, so clients tell them apart by the
                    // presence of success or errorMessage.
                    result = StatusCode(200, new {
                            success = true
                        });
                }
                else
                {
                    // The anonymous member takes its name, errorMessage, from the out variable,
                    // which gives the same key as the not-found response.
                    result = StatusCode(200, new {
                            errorMessage
                        });
                }
            }
            else
            {
                // A missing session also returns 200 here, with the shared not-found message.
                result = StatusCode(200, new {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
            }

            return result;
        }

        #endregion Public (EndPoints)
    }
}
