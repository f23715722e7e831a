/*
 * Maps service error codes to user-facing text read from the project's resource class. ErrorCode
 * lists the failures callers can report, and ErrorMessage.GetErrorMessage turns a code into its
 * resource string. Any code without a matching case gets an empty string. Every lookup passes
 * through one static lock, so lookups run one at a time.
 */
namespace Quarinor.Bll.Services.Core.Errors
{
    /// <summary>
    /// Members after Unknown (-1) take implicit sequential values: NoError is 0,
    /// SessionIdNullOrEmpty is 1, and so on up to ErrorCannotAccessDataBase. Inserting or
    /// reordering a member therefore changes the number of every member after it.
    /// </summary>
    public enum ErrorCode
    {
        Unknown = -1,
        NoError,
        SessionIdNullOrEmpty,
        SessionNotFound,
        ServerNotRunning,
        ParametersNotFound,
        DbConnectionIdNotFound,
        SessionConnectionError,
        RMSConnectionError,
        ProjectUriNotFound,
        ModuleUriNotFound,
        ProjectCouldNotBeConnected,
        ProjectNotSet,
        CouldNotSetSelectedBaseline,
        ErrorAssessingQuality,
        ModuleHasNotBeenSet,
        ModuleHasNotBeenSetOrHasNoMetrics,
        SessionDisposedOrExpired,
        ErrorOnQualityReportGeneration,
        ErrorAuthoringRequirement,
        RequirementHasNotBeenInitialized,
        RATCannotEditAssignedBaselines,
        ConnectionNotAllParameters,
        ConnectionNoConnectionAssigned,
        LicenseServerNoConnectionAssigned,
        LicenseCouldntGetRqsParameters,
        LicenseServerIsNotRunning,
        ErrorProjectNotDefined,
        ErrorDatabaseNotConnected,
        ErrorSessionDisposed,
        ErrorUnknownModuleException,
        ErrorProjectNotOpened,
        ErrorProjectNotDefinedUnableToOpenModule,
        ErrorCannotAccessDataBase,
        /// <summary>
        /// ErrorNo is an alias with value 0, so it equals NoError, and a switch cannot list both as
        /// separate cases.
        /// </summary>
        ErrorNo = NoError,
    }

    public class ErrorMessage
    {
        /// <summary>
        /// A single static lock object shared by every call to GetErrorMessage, so concurrent
        /// callers wait for each other.
        /// </summary>
        private static object _lock = new object();

        public static string GetErrorMessage(ErrorCode code)
        {
            // Starts empty so that some codes return an empty string. These are the codes with no
            // case below: NoError, ErrorAuthoringRequirement, RequirementHasNotBeenInitialized,
            // the connection and license codes from ConnectionNotAllParameters onward, and any
            // integer cast to ErrorCode that matches no member.
            string error = string.Empty;
            lock (_lock)
            {
                // Resource property names do not always follow the enum names. Several add a DNG
                // segment, and two drop the Error prefix. Check the Resource class when adding a
                // case.
                switch (code)
                {
                    case ErrorCode.Unknown:
                        error = Properties.Resource.ErrorUnknown;
                        break;
                    case ErrorCode.SessionIdNullOrEmpty:
                        error = Properties.Resource.ErrorSessionIdNullOrEmpty;
                        break;
                    case ErrorCode.SessionNotFound:
                        error = Properties.Resource.ErrorSessionNotFound;
                        break;
                    case ErrorCode.ServerNotRunning:
                        error = Properties.Resource.ErrorServerNotRunning;
                        break;
                    case ErrorCode.ParametersNotFound:
                        error = Properties.Resource.ErrorParametersNotFound;
                        break;
                    case ErrorCode.DbConnectionIdNotFound:
                        error = Properties.Resource.ErrorDbConnectionIdNotFound;
                        break;
                    case ErrorCode.SessionConnectionError:
                        error = Properties.Resource.ErrorSessionConnectionError;
                        break;
                    case ErrorCode.RMSConnectionError:
                        error = Properties.Resource.ErrorDNGRMSConnectionError;
                        break;
                    case ErrorCode.ProjectUriNotFound:
                        error = Properties.Resource.ErrorDNGProjectUriNotFound;
                        break;
                    case ErrorCode.ModuleUriNotFound:
                        error = Properties.Resource.ErrorDNGModuleUriNotFound;
                        break;
                    case ErrorCode.ProjectCouldNotBeConnected:
                        error = Properties.Resource.ErrorDNGProjectCouldNotBeConnected;
                        break;
                    case ErrorCode.ProjectNotSet:
                        error = Properties.Resource.ErrorDNGProjectNotSet;
                        break;
                    case ErrorCode.CouldNotSetSelectedBaseline:
                        error = Properties.Resource.ErrorCouldNotSetSelectedBaseline;
                        break;
                    case ErrorCode.ErrorAssessingQuality:
                        error = Properties.Resource.ErrorErrorAssessingQuality;
                        break;
                    case ErrorCode.ModuleHasNotBeenSet:
                        error = Properties.Resource.ErrorModuleHasNotBeenSet;
                        break;
                    case ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics:
                        error = Properties.Resource.ErrorModuleHasNotBeenSetOrHasNoMetrics;
                        break;
                    case ErrorCode.SessionDisposedOrExpired:
                        error = Properties.Resource.ErrorSessionDisposedOrExpired;
                        break;
                    case ErrorCode.ErrorOnQualityReportGeneration:
                        error = Properties.Resource.ErrorOnQualityReportGeneration;
                        break;
                    case ErrorCode.RATCannotEditAssignedBaselines:
                        error = Properties.Resource.RATCannotEditAssignedBaselines;
                        break;
                }
            }
            // The value read under the lock is returned after the lock is released. Callers get an
            // empty string, not null, for unmapped codes.
            return (error);
        }
    }
}
