/*
 * Exposes the HTTP GET endpoints under the "dng" route that a DNG widget uses to open a session,
 * switch the current project/module and request artifact quality. Connect checks the license
 * server, builds a DNGWidgetSession, stores it in SessionManager.sessionStorage and returns its
 * Id. Every other endpoint takes that Id, looks the session up (refreshing its last access time),
 * locks on it and works through its DngDatabase and DngModule. GetQuality first makes sure the
 * right module or folder is current, deriving a folder from the artifact's parent folder when no
 * module is given, and only then calculates quality. Connect must therefore be called before any
 * other endpoint.
 */
namespace Quarinor.Bll.Services.Controllers
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Localization;
    using Quarinor.Bll.Services.Core.Errors;
    using Quarinor.Bll.Services.Core.Sessions;
    using Quarinor.Bll.Services.Managers;
    using Quarinor.Bll.Services.Sessions;
    using Quarinor.Bll.Services.Properties;
    using Quarinor.Face;
    using System.Globalization;
    using Quarinor.Licensing;
    using Quarinor.Licensing.Server;
    using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;
    using Cake.Engine;
    using global::Core.Enums;
    using Quarinor.Face.Authoring;
    using Cake.Utilities;
    using Cake.ConnectionFactory;

    /// <summary>
    /// This controller implements API for IBM DOORS NG widget. It is designed to be called from client wedget code.
    /// </summary>
    [Route("dng")]
    public class DNGController : Controller
    {
        #region Routs

        /// <summary>
        /// Path to API for authorization in IBM DOORS NG.
        /// </summary>
        private const string connectRoute = "connect";

        /// <summary>
        /// Path to API for receiving quality data.
        /// </summary>
        private const string getQualityRoute = "getQuality";

        /// <summary>
        /// Path to API for switching project resource
        /// </summary>
        public const string switchModuleRoute = "SwitchCurrentModule";

        /// <summary>
        /// Combined with the controller's [Route("dng")], this forms the path
        /// "dng/GetFolderUriFromArtifact" used by GetFolderUriFromArtifact.
        /// </summary>
        public const string getFolderUriFromArtifactRoute = "GetFolderUriFromArtifact";
        #endregion

        #region Internal Functions

        /// <summary>
        /// Get parent folder URI
        /// </summary>
        /// <param name="artifactUri">Artifact URI</param>
        /// <param name="session">RAT DNG Widget Session</param>
        internal static string GetModuleUriFromArtifactUri(string artifactUri, DNGWidgetSession session, string componentUri, string configurationUri)
        {
            // The string stays empty when the database is missing or disconnected, when the OSLC
            // API is absent, when the artifact is not found or when it has no parent folder
            // property.
            var result = string.Empty;

            // This method never connects the database itself; GetQuality reconnects before calling
            // it, while GetFolderUriFromArtifact relies on the session already being connected.
            if (session.DngDatabase != null && session.DngDatabase.IsConnected() && session.DngDatabase.OslcApi != null)
            {
                var rpFacade = session.DngDatabase.OslcApi;
                // The artifact is read through the OSLC API, scoped to the given component and
                // configuration URIs.
                var artifactResource = rpFacade.getRequirement(artifactUri, componentUri, configurationUri);
                if (artifactResource != null)
                {
                    var extendedProperties = artifactResource.GetExtendedProperties();
                    object parentFolderObject;
                    // The parent folder is found in the resource's extended properties under
                    // RmConstants.PROPERTY_PARENT_FOLDER rather than as a typed member.
                    if (extendedProperties != null && extendedProperties.TryGetValue(OSLC4Net.Client.Oslc.Resources.RmConstants.PROPERTY_PARENT_FOLDER, out parentFolderObject))
                    {
                        // If the stored value is not a Uri, the "as" cast yields null and the
                        // result becomes null rather than empty, so callers can get either value
                        // when there is no folder.
                        result = (parentFolderObject as Uri)?.AbsoluteUri;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup as the overload above, but the requirement is fetched with a
        /// DNGConfiguration object instead of separate component and configuration URIs.
        /// </summary>
        internal static string GetModuleUriFromArtifactUri(string artifactUri, DNGWidgetSession session, Face.Dng.DNGConfiguration configuration)
        {
            var result = string.Empty;

            if (session.DngDatabase != null && session.DngDatabase.IsConnected() && session.DngDatabase.OslcApi != null)
            {
                var rpFacade = session.DngDatabase.OslcApi;
                var artifactResource = rpFacade.getRequirement(artifactUri, configuration);
                if (artifactResource != null)
                {
                    var extendedProperties = artifactResource.GetExtendedProperties();
                    object parentFolderObject;
                    if (extendedProperties != null && extendedProperties.TryGetValue(OSLC4Net.Client.Oslc.Resources.RmConstants.PROPERTY_PARENT_FOLDER, out parentFolderObject))
                    {
                        // A value that is not a Uri gives null here, just as in the other
                        // overload.
                        result = (parentFolderObject as Uri)?.AbsoluteUri;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Implements a method for connection to IBM DOORS NG. This function was designed as an alternative for ConnectionController.Connect in "RmModule" context.
        /// </summary>
        /// <param name="doorsNGServerRM">IBM DOORS NG server address</param>
        /// <param name="doorsNGServerJts">IBM DOORS NG JTS-server address</param>
        /// <param name="doorsNGServerGC">IBM DOORS NG GC-server address</param>
        /// <param name="doorsNGServerUser">IBM DOORS NG user login</param>
        /// <param name="doorsNGServerPassword">IBM DOORS NG user password</param>
        /// <param name="doorsNGServerConsumerKey">IBM DOORS NG connection consumer key</param>
        /// <param name="doorsNGServerConsumerSecret">IBM DOORS NG connection consumer secret</param>
        /// <param name="doorsNGAdditionalParameters">Additional parameters are used to specify name of configuration</param>
        /// <param name="appName">Application name that opened the session</param>
        /// <returns>
        /// Base object of any function implemented in ServeController. It containts next values:
        /// Success (bool) --    True if the function is executed successfully 
        /// Data (string) --     Session ID
        /// Error.Code (int) --  Error code. 0 if no error
        /// Error.Message (string) -- Error message. "" if no error
        /// </returns>
        [DebugAttribute]
        [HttpGet]
        [Route(connectRoute)]
        [Display(Description = "connectDescription")]
        public ObjectResult Connect(string doorsNGServerRM, string doorsNGServerJts, string doorsNGServerGC, string doorsNGServerUser, string doorsNGServerPassword, string doorsNGServerConsumerKey, string doorsNGServerConsumerSecret, string doorsNGAdditionalParameters, bool isClearPassword, string appName)
        {
            // Validation failures get a 400 response; once validation passes, every outcome,
            // including license and session failures, is returned with status 200 and must be read
            // from Success.
            ObjectResult result;

            // The GC server address is the only address allowed to be blank; all other connection
            // strings, including the additional parameters, must contain non-whitespace text.
            if (string.IsNullOrWhiteSpace(doorsNGServerRM) || string.IsNullOrWhiteSpace(doorsNGServerJts) || string.IsNullOrWhiteSpace(doorsNGServerUser) || string.IsNullOrWhiteSpace(doorsNGServerPassword) || string.IsNullOrWhiteSpace(doorsNGServerConsumerKey) || string.IsNullOrWhiteSpace(doorsNGServerConsumerSecret) || string.IsNullOrWhiteSpace(doorsNGAdditionalParameters))
            {
                // This error object has no Data field, unlike the response built after a
                // connection attempt.
                var errorValue = new { Success = false, Error = new { Code = (int)ErrorCode.ConnectionNotAllParameters, Message = "Any required parameter is null, empty or white space" } };
                result = this.StatusCode(400, errorValue);
            }
            else
            {
                // These defaults describe a successful result; each failed check below replaces
                // errorCode, and session stays null unless one is created.
                var errorCode = ErrorCode.ErrorNo;
                var errorMessage = string.Empty;
                DNGWidgetSession session = null;
                var hasAdditionalLicense = false;

                try
                {
                    // Forces the thread's UI culture to English, so culture-dependent lookups made
                    // later on this thread, such as resource strings, use English.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");

                    // Each address goes through EndpointManager.FilterPath before it reaches the
                    // session; the GC address is filtered even when it is blank.
                    doorsNGServerRM = EndpointManager.FilterPath(doorsNGServerRM);
                    doorsNGServerJts = EndpointManager.FilterPath(doorsNGServerJts);
                    doorsNGServerGC = EndpointManager.FilterPath(doorsNGServerGC);

                    // Holding the storage lock for the whole license check and session creation
                    // serializes concurrent Connect calls and any other code that locks the same
                    // storage object.
                    lock (SessionManager.sessionStorage)
                    {
                        // Each license check depends on the previous one, and each failure records
                        // its own error code: server not running, parameters unavailable, or no
                        // connection assigned.
                        if (LicenseChecker.IsQuarinorServerRunning(Settings.Instance.Server_Settings.Server_Hostname, Settings.Instance.Server_Settings.Server_Port))
                        {
                            RqsParameters rqsParameters = null;
                            if (LicenseChecker.GetRqsParameters(Settings.Instance.Server_Settings.Server_Hostname, Settings.Instance.Server_Settings.Server_Port, ref rqsParameters))
                            {
                                RqsConnectionsDataSet.RqsConnectionsRow rqsConnection = null;
                                // The license connection row is looked up by the RqsDbConnectionId
                                // carried in the parameters just fetched.
                                if (LicenseChecker.GetConnectionById(Settings.Instance.Server_Settings.Server_Hostname, Settings.Instance.Server_Settings.Server_Port, ref rqsConnection, rqsParameters.RqsDbConnectionId))
                                {
                                    // A session without an Id counts as a failure, so the
                                    // DngWidget application is tried first and, if that fails,
                                    // DngAuthWidget.
                                    session = DNGWidgetSession.GetDNGSession(rqsConnection, doorsNGServerRM, doorsNGServerJts, doorsNGServerGC, doorsNGServerUser, doorsNGServerPassword, doorsNGServerConsumerKey, doorsNGServerConsumerSecret, doorsNGAdditionalParameters, isClearPassword, rqsParameters, RQSApp.DngWidget);
                                    if (session == null || session.Id == null)
                                    {
                                        session = DNGWidgetSession.GetDNGSession(rqsConnection, doorsNGServerRM, doorsNGServerJts, doorsNGServerGC, doorsNGServerUser, doorsNGServerPassword, doorsNGServerConsumerKey, doorsNGServerConsumerSecret, doorsNGAdditionalParameters, isClearPassword, rqsParameters, RQSApp.DngAuthWidget);
                                    }
                                    if (session != null && session.Id != null)
                                    {
                                        // The session is locked while it is registered and its
                                        // timeout is armed, so no other request can use it half
                                        // set up.
                                        lock (session)
                                        {
                                            SessionManager.sessionStorage.Add(session);
                                            // After Session_Timeout_Seconds,
                                            // SessionController.OnTimeOut is registered to run for
                                            // this session.
                                            session.SetTimeout(Settings.Instance.Session_Settings.Session_Timeout_Seconds, SessionController.OnTimeOut);
                                            // The session's AdminRights value is reported to the
                                            // client as HasAdditionalLicense; it stays false on
                                            // every failure path.
                                            hasAdditionalLicense = session.AdminRights;
                                        }
                                    }
                                    else
                                    {
                                        errorCode = ErrorCode.ConnectionNoConnectionAssigned;
                                    }
                                }
                                else
                                {
                                    errorCode = ErrorCode.LicenseServerNoConnectionAssigned;
                                }
                            }
                            else
                            {
                                errorCode = ErrorCode.LicenseCouldntGetRqsParameters;
                            }
                        }
                        else
                        {
                            errorCode = ErrorCode.LicenseServerIsNotRunning;
                        }

                        // errorMessage is still empty at this point, so the message always comes
                        // from the error code, including for ErrorNo.
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            errorMessage = ErrorMessage.GetErrorMessage(errorCode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one thrown inside the lock, becomes code -1 with
                    // the exception text, which makes Success false.
                    errorCode = (ErrorCode)(-1);
                    errorMessage = ex.Message;
                }

                // Data is the session Id only when a session object exists; LicenseUsed is null
                // when no session was created.
                var value = new
                {
                    Success = errorCode == ErrorCode.ErrorNo,
                    Data = session != null ? session.Id : null,
                    LicenseUsed = session?.LicenseUsed,
                    HasAdditionalLicense = hasAdditionalLicense,
                    Error = new { Code = (int)errorCode, Message = errorMessage }
                };
                result = this.StatusCode(200, value);
            }
            return result;
        }



        /// <summary>
        /// Obtains module folder by artifact URI
        /// </summary>
        /// <param name="sessionId">RAT DNG widget session</param>
        /// <param name="artifactUri">Artifact URI</param>
        /// <returns>Module folder URI</returns>
        [DebugAttribute]
        [HttpGet]
        [Route(getFolderUriFromArtifactRoute)]
        [Display(Description = "getFolderUriFromArtifactDescription")]
        public ObjectResult GetFolderUriFromArtifact(string sessionId, string artifactUri, string componentUri, string configurationUri)
        {
            ObjectResult result = null;
            try
            {
                // A request is served only if the Id is non-empty, the stored session exists (its
                // last access time is refreshed) and it is a DNGWidgetSession; a session of any
                // other type is treated as not found.
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out RATSession session, updateLastAccessTime: true) && session is DNGWidgetSession)
                {
                    // Locking the session serializes all requests that use the same session, so
                    // its OSLC connection is not used concurrently.
                    lock (session)
                    {
                        // The component/configuration URI overload is used; when no folder is
                        // found, folderUri is empty or null and the response still reports Success
                        // true.
                        var folderUri = GetModuleUriFromArtifactUri(artifactUri, session as DNGWidgetSession, componentUri, configurationUri);
                        result = this.StatusCode(200, new { Success = true, Data = folderUri });
                    }
                }
                else
                {
                    // An unknown or wrong-typed session gets 400 with the localized "session not
                    // found" text in Data.
                    result = this.StatusCode(400, new { Success = false, Data = Resource.ErrorSessionNotFound });
                }
            }
            catch (Exception ex)
            {
                // Exceptions, for example from the OSLC call, give 500 with the exception message
                // in Data.
                result = this.StatusCode(500, new { Success = false, Data = ex.Message });
            }
            return result;
        }

        /// <summary>
        /// Method to set Module.
        /// Use DNG connection for setting Module.
        /// </summary>
        /// <param name="sessionId">Session ID</param>
        /// <param name="projectAreaUri">Project area URI</param>
        /// <param name="projectUri">Project URI</param>
        /// <param name="projectAdditionalParameters">Project Additional Parameters</param>
        /// <param name="contextConfigurationUri">Current configuration URI</param>
        /// <param name="isFolderMode">Folder mode</param>
        /// <param name="moduleUri">Module URI</param>
        /// <returns>Base object of any function implemented in ServeController. It contain next values:
        /// Success (bool) --    True if the function executed successfully 
        /// DatabaseName, ConfigurationName, ComponentName, ModuleName (string) -- Names of the current project area, configuration, component and module
        /// Error.Code (int) --  Error code. 0 if no error
        /// Error.Message (string) -- Error message. "" if no error</returns>
        [DebugAttribute]
        [HttpGet]
        [Route(switchModuleRoute)]
        [Display(Description = "switchModuleDescription")]
        public ObjectResult SwitchCurrentModule(string sessionId, string projectAreaUri, string projectUri, string projectAdditionalParameters, string contextConfigurationUri, bool isFolderMode, string moduleUri)
        {
            ObjectResult result;
            try
            {
                // Uses the same session lookup rule as GetFolderUriFromArtifact, including the
                // last-access refresh.
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out RATSession session, updateLastAccessTime: true) && session is DNGWidgetSession)
                {
                    lock (session)
                    {
                        // The names stay null unless the switch succeeds.
                        string resultConfigurationName = null;
                        string resultComponentName = null;
                        string resultDatabaseName = null;
                        var success = false;
                        var errorCode = ErrorCode.ErrorNo;

                        (session as DNGWidgetSession)?.SwitchModuleInternal(projectAreaUri, projectUri, projectAdditionalParameters, contextConfigurationUri, isFolderMode, moduleUri, out errorCode, out success);

                        // The configuration, component and project area names are read from the
                        // session only after a successful switch.
                        if (success)
                        {
                            resultConfigurationName = (session as DNGWidgetSession)?.DngProject?.CurrentConfiguration?.Name;
                            resultComponentName = (session as DNGWidgetSession)?.DngProject?.ComponentName;
                            resultDatabaseName = (session as DNGWidgetSession)?.DngDatabase?.CurrentProjectArea?.Name;
                        }

                        // ModuleName is read whether or not the switch succeeded, so after a
                        // failure it shows whatever module the session currently holds.
                        result = this.StatusCode(200, new
                        {
                            Success = success,
                            DatabaseName = resultDatabaseName,
                            ConfigurationName = resultConfigurationName,
                            ComponentName = resultComponentName,
                            ModuleName = (session as DNGWidgetSession)?.DngModule?.Name,
                            Error = new
                            {
                                Code = (int)errorCode,
                                Message = ErrorMessage.GetErrorMessage(errorCode)
                            }
                        });
                    }
                }
                else
                {
                    // An unknown session gets 400 with the same body shape as
                    // GetFolderUriFromArtifact.
                    result = this.StatusCode(400, new { Success = false, Data = Resource.ErrorSessionNotFound });
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while switching give 500 with the message in Data.
                result = this.StatusCode(500, new { Success = false, Data = ex.Message });
            }
            return result;
        }

        #region Get Quality

        /// <summary>
        /// This handler implements a method to obtain quality information for specific artifact or module.
        /// Calculates artifact quality using current configuration, element artifactUri is considered as artifact URI to calculate quality
        /// </summary>
        /// <param name="sessionId">RAT DNG widget session (returned by DNGController.Connect)</param>
        /// <param name="artifactURI">Artifact URI to calculate quality</param>
        /// <param name="contextConfigurationURI">Configuration URI</param>
        /// <param name="componentURI">Component URI</param>
        /// <param name="moduleURI">Module URI Module to calculate quality with context configuration and component</param>
        /// <param name="projectAdditionalParameters">Project additional parameters</param>
        /// <param name="projectAreaURI">Project area URI</param>
        /// <param name="projectURI">Project URI</param>
        /// <param name="needRefreshDNGCache">Flag to recalculate quality on widget side</param>
        /// <param name="saveQuality">Flag to save quality on bd</param>
        /// <param name="patternGroupCode">Pattern group to calculate quality</param>
        /// <param name="patterCode">Pattern to calculate quality</param>
        /// <returns>
        /// Quality data:
        ///     ArtifactURI (string) -- Artifact URI
        ///     Description (string) -- Artifact Description (in case if pattens ara not defined)
        ///     Quality (double) -- Artifact quality
        ///     Words (int) -- Artifact words count 
        ///     SaveQuality (bool?) -- Whether quality is saved in the RMS
        ///     Data (AuthoringMetrics[]) --  A collection of authoring metric values. An object of this class
        ///     has the following collections:
        ///     Patterns -- Contains data for each pattern found for specific artifact. An empty collection in case if the profile has no patterns
        ///     Terms -- Contains terms found in all patterns in artifact
        ///     Mquality -- Contains quality data for each pattern in artifact
        ///     RequirementDescriptionRtf (string) -- Requirement description in RTF
        /// In case of error, the error message.
        /// </returns>
        [DoneAttribute]
        [HttpGet]
        [Route(getQualityRoute)]
        [Display(Description = "getQualityDescription")]
        public ObjectResult GetQuality(
            string sessionId,
            string artifactURI,
            string contextConfigurationURI,
            string componentURI,
            string moduleURI,
            string projectAdditionalParameters,
            string projectAreaURI,
            string projectURI,
            bool needRefreshDNGCache = false,
            bool saveQuality = false,
            int? patternGroupCode = null,
            int? patterCode = null)
        {
            // Unlike the other endpoints, GetQuality returns error details as a bare string body
            // instead of an object with Success and Data.
            ObjectResult result = null;

            // description holds the RTF text only when the work product implements IRequirement;
            // otherwise it stays empty.
            var description = string.Empty;
            try
            {
                // Uses the same session lookup and last-access refresh as the other session
                // endpoints.
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out RATSession session, updateLastAccessTime: true) && session is DNGWidgetSession)
                {
                    var dngSession = session as DNGWidgetSession;

                    // All steps below, including the license lock, the reconnect and the module
                    // switch, run under the session lock, so they do not overlap for one session.
                    lock (dngSession)
                    {
                        // A failure to lock the DngWidget license is only logged through
                        // GenericLog; the quality request continues regardless.
                        try
                        {
                            dngSession.EnsureLicenseLocked(RQSApp.DngWidget);
                        }
                        catch (Exception licenseLockedException)
                        {
                            GenericLog.GetInstance().WriteException(licenseLockedException);
                        }

                        // Reconnecting here ensures that GetModuleUriFromArtifactUri and
                        // SwitchModuleInternal below work with a connected database.
                        if (!dngSession.DngDatabase.IsConnected())
                        {
                            dngSession.DngDatabase.Connect();
                        }

                        // We can set Module without Folder Mode in QUARINOR logic
                        // for Module we have to do connect in Module Mode
                        var isFolderMode = dngSession.DngDatabase.IsFolderMode;
                        // A module counts as missing when it is null, empty or the literal text
                        // "null" or "undefined". For example, with the session in module mode and
                        // moduleURI "undefined", folder mode is turned on, a cache refresh is
                        // forced and the artifact's parent folder becomes moduleURI.
                        if (string.IsNullOrEmpty(moduleURI) || moduleURI.Equals("null") || moduleURI.Equals("undefined"))
                        {
                            if (!isFolderMode)
                            {
                                isFolderMode = true;
                                needRefreshDNGCache = true;
                            }
                            // The derived folder URI can be empty or null when the artifact or its
                            // parent folder is not found, and it is still passed to the switch
                            // below.
                            moduleURI = GetModuleUriFromArtifactUri(artifactURI, dngSession, componentURI, contextConfigurationURI);
                        }
                        else
                        {
                            // An explicit module requires module mode, so a session currently in
                            // folder mode is moved out of it and a cache refresh is forced.
                            if (isFolderMode)
                            {
                                isFolderMode = false;
                                needRefreshDNGCache = true;
                            }
                        }

                        // The refresh flag is true when the caller asked for it or when the mode
                        // changed above; a failed switch gives 500 with the "module has not been
                        // set" text.
                        dngSession.SwitchModuleInternal(projectAreaURI, projectURI, projectAdditionalParameters, contextConfigurationURI, isFolderMode, moduleURI, out ErrorCode errorCode, out bool success, needRefreshDNGCache);
                        if (success)
                        {
                            // The artifact is looked up by URI only within the module or folder
                            // that has just become current.
                            var requirement = dngSession?.DngModule?.GetWorkproductByUri(artifactURI);

                            if (requirement != null)
                            {

                                // The optional pattern group and pattern codes narrow the
                                // calculation, and saveQuality is passed through. Of the many
                                // outputs, only the metrics, quality, word count and error code
                                // are used.
                                if (dngSession.CalculateQualityForCurrentWorkproduct(requirement, out AuthoringMetric[] authoringMetrics, out double authoringControllerQuality, out int qualityWordsCount, out ErrorCode qualityErrorCode, out PossibleElement[] terms, out PossibleElement[] acronyms, out PossibleElement[] abbreviations, out MatchingPattern[] matchingPatterns, out MatchingState matchingState, out TermsAssistantItem[] termsAssistantViewModel, out string termsAssistantSourceWord, out string termsAssistantSourceLetters, out MatchedPattern[] matchedPatterns, currentAuthoringPatternGroupCode: patternGroupCode, currentAuthoringPatternCode: patterCode, saveQuality: saveQuality))
                                {
                                    // Only work products implementing IRequirement provide RTF, so
                                    // description stays empty for others.
                                    if (requirement.ImplementsIRequirement())
                                    {
                                        description = (requirement as IRequirement).DescriptionRtf;
                                    }

                                    // ArtifactURI is taken from the work product's
                                    // WorkProductInternalCode, and SaveQuality comes from its
                                    // block's SaveQualityInRms and is null when there is no block.
                                    result = this.StatusCode(200, new
                                    {
                                        ArtifactURI = requirement?.WorkProductInternalCode,
                                        Description = requirement?.Description,
                                        Quality = authoringControllerQuality,
                                        Words = qualityWordsCount,
                                        SaveQuality = requirement?.Block?.SaveQualityInRms,
                                        Data = authoringMetrics?.ToList(),
                                        RequirementDescriptionRtf = description,
                                    });
                                }
                                else
                                {
                                    // A failed calculation returns the message for
                                    // qualityErrorCode with status 500.
                                    var errorMessage = ErrorMessage.GetErrorMessage(qualityErrorCode);
                                    result = this.StatusCode(500, errorMessage);
                                }
                            }
                            else
                            {
                                // An artifact that is not found in the current module gives 404.
                                result = this.StatusCode(404, Resource.ErrorNoRequirement);
                            }
                        }
                        else
                        {
                            result = this.StatusCode(500, Resource.ErrorModuleHasNotBeenSet);
                        }
                    }
                }
                else
                {
                    // An unknown session gives 400 with the bare localized text.
                    result = this.StatusCode(400, Resource.ErrorSessionNotFound);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from Connect or SwitchModuleInternal, give 500 with
                // only the message text.
                result = this.StatusCode(500, ex.Message);
            }
            return result;
        }
        #endregion

        #endregion
    }
}
