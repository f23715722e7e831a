namespace Quarinor.Authoring.Library.Errors
{
    /// <summary>
    /// Rat_WS error codes
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Unknown error
        /// </summary>
        Unknown             = -1,
        /// <summary>
        /// No error
        /// </summary>
        NoError             = 0,
        /// <summary>
        /// Session Identifier is null or empty
        /// </summary>
        SessionIdNullOrEmpty= 1,
        /// <summary>
        /// Session no found
        /// </summary>
        SessionNotFound     = 2,
        /// <summary>
        /// Server is not running
        /// </summary>
        ServerNotRunning    = 3,
        /// <summary>
        /// Parameters to access quality engines are not found
        /// </summary>
        ParametersNotFound  = 4,
        /// <summary>
        /// Database connection parameters are not found
        /// </summary>
        DbConnectionIdNotFound  = 5,
        /// <summary>
        /// Session connection error
        /// </summary>
        SessionConnectionError  = 6,
        /// <summary>
        /// Stats cannot be logged
        /// </summary>
        CannotLogStats          = 7,
        /// <summary>
        /// One or more necessary external input parameters have not been passed.
        /// </summary>
        InvalidParameters        = 8,
        /// <summary>
        /// Project has not been initialized
        /// </summary>
        ProjectHasNotBeenInitialized = 9,
        /// <summary>
        /// Stats report cannot be created
        /// </summary>
        CannotCreateStatsReport = 10,
        /// <summary>
        /// Error saving editing workproduct 
        /// </summary>
        CouldNotSaveEditingWorkproduct =11,
        /// <summary>
        /// Error setting the selected baseline
        /// </summary>
        CouldNotSetSelectedBaseline = 12,
        /// <summary>
        /// ErrorAssessingQuality
        /// </summary>
        ErrorAssessingQuality = 13,
        /// <summary>
        /// ModuleHasNotBeenSet
        /// </summary>
        ModuleHasNotBeenSet = 14,
        /// <summary>
        /// ModuleHasNotBeenSetOrHasNoMetrics
        /// </summary>
        ModuleHasNotBeenSetOrHasNoMetrics =15,
        /// <summary>
        /// SessionDisposedOrExpired
        /// </summary>
        SessionDisposedOrExpired = 16,
        /// <summary>
        /// ErrorOnQualityReporting
        /// </summary>
        ErrorOnQualityReportGeneration = 17,
        /// <summary>
        /// Requirement not initialized
        /// </summary>
        RequirementHasNotBeenInitialized = 18,
        /// <summary>
        /// Requirement could not be evaluated
        /// </summary>
        ErrorAuthoringRequirement = 19,
        /// <summary>
        /// No license available for quality reporting
        /// </summary>
        NoQUARINORLicenseAvailableForReporting = 20,
        // The codes the authoring web service (018) answers with.
        GenericError = 21,
        SessionExpired = 22,
        SessionNotValid = 23,
        ConnectionError = 24,
        ObtainingConnectionParams = 25,
        InsufficientUserInformation = 26,
        NotValidReportLicense = 27,
        NoAuthorizationError = 28,
        ReportNotGeneratedOrFileIsNotFound = 29,
        CorrectnessReportNotGeneratedOrFileIsNotFound = 30
    }
}
