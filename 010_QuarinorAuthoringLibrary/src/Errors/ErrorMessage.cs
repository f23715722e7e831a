/*
 * Turns an ErrorCode into the text to show for it, taken from the library's resource strings. A
 * single static method switches on the code under a lock shared by all callers. It returns an
 * empty string for NoError and for every code that has no case of its own.
 */
using Quarinor.Authoring.Library.Properties;

namespace Quarinor.Authoring.Library.Errors
{
    /// <summary>
    /// The ErrorMessage class
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// One object for the whole process; every GetErrorMessage call takes it, so lookups run
        /// one at a time across threads.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Gets the error message corresponding to a error code
        /// </summary>
        /// <param name="code">Error code</param>
        /// <returns>Error message</returns>
        public static string GetErrorMessage(ErrorCode code)
        {
            string ret = string.Empty;
            // The lock covers only the switch; the result is returned after the lock is released.
            lock (_lock)
            {
                // Codes -1 through 20, except NoError, each read their own resource string; a code
                // added to ErrorCode gets only the empty default until a case is added here.
                switch (code)
                {
                    // Unknown (-1) has its own text, unlike codes with no case, which come back
                    // empty.
                    case ErrorCode.Unknown:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_Unknown;
                        break;
                    // NoError maps to an empty string, the same result the default branch gives,
                    // so an empty return alone does not tell NoError apart from an unmapped code.
                    case ErrorCode.NoError:
                        ret = string.Empty;
                        break;
                    case ErrorCode.SessionIdNullOrEmpty:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_SessionIdNullOrEmpty;
                        break;
                    case ErrorCode.SessionNotFound:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_SessionNotFound;
                        break;
                    case ErrorCode.ServerNotRunning:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ServerNotRunning;
                        break;
                    case ErrorCode.ParametersNotFound:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ParametersNotFound;
                        break;
                    case ErrorCode.DbConnectionIdNotFound:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_DbConnectionIdNotFound;
                        break;
                    case ErrorCode.SessionConnectionError:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_SessionConnectionError;
                        break;
                    case ErrorCode.CannotLogStats:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_CannotLogStats;
                        break;
                    case ErrorCode.InvalidParameters:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_InvalidParameters;
                        break;
                    case ErrorCode.ProjectHasNotBeenInitialized:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ProjectHasNotBeenInitialized;
                        break;
                    case ErrorCode.CannotCreateStatsReport:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_CannotCreateStatsReport;
                        break;
                    case ErrorCode.CouldNotSaveEditingWorkproduct:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_CouldNotSaveEditingWorkproduct;
                        break;
                    case ErrorCode.CouldNotSetSelectedBaseline:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_CouldNotSetSelectedBaseline;
                        break;
                    case ErrorCode.ErrorAssessingQuality:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ErrorAssessingQuality;
                        break;
                    case ErrorCode.ModuleHasNotBeenSet:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ModuleHasNotBeenSet;
                        break;
                    case ErrorCode.ModuleHasNotBeenSetOrHasNoMetrics:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ModuleHasNotBeenSetOrHasNoMetrics;
                        break;
                    case ErrorCode.SessionDisposedOrExpired:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_SessionDisposedOrExpired;
                        break;
                    case ErrorCode.ErrorOnQualityReportGeneration:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ErrorOnQualityReportGeneration;
                        break;
                    case ErrorCode.RequirementHasNotBeenInitialized:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_RequiremntHasNotBeenInitialized;
                        break;
                    case ErrorCode.ErrorAuthoringRequirement:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_ErrorAuthoringRequirement;
                        break;
                    case ErrorCode.NoQUARINORLicenseAvailableForReporting:
                        ret = Quarinor.Authoring.Library.Properties.Resources.ERROR_NoQUARINORLicenseAvailableForReporting;
                        break;
                    // Reached by codes 21 to 30, such as GenericError or SessionExpired, and by
                    // any integer cast to ErrorCode that names no member; for example,
                    // (ErrorCode)25, ObtainingConnectionParams, returns an empty string.
                    default:
                        ret = string.Empty;
                        break;
                }
            }
            // Strings are immutable, so the value read while the lock was held is returned
            // unchanged.
            return ret;
        }
    }
}
