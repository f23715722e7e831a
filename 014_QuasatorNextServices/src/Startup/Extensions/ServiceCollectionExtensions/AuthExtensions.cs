/*
 * Sets up authentication and authorization in one extension call. A single custom authentication
 * scheme becomes the default, two policy-based authorization handlers and a custom result handler
 * are added to the container, and then a fixed table of named policies is built. Each policy pairs
 * an authenticated-user check with a requirement that carries either one operation id or a list of
 * them. The handlers registered here are what later evaluate those requirements for each request.
 * Endpoints pick a policy only by its name string, so the names in the table act as the contract
 * between endpoints and this registration.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Authorization;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

/// <summary>
/// Static holder for the extension method. The two private helpers build every policy the same way,
/// so the long table below varies only in names and ids.
/// </summary>
public static class AuthExtensions
{
    /// <summary>
    /// The string passed to AddAuthentication becomes the default scheme, and it must equal the
    /// name given to AddScheme. If the two drifted apart, authenticating a request would look up a
    /// scheme that was never registered and fail. AddScheme receives null for its options callback,
    /// so the handler runs with default AuthenticationSchemeOptions. The method returns the
    /// collection it was given so startup can keep chaining. It is meant to run once, because the
    /// framework rejects a scheme name added a second time when it builds the authentication
    /// options.
    /// </summary>
    public static IServiceCollection AddAppAuth(this IServiceCollection services)
    {
        // 1) Authentication: JWT scheme + handler
        services
            .AddAuthentication("SesNextJwt")
            .AddScheme<AuthenticationSchemeOptions, SesNextJwtAuthenticationHandler>(
                "SesNextJwt",
                null);

        // 2) Supporting service
        services.AddHttpContextAccessor();

        // 3) Authorization handler (policy-based)
        services.AddScoped<IAuthorizationHandler, CanExecuteHandler>();
        // Both handlers are registered under IAuthorizationHandler, so the authorization service
        // resolves them together as a sequence, and each acts on the requirements it handles;
        // adding the second does not replace the first. Scoped lifetime gives each request its own
        // instances. Around them, AddHttpContextAccessor exposes the current request through
        // IHttpContextAccessor. The custom IAuthorizationMiddlewareResultHandler is a singleton
        // resolved as a single service, so it is the one the middleware consults when turning a
        // policy result into a response.
        services.AddScoped<IAuthorizationHandler, CanExecuteMultipleHandler>();

        // 4) Custom authorization result handling
        services.AddSingleton<IAuthorizationMiddlewareResultHandler, SesNextAuthorizationMiddlewareResultHandler>();

        // 5) Dynamic policies for each operation you need to enforce on controllers
        services.AddAuthorization(options =>
        {
            #region CanExecutePolicies

            #region OG_0000_SecurityManagementOperations
            // Everything inside this lambda is a configure callback. AddAuthorization stores it,
            // and it runs when AuthorizationOptions are first built, not while AddAppAuth
            // executes. Each call maps a display-style policy name to one operation id. The name
            // is the key endpoints ask for, and the id is what the requirement carries. The two
            // are independent strings, so renaming a name breaks every endpoint that references it
            // even if the id stays the same. Each group opens with its bare group id, followed by
            // ids that extend that prefix with an _ETO_ part.
            AddCanExecutePolicy(options, "Security Management Operations", "OG_0000_SecurityManagementOperations");
            AddCanExecutePolicy(options, "Manage security modules", "OG_0000_ETO_0010_ManageSecurityModules");
            AddCanExecutePolicy(options, "Manage roles", "OG_0000_ETO_0020_ManageRoles");
            AddCanExecutePolicy(options, "Manage users", "OG_0000_ETO_0030_ManageUsers");
            AddCanExecutePolicy(options, "Manage active directory rules", "OG_0000_ETO_0040_ManageActiveDirectoryRules");
            AddCanExecutePolicy(options, "Assign or unassign role", "OG_0000_ETO_0050_AssignOrUnassignRole");
            AddCanExecutePolicy(options, "Save security module", "OG_0000_ETO_0060_SaveSecurityModule");
            #endregion

            #region OG_0050_ApplicationExecutionOperations
            // Same layout for the OG_0050 group: one group-level policy, then one per operation.
            // Only the second argument reaches CanExecuteRequirement, so the display text,
            // including characters such as '&', never takes part in the check.
            AddCanExecutePolicy(options, "Application Execution Operations", "OG_0050_ApplicationExecutionOperations");
            AddCanExecutePolicy(options, "SES Server Execution", "OG_0050_ETO_0010_SESServerExecution");
            AddCanExecutePolicy(options, "KM Execution", "OG_0050_ETO_0015_KMExecution");
            AddCanExecutePolicy(options, "SES ENGINEERING Studio Execution", "OG_0050_ETO_0020_SESENGINEERINGStudioExecution");
            AddCanExecutePolicy(options, "SES QUARINOR - Quality Studio Execution", "OG_0050_ETO_0025_SESRQAQualityStudioExecution");
            AddCanExecutePolicy(options, "SES TRACEABILITY Studio Execution", "OG_0050_ETO_0030_SESTRACEABILITYStudioExecution");
            AddCanExecutePolicy(options, "SES V&V Studio Execution", "OG_0050_ETO_0035_SESVVStudioExecution");
            #endregion

            #region OG_0100_QUARINOROperations
            // The OG_0100 group is the largest. Its operation numbers step by five, but nothing
            // computes that sequence; every id is a literal. Adding an operation therefore means
            // writing its exact id here, and a mistyped id is not caught at registration, because
            // the policy is built with whatever string is written.
            AddCanExecutePolicy(options, "QUARINOR Operations", "OG_0100_QUARINOROperations");
            AddCanExecutePolicy(options, "Generate report", "OG_0100_ETO_0010_GenerateReport");
            AddCanExecutePolicy(options, "Assess quality", "OG_0100_ETO_0015_AssessQuality");
            AddCanExecutePolicy(options, "Assess quality with scalability platform", "OG_0100_ETO_0020_AssessQualityScalability");
            AddCanExecutePolicy(options, "Author workproduct", "OG_0100_ETO_0025_AuthorWorkproduct");
            AddCanExecutePolicy(options, "Create snapshot", "OG_0100_ETO_0030_CreateSnapshot");
            AddCanExecutePolicy(options, "Show quality evolution", "OG_0100_ETO_0035_ShowQualityEvolution");
            AddCanExecutePolicy(options, "Manage suggestions of the active user", "OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser");
            AddCanExecutePolicy(options, "Manage aggregated specifications", "OG_0100_ETO_0045_ManageAggregatedSpecifications");
            AddCanExecutePolicy(options, "Manage correctness metrics", "OG_0100_ETO_0050_ManageCorrectnessMetrics");
            AddCanExecutePolicy(options, "Manage completeness metrics", "OG_0100_ETO_0055_ManageCompletenessMetrics");
            AddCanExecutePolicy(options, "Manage consistency metrics", "OG_0100_ETO_0060_ManageConsistencyMetrics");
            AddCanExecutePolicy(options, "Manage formalization pattern groups and patterns", "OG_0100_ETO_0065_ManageAuthoringPatternsGroups");
            AddCanExecutePolicy(options, "Manage project suggestions", "OG_0100_ETO_0070_ManageProjectSuggestions");
            AddCanExecutePolicy(options, "Manage project configuration", "OG_0100_ETO_0075_ManageProjectConfiguration");
            AddCanExecutePolicy(options, "Manage custom code reports", "OG_0100_ETO_0080_ManageCustomCodeReports");
            AddCanExecutePolicy(options, "Manage custom code metrics", "OG_0100_ETO_0085_ManageCustomCodeMetrics");
            AddCanExecutePolicy(options, "QUARINOR Batch - Create custom report", "OG_0100_ETO_0090_QUARINORBatchCreateCustomReport");
            AddCanExecutePolicy(options, "QUARINOR Batch - Manage project credentials", "OG_0100_ETO_0095_QUARINORBatchProjectCredentials");
            AddCanExecutePolicy(options, "Manage module configuration loader", "OG_0100_ETO_0100_ManageModuleConfigurationLoader");
            AddCanExecutePolicy(options, "Manage metrics set baselines", "OG_0100_ETO_0105_ManageMetricsSetBaselines");
            AddCanExecutePolicy(options, "Manage default magnitudes", "OG_0100_ETO_0110_ManageDefaultMagnitudes");
            AddCanExecutePolicy(options, "Manage special sentences", "OG_0100_ETO_0115_ManageSpecialSentences");
            AddCanExecutePolicy(options, "Manage ontology nouns", "OG_0100_ETO_0120_ManageOntologyNouns");
            AddCanExecutePolicy(options, "Manage ontology verbs", "OG_0100_ETO_0125_ManageOntologyVerbs");
            AddCanExecutePolicy(options, "Manage whitelist manager", "OG_0100_ETO_0130_ManageWhitelistManager");
            AddCanExecutePolicy(options, "Manage blacklist manager", "OG_0100_ETO_0135_ManageBlacklistManager");
            AddCanExecutePolicy(options, "Recalculate dictionaries", "OG_0100_ETO_0140_RecalculateDictionaries");
            AddCanExecutePolicy(options, "Manage spellchecker settings", "OG_0100_ETO_0145_ManageSpellcheckerSettings");
            AddCanExecutePolicy(options, "Manage quality levels", "OG_0100_ETO_0150_ManageQualityLevels");
            // Name and id need not share wording. 'Generate Quality Certificate' is the lookup
            // key, while its requirement carries OG_0100_ETO_0155_CanGenerateQualityCertificates.
            AddCanExecutePolicy(options, "Generate Quality Certificate", "OG_0100_ETO_0155_CanGenerateQualityCertificates");
            AddCanExecutePolicy(options, "Import Quality Certificate", "OG_0100_ETO_0160_CanImportQualityCertificates");
            AddCanExecutePolicy(options, "Show Imported Quality Certificates", "OG_0100_ETO_0165_ShowImportedQualityCertificates");
            #endregion

            #region OG_0200_LifeCycleManagementOperations
            // Ids in the OG_0200 group skip some numbers (0080 is followed by 0100, and 0220 by
            // 0240). Nothing depends on the numbers being contiguous, since each id is passed
            // through exactly as written.
            AddCanExecutePolicy(options, "Life Cycle Management Operations", "OG_0200_LifeCycleManagementOperations");
            AddCanExecutePolicy(options, "Show projects list", "OG_0200_ETO_0010_ShowProjectsList");
            AddCanExecutePolicy(options, "Open project", "OG_0200_ETO_0020_OpenProject");
            AddCanExecutePolicy(options, "Manage project", "OG_0200_ETO_0030_ManageProject");
            AddCanExecutePolicy(options, "Show graphical information", "OG_0200_ETO_0040_ShowGraphicalInformationInProject");
            AddCanExecutePolicy(options, "View log", "OG_0200_ETO_0050_ViewLogInProject");
            AddCanExecutePolicy(options, "Manage configuration", "OG_0200_ETO_0060_ManageConfigurationInProject");
            AddCanExecutePolicy(options, "Manage version", "OG_0200_ETO_0070_ManageVersionInProject");
            AddCanExecutePolicy(options, "Save project", "OG_0200_ETO_0080_SaveProject");
            AddCanExecutePolicy(options, "Manage activity", "OG_0200_ETO_0100_ManageActivityInProject");
            // 'AssessQuality' differs from 'Assess quality' in the OG_0100 group by a space, so
            // the two are separate policies with different ids (OG_0200_ETO_0110_AssessInProject
            // versus OG_0100_ETO_0015_AssessQuality). Pick the name whose id is wanted.
            AddCanExecutePolicy(options, "AssessQuality", "OG_0200_ETO_0110_AssessInProject");
            AddCanExecutePolicy(options, "Manage progress and state", "OG_0200_ETO_0120_ManageProgressAndState");
            AddCanExecutePolicy(options, "Manage gantt", "OG_0200_ETO_0130_ManageGantt");
            AddCanExecutePolicy(options, "Update technical management", "OG_0200_ETO_0140_UpdateTechnicalManagementInProject");
            AddCanExecutePolicy(options, "Show templates list", "OG_0200_ETO_0150_ShowTemplatesList");
            AddCanExecutePolicy(options, "Open template", "OG_0200_ETO_0160_OpenTemplate");
            AddCanExecutePolicy(options, "Manage template", "OG_0200_ETO_0170_ManageTemplate");
            AddCanExecutePolicy(options, "Save template", "OG_0200_ETO_0180_SaveTemplate");
            AddCanExecutePolicy(options, "Finish template", "OG_0200_ETO_0190_FinishTemplate");
            AddCanExecutePolicy(options, "Show graphical information in template", "OG_0200_ETO_0200_ShowGraphicalInformationInTemplate");
            AddCanExecutePolicy(options, "Manage version in template", "OG_0200_ETO_0210_ManageVersionInTemplate");
            AddCanExecutePolicy(options, "View log in template", "OG_0200_ETO_0220_ViewLogInTemplate");
            AddCanExecutePolicy(options, "Manage activity in template", "OG_0200_ETO_0240_ManageActivityInTemplate");
            AddCanExecutePolicy(options, "Manage Notifications", "OG_0200_ETO_0250_ManageNotifications");
            AddCanExecutePolicy(options, "ManageReports", "OG_0200_ETO_0260_ManageReports");
            #endregion

            #region OG_0300_RisksAndAlertsOperations
            // OG_0300 group. Each operation gets its own policy, so an endpoint that needs, for
            // example, both add and edit rights must use a combined policy, like those at the end
            // of the table, rather than two names.
            AddCanExecutePolicy(options, "Risks & Alerts Operations", "OG_0300_RisksAndAlertsOperations");
            AddCanExecutePolicy(options, "Add Alert Packages from Engineering Studio", "OG_0300_ETO_0010_CanAddAlertPackages");
            AddCanExecutePolicy(options, "Edit Alert Packages from Engineering Studio", "OG_0300_ETO_0020_CanEditAlertPackages");
            AddCanExecutePolicy(options, "Remove Alert Packages from Engineering Studio", "OG_0300_ETO_0030_CanRemoveAlertPackages");
            AddCanExecutePolicy(options, "Add Alerts from Engineering Studio", "OG_0300_ETO_0040_CanAddAlerts");
            AddCanExecutePolicy(options, "Edit Alerts from Engineering Studio", "OG_0300_ETO_0050_CanEditAlerts");
            AddCanExecutePolicy(options, "Remove Alerts from Engineering Studio", "OG_0300_ETO_0060_CanRemoveAlerts");
            AddCanExecutePolicy(options, "Check Alerts from Engineering Studio", "OG_0300_ETO_0070_CanCheckAlerts");
            AddCanExecutePolicy(options, "Allow creating, editing, or deleting global alert views", "OG_0300_ETO_0080_CanCRUDGlobalView");
            AddCanExecutePolicy(options, "Allow creating, editing, or deleting alert reports", "OG_0300_ETO_0090_CanCRUDAlertsReport");
            AddCanExecutePolicy(options, "Allow generating alert reports by using existing templates", "OG_0300_ETO_0100_CanGenerateAlertReport");
            #endregion

            #region OG_0400_VVOperations
            // OG_0400 operations come in verification/validation pairs that differ only in wording
            // and id. Keeping each pair's names distinct matters: AddPolicy stores policies by
            // name, so a name reused anywhere in this table would leave only the last policy
            // registered under it.
            AddCanExecutePolicy(options, "V&V Operations", "OG_0400_VVOperations");
            AddCanExecutePolicy(options, "Open System Verification templates", "OG_0400_ETO_0010_OpenSystemVerificationTemplates");
            AddCanExecutePolicy(options, "Manage System Verification templates", "OG_0400_ETO_0015_ManageSystemVerificationTemplates");
            AddCanExecutePolicy(options, "Open System Validation templates", "OG_0400_ETO_0020_OpenSystemValidationTemplates");
            AddCanExecutePolicy(options, "Manage System Validation templates", "OG_0400_ETO_0025_ManageSystemValidationTemplates");
            AddCanExecutePolicy(options, "Open Block Verification templates", "OG_0400_ETO_0030_OpenBlockVerificationTemplates");
            AddCanExecutePolicy(options, "Manage Block Verification templates", "OG_0400_ETO_0035_ManageBlockVerificationTemplates");
            AddCanExecutePolicy(options, "Open Block Validation templates", "OG_0400_ETO_0040_OpenBlockValidationTemplates");
            AddCanExecutePolicy(options, "Manage Block Validation templates", "OG_0400_ETO_0045_ManageBlockValidationTemplates");
            AddCanExecutePolicy(options, "Open Verification Action templates", "OG_0400_ETO_0050_OpenActionVerificationTemplates");
            AddCanExecutePolicy(options, "Manage Verification Action templates", "OG_0400_ETO_0055_ManageActionVerificationTemplates");
            AddCanExecutePolicy(options, "Open Validation Action templates", "OG_0400_ETO_0060_OpenActionValidationTemplates");
            AddCanExecutePolicy(options, "Manage Validation Action templates", "OG_0400_ETO_0065_ManageActionValidationTemplates");
            AddCanExecutePolicy(options, "Open Verification Actions", "OG_0400_ETO_0070_OpenActionVerification");
            AddCanExecutePolicy(options, "Manage Verification Actions", "OG_0400_ETO_0075_ManageActionVerification");
            AddCanExecutePolicy(options, "Open Validation Actions", "OG_0400_ETO_0080_OpenActionValidation");
            AddCanExecutePolicy(options, "Manage Validation Actions", "OG_0400_ETO_0085_ManageActionValidation");
            AddCanExecutePolicy(options, "Evaluate Verification Access", "OG_0400_ETO_0090_EvaluateVerificationAccess");
            AddCanExecutePolicy(options, "Evaluate Validation Access", "OG_0400_ETO_0095_EvaluationValidationAccess");
            AddCanExecutePolicy(options, "Verification Reporting Access", "OG_0400_ETO_0100_ReportDocumentVerificationAccess");
            AddCanExecutePolicy(options, "Validation Reporting Access", "OG_0400_ETO_0115_ReportDocumentValidationAccess");
            AddCanExecutePolicy(options, "Verification RTVM Access", "OG_0400_ETO_0120_ReportMatrixVerificationAccess");
            AddCanExecutePolicy(options, "Validation RTVM Access", "OG_0400_ETO_0125_ReportMatrixValidationAccess");
            AddCanExecutePolicy(options, "Verification Form Generation Access", "OG_0400_ETO_0130_FormGenerationVerificationAccess");
            AddCanExecutePolicy(options, "Validation Form Generation Access", "OG_0400_ETO_0135_FormGenerationValidationAccess");
            AddCanExecutePolicy(options, "Verification Form Import Access", "OG_0400_ETO_0140_FormImportingVerificationAccess");
            AddCanExecutePolicy(options, "Validation Form Import Access", "OG_0400_ETO_0145_FormImportingValidationAccess");
            #endregion

            #region OG_0500_TraceabilityManagementOperations
            // OG_0500 group. Several of its ids are reused by literal copy in the combined
            // policies below.
            AddCanExecutePolicy(options, "Traceability Management Operations", "OG_0500_TraceabilityManagementOperations");
            AddCanExecutePolicy(options, "Open traceability project", "OG_0500_ETO_0010_OpenTraceabilityProject");
            AddCanExecutePolicy(options, "Manage traceability projects", "OG_0500_ETO_0015_ManageTraceabilityProjects");
            AddCanExecutePolicy(options, "Load/Unload traceability module", "OG_0500_ETO_0020_LoadUnloadTraceabilityModule");
            AddCanExecutePolicy(options, "Open traceability module", "OG_0500_ETO_0025_OpenTraceabilityModule");
            AddCanExecutePolicy(options, "Manage traceability modules", "OG_0500_ETO_0030_ManageTraceabilityModules");
            AddCanExecutePolicy(options, "Show module map panel", "OG_0500_ETO_0035_ShowModuleMapPanel");
            // Its id ends in _GenerateReport, like OG_0100_ETO_0010_GenerateReport. Only the group
            // prefix tells the two apart, and the policy names differ ('Generate traceability
            // report' versus 'Generate report').
            AddCanExecutePolicy(options, "Generate traceability report", "OG_0500_ETO_0040_GenerateReport");
            AddCanExecutePolicy(options, "Manage traces", "OG_0500_ETO_0045_ManageTraces");
            AddCanExecutePolicy(options, "Show trace details", "OG_0500_ETO_0050_ShowTraceDetails");
            AddCanExecutePolicy(options, "Show impact analysis", "OG_0500_ETO_0055_ShowImpactAnalysis");
            AddCanExecutePolicy(options, "Change trace state", "OG_0500_ETO_0060_ChangeTraceState");
            AddCanExecutePolicy(options, "Show Traceability Matrix", "OG_0500_ETO_0065_ShowTraceabilityMatrix");
            AddCanExecutePolicy(options, "Show universal impact analysis", "OG_0500_ETO_0070_ShowUniversalImpactAnalysis");
            AddCanExecutePolicy(options, "Save Traces", "OG_0500_ETO_0075_SaveTraces");
            AddCanExecutePolicy(options, "Syncronize Traces", "OG_0500_ETO_0080_SyncronizeTraces");
            AddCanExecutePolicy(options, "Manage Traceability Module Security", "OG_0500_ETO_0085_ManageSecurityTraceabilityModule");
            AddCanExecutePolicy(options, "Manage Traceability Project Security", "OG_0500_ETO_0090_ManageSecurityTraceabilityProject");
            #endregion

            #region OG_0600_ContentManagerOperations
            // OG_0600 group. 'Manage interoperability' here and 'Manage Interoperability (module)'
            // in the OG_1100 group are different names carrying different ids.
            AddCanExecutePolicy(options, "Content Manager Operations", "OG_0600_ContentManagerOperations");
            AddCanExecutePolicy(options, "Manage views", "OG_0600_ETO_0010_ManageViews");
            AddCanExecutePolicy(options, "Save content manager", "OG_0600_ETO_0015_SaveContentManager");
            AddCanExecutePolicy(options, "Save as content manager", "OG_0600_ETO_0020_SaveAsContentManager");
            AddCanExecutePolicy(options, "Modify grid visualization", "OG_0600_ETO_0025_ModifyGridVisualization");
            AddCanExecutePolicy(options, "Modify attributes value", "OG_0600_ETO_0030_ModifyAttributesValue");
            AddCanExecutePolicy(options, "Show menu bar", "OG_0600_ETO_0035_ShowMenuBar");
            AddCanExecutePolicy(options, "Show document pane", "OG_0600_ETO_0040_ShowDocumentPane");
            AddCanExecutePolicy(options, "Show content pane", "OG_0600_ETO_0045_ShowContentPane");
            AddCanExecutePolicy(options, "Manage interoperability", "OG_0600_ETO_0050_ManageInteroperability");
            AddCanExecutePolicy(options, "Manage row properties", "OG_0600_ETO_0055_ManageRowProperties");
            AddCanExecutePolicy(options, "Manage columns and attributes", "OG_0600_ETO_0060_ManageColumnsAndAttributes");
            AddCanExecutePolicy(options, "Edit document in PDF Viewer", "OG_0600_ETO_0065_EditDocumentInPDFViewer");
            #endregion

            #region OG_0700_EngineeringStudioOperations
            // OG_0700 group. Numbers such as 0046, 0061 and 0084 sit between the usual steps; they
            // are literals like the rest. 'Manage roles and users' and 'Manage security' are
            // distinct keys from 'Manage roles' and 'Manage security modules' in the OG_0000
            // group.
            AddCanExecutePolicy(options, "Engineering Studio Operations", "OG_0700_EngineeringStudioOperations");
            AddCanExecutePolicy(options, "Manage roles and users", "OG_0700_ETO_0015_ManageRolesAndUsers");
            AddCanExecutePolicy(options, "Manage security", "OG_0700_ETO_0020_ManageSecurity");
            AddCanExecutePolicy(options, "Manage traceability", "OG_0700_ETO_0025_ManageTraceability");
            AddCanExecutePolicy(options, "Manage report template", "OG_0700_ETO_0030_ManageReportTemplate");
            AddCanExecutePolicy(options, "Open connection", "OG_0700_ETO_0035_OpenConnection");
            // 'Open connection' and 'Manage connection' ids are repeated as literals in several
            // combined policies below. Changing an id here does not update those lists.
            AddCanExecutePolicy(options, "Manage connection", "OG_0700_ETO_0040_ManageConnection");
            AddCanExecutePolicy(options, "Manage module configurator loader", "OG_0700_ETO_0045_ManageModuleConfiguratorLoader");
            AddCanExecutePolicy(options, "Manage Trusted Urls", "OG_0700_ETO_0046_CanManageTrustedUrls");
            AddCanExecutePolicy(options, "Add requirement from Engineering Studio", "OG_0700_ETO_0050_CanAddRequirementEngineering");
            AddCanExecutePolicy(options, "Edit requirement from Engineering Studio", "OG_0700_ETO_0055_CanEditRequirementEngineering");
            AddCanExecutePolicy(options, "Remove requirement from Engineering", "OG_0700_ETO_0060_CanRemoveRequirementEngineering");
            AddCanExecutePolicy(options, "Show Modules Configuration", "OG_0700_ETO_0061_CanShowModulesConfiguration");
            AddCanExecutePolicy(options, "Manage Module Configuration", "OG_0700_ETO_0062_CanManageModuleConfiguration");
            AddCanExecutePolicy(options, "Manage Formalization", "OG_0700_ETO_0065_CanManageFormalization");
            AddCanExecutePolicy(options, "Manage Roles In Access Level", "OG_0700_ETO_0067_CanManageRolesInAccessLevel");
            AddCanExecutePolicy(options, "Enable/Disable Change Management", "OG_0700_ETO_0071_CanManageUseChangeRequest");
            AddCanExecutePolicy(options, "Manage Admin roles of the Change Management", "OG_0700_ETO_0072_CanManageRolesInChangeRequest");
            AddCanExecutePolicy(options, "Manage Visual Workproduct ID", "OG_0700_ETO_0075_CanManageVisualWorkproductID");
            AddCanExecutePolicy(options, "Manage Pending Change Requests", "OG_0700_ETO_0079_CanManagePendingChangeRequests");
            AddCanExecutePolicy(options, "Show Change Requests History", "OG_0700_ETO_0080_CanShowChangeRequestsHistory");
            AddCanExecutePolicy(options, "Approve/Reject individual changes", "OG_0700_ETO_0083_CanManageResolution");
            AddCanExecutePolicy(options, "Manage Exclusive Access Level", "OG_0700_ETO_0084_CanManageExclusiveAccessLevel");
            AddCanExecutePolicy(options, "Delete content in Repository", "OG_0700_ETO_0085_CanDeleteContentInRepository");
            AddCanExecutePolicy(options, "Manage Changes In Source (CIS)", "OG_0700_ETO_0090_CanManageCIS");
            #endregion

            #region OG_0800_UniversalReportSystemOperations
            // OG_0800 group. It follows the same group-then-operation layout.
            AddCanExecutePolicy(options, "Universal Report System Operations", "OG_0800_UniversalReportSystemOperations");
            AddCanExecutePolicy(options, "Add new document template", "OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation");
            AddCanExecutePolicy(options, "Edit document template", "OG_0800_ETO_0015_CanEditDocumentTemplateOperation");
            AddCanExecutePolicy(options, "Remove document template", "OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation");
            AddCanExecutePolicy(options, "View template", "OG_0800_ETO_0025_CanViewTemplateOperation");
            AddCanExecutePolicy(options, "Export selected templates", "OG_0800_ETO_0030_CanExportSelectedTemplatesOperation");
            AddCanExecutePolicy(options, "Import templates", "OG_0800_ETO_0035_CanImportTemplatesOperation");
            AddCanExecutePolicy(options, "Create report from template", "OG_0800_ETO_0040_CanCreateReportFromTemplate");
            AddCanExecutePolicy(options, "Persist report as ME", "OG_0800_ETO_0045_CanPersistReportAsME");
            AddCanExecutePolicy(options, "Save report in local", "OG_0800_ETO_0050_CanSaveReportInLocal");
            #endregion

            #region OG_0900_SVAOperations
            // OG_0900 group, with only two operations. Both also appear together in a combined
            // policy whose name joins these two names.
            AddCanExecutePolicy(options, "SVA (Virtual Assistant) Operations", "OG_0900_SVAOperations");
            AddCanExecutePolicy(options, "Show SVA (Virtual Assistant) Chat", "OG_0900_ETO_0001_ShowSVAChat");
            AddCanExecutePolicy(options, "Can send Message", "OG_0900_ETO_0002_CanSendMessage");
            #endregion

            #region OG_0950_AIOperations
            // OG_0950 group. The chat ids 0040 and 0050 are the base of four combined policies
            // below, so editing them here means editing those lists too.
            AddCanExecutePolicy(options, "AI Operations", "OG_0950_AIOperations");
            AddCanExecutePolicy(options, "Execute AI Actions", "OG_0950_ETO_0010_ExecuteAIActions");
            AddCanExecutePolicy(options, "View Notebooks", "OG_0950_ETO_0020_ViewNotebooks");
            AddCanExecutePolicy(options, "Manage Notebooks", "OG_0950_ETO_0030_ManageNotebooks");
            AddCanExecutePolicy(options, "View chat", "OG_0950_ETO_0040_ViewChat");
            AddCanExecutePolicy(options, "Manage chats", "OG_0950_ETO_0050_ManageChat");
            #endregion

            #region OG_1000_CustomNotificationOperations
            // OG_1000 group. Its first operation number is 0001 rather than 0010, which matters
            // only as an exact string to match.
            AddCanExecutePolicy(options, "Notifications Module Operations", "OG_1000_CustomNotificationOperations");
            AddCanExecutePolicy(options, "Initialize Notifications Module", "OG_1000_ETO_0001_InitializeNotifications");
            AddCanExecutePolicy(options, "Manage Custom Notifications", "OG_1000_ETO_0010_ManageCustomNotifications");
            AddCanExecutePolicy(options, "Manage Custom Notifications (Global access)", "OG_1000_ETO_0020_ManageCustomNotificationsGlobal");
            AddCanExecutePolicy(options, "Notify when save operation sucess", "OG_1000_ETO_0030_NotifyWhenSuccess");
            #endregion

            #region OG_1100_InteroperabilityOperations
            // OG_1100 group. The '(module)' suffix on the 0015 name is what keeps it from
            // colliding with the similar name in the OG_0600 group.
            AddCanExecutePolicy(options, "Interoperability Operations", "OG_1100_InteroperabilityOperations");
            AddCanExecutePolicy(options, "Open Interoperability", "OG_1100_ETO_0010_OpenInteroperability");
            AddCanExecutePolicy(options, "Manage Interoperability (module)", "OG_1100_ETO_0015_ManageInteroperability");
            AddCanExecutePolicy(options, "Execute Interoperability", "OG_1100_ETO_0020_ExecuteInteroperability");
            AddCanExecutePolicy(options, "Show Interoperability Last Execution Log", "OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog");
            AddCanExecutePolicy(options, "Show Interoperability All Execution Logs", "OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs");
            AddCanExecutePolicy(options, "Manage Source Module Configuration", "OG_1100_ETO_0035_ManageSourceModuleConfiguration");
            AddCanExecutePolicy(options, "Open Source Module Configuration", "OG_1100_ETO_0040_OpenSourceModuleConfiguration");
            AddCanExecutePolicy(options, "Manage Source Connections", "OG_1100_ETO_0045_ManageSourceConnections");
            AddCanExecutePolicy(options, "Manage Target Connections", "OG_1100_ETO_0050_ManageTargetConnections");
            AddCanExecutePolicy(options, "Manage Specific Parameters Connection Level Configuration", "OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration");
            AddCanExecutePolicy(options, "Open Specific Parameters Connection Level Configuration", "OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration");
            AddCanExecutePolicy(options, "Manage Level Mapping", "OG_1100_ETO_0065_ManageLevelMapping");
            AddCanExecutePolicy(options, "Manage Level Mapping Configuration", "OG_1100_ETO_0070_ManageLevelMappingConfiguration");
            AddCanExecutePolicy(options, "Open Level Mapping Configuration", "OG_1100_ETO_0075_OpenLevelMappingConfiguration");
            #endregion

            #region OG_1200_UniversalTasksExecutorOperations
            // OG_1200 group. 'Manage projects' here is separate from the sentence-style 'Allow to
            // manage projects…' name in the OG_1400 group, and each carries its own group's id.
            AddCanExecutePolicy(options, "Universal Tasks Executor (UTE) Operations", "OG_1200_UniversalTasksExecutorOperations");
            AddCanExecutePolicy(options, "Manage projects", "OG_1200_ETO_0010_ManageProjects");
            AddCanExecutePolicy(options, "Save projects", "OG_1200_ETO_0020_SaveProjects");
            AddCanExecutePolicy(options, "Execute projects", "OG_1200_ETO_0030_ExecuteProjects");
            AddCanExecutePolicy(options, "Manage workflows", "OG_1200_ETO_0040_ManageWorkflows");
            AddCanExecutePolicy(options, "Save workflows", "OG_1200_ETO_0050_SaveWorkflows");
            AddCanExecutePolicy(options, "Import workflows", "OG_1200_ETO_0060_ImportWorkflows");
            AddCanExecutePolicy(options, "Export workflows", "OG_1200_ETO_0070_ExportWorkflows");
            AddCanExecutePolicy(options, "Execute workflows", "OG_1200_ETO_0080_ExecuteWorkflows");
            AddCanExecutePolicy(options, "Programmed batch execution", "OG_1200_ETO_0090_ExecuteInBatch");
            AddCanExecutePolicy(options, "Add/remove diagram elements", "OG_1200_ETO_0100_ModifyDiagram");
            AddCanExecutePolicy(options, "Linking models", "OG_1200_ETO_0110_LinkModelContainerToUteElement");
            AddCanExecutePolicy(options, "Configure external library", "OG_1200_ETO_0120_ConfigureExternalLibrary");
            AddCanExecutePolicy(options, "Modify arriving data", "OG_1200_ETO_0130_ModifyDataInSpreadsheet");
            AddCanExecutePolicy(options, "Clear execution log", "OG_1200_ETO_0140_CleanExecutionLog");
            AddCanExecutePolicy(options, "Saving processed info in repository", "OG_1200_ETO_0150_SaveInRepository");
            AddCanExecutePolicy(options, "Deleting models in model container", "OG_1200_ETO_0160_DeleteModelFromModelContainer");
            AddCanExecutePolicy(options, "Verify consistency of workflow", "OG_1200_ETO_0170_VerifyWorkflowConsistency");
            #endregion

            #region OG_1300_RemoteAccessConnectionOperations
            // OG_1300 group. It follows the same layout.
            AddCanExecutePolicy(options, "Remote Access Connection Operations", "OG_1300_RemoteAccessConnectionOperations");
            AddCanExecutePolicy(options, "Manage Merge-Sync configurations", "OG_1300_ETO_0010_ManageMergeSyncConfigurations");
            AddCanExecutePolicy(options, "Execute Merge-Sync configurations from source", "OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource");
            AddCanExecutePolicy(options, "Execute Merge-Sync configurations to source", "OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource");
            AddCanExecutePolicy(options, "Allow configure remote connection", "OG_1300_ETO_0040_AllowConfigureRemoteConnection");
            AddCanExecutePolicy(options, "Allow start SES Remote Server", "OG_1300_ETO_0050_StartRemoteServer");
            AddCanExecutePolicy(options, "Allow access to SES Remote Server configuration", "OG_1300_ETO_0060_ConfigureRemoteServer");
            AddCanExecutePolicy(options, "Allow to manage remote connections (create and edit)", "OG_1300_ETO_0070_ManageRemoteConnection");
            #endregion

            #region OG_1400_ProjectManagementOperations

            // OG_1400 names are full sentences, and their punctuation is part of the key. The
            // trailing period of the 0020 name is required when an endpoint asks for it, and it
            // reappears inside the combined names below.
            AddCanExecutePolicy(options, "Project Management Operations", "OG_1400_ProjectManagementOperations");
            AddCanExecutePolicy(options, "Allow to manage projects: create, edit and delete", "OG_1400_ETO_0010_ManageProjects");
            AddCanExecutePolicy(options, "Allow to manage project definition: structure.", "OG_1400_ETO_0020_ManageProjectDefinition");
            AddCanExecutePolicy(options, "Allow to manage project perimeter: create, edit, delete and structure definition.", "OG_1400_ETO_0030_ManagePerimeters");
            AddCanExecutePolicy(options, "Allow to open the project management", "OG_1400_ETO_0040_OpenProjects");

            #endregion

            #region OG_1500_MeasurementOperations
            
            // OG_1500 group, following the same pattern.
            AddCanExecutePolicy(options, "Measurement Operations", "OG_1500_MeasurementOperations");
            AddCanExecutePolicy(options, "Allow to manage system measure templates: create, edit and delete", "OG_1500_ETO_0010_ManageSystemMeasureTemplates");
            AddCanExecutePolicy(options, "Allow to manage module measure assignation", "OG_1500_ETO_0020_ManageModuleMeasures");
            AddCanExecutePolicy(options, "Allow to evaluate measures", "OG_1500_ETO_0030_MeasureEvaluation");

            #endregion

            #region OG_1600_SemanticSearchEngine

            // OG_1600 group. Its first operation id uses 0000, so the group id and that operation
            // id differ only in suffix.
            AddCanExecutePolicy(options, "Semantic Search Engine", "OG_1600_SemanticSearchEngine");
            AddCanExecutePolicy(options, "Search content", "OG_1600_ETO_0000_Search");
            AddCanExecutePolicy(options, "View search history", "OG_1600_ETO_0010_ViewHistorySearch");
            AddCanExecutePolicy(options, "Manage searches", "OG_1600_ETO_0020_ManageSearch");
            AddCanExecutePolicy(options, "Run indexation", "OG_1600_ETO_0030_ExecuteIndexation");

            #endregion

            #region CanExecuteMultiplePolicies

            // Combined policies take a list of ids instead of one. Their names are formed by
            // gluing single-policy names together with no separator: 'Allow to manage project
            // definition: structure.' plus 'Manage connection' gives this key. That is only a
            // naming convention; nothing derives the name from the list, so both must be kept in
            // step by hand. How the list is judged is decided by whatever handles
            // CanExecuteMultipleRequirement.
            AddCanExecuteMultiplePolicy(options, "Allow to manage project definition: structure.Manage connection",
                new List<string>()
                {
                    "OG_1400_ETO_0020_ManageProjectDefinition", "OG_0700_ETO_0040_ManageConnection"
                });

            // This extends the previous key by appending the perimeters name, and the ids are
            // listed in the same order as the joined names. Both policies exist side by side
            // because names are exact keys, not prefixes.
            AddCanExecuteMultiplePolicy(options,
                "Allow to manage project definition: structure.Manage connectionAllow to manage project perimeter: create, edit, delete and structure definition.",
                new List<string>()
                {
                    "OG_1400_ETO_0020_ManageProjectDefinition", "OG_0700_ETO_0040_ManageConnection",
                    "OG_1400_ETO_0030_ManagePerimeters"
                });
            // The bracket syntax is a collection expression targeting List<string>, the same as
            // new List<string> { … }. It joins 'View chat' and 'Manage chats'.
            AddCanExecuteMultiplePolicy(options, "View chatManage chats",
                ["OG_0950_ETO_0040_ViewChat", "OG_0950_ETO_0050_ManageChat"]);

            // It joins the two OG_0900 names, 'Show SVA (Virtual Assistant) Chat' and 'Can send
            // Message', in id order.
            AddCanExecuteMultiplePolicy(options, "Show SVA (Virtual Assistant) ChatCan send Message",
                [
                    "OG_0900_ETO_0001_ShowSVAChat", 
                    "OG_0900_ETO_0002_CanSendMessage"
                ]);
            
            // This adds View Notebooks to the two chat ids. Its name is 'View chatManage chats'
            // plus 'View Notebooks', and the list keeps the same order.
            AddCanExecuteMultiplePolicy(options, 
                "View chatManage chatsView Notebooks", 
                ["OG_0950_ETO_0040_ViewChat", 
                "OG_0950_ETO_0050_ManageChat",
                "OG_0950_ETO_0020_ViewNotebooks"]);
            
            // This is the same chat pair, with the third id being Execute AI Actions. The appended
            // name 'Execute AI Actions' is what distinguishes it from the previous key.
            AddCanExecuteMultiplePolicy(options, 
                "View chatManage chatsExecute AI Actions", 
                [
                "OG_0950_ETO_0040_ViewChat",
                "OG_0950_ETO_0050_ManageChat",
                "OG_0950_ETO_0010_ExecuteAIActions"]);

            // The combination crosses groups, pairing the OG_0950 chat ids with
            // OG_0700_ETO_0035_OpenConnection. Ids in one list need not share a group prefix.
            AddCanExecuteMultiplePolicy(options,
                "View chatManage chatsOpen connection",
                [
                    "OG_0950_ETO_0040_ViewChat",
                    "OG_0950_ETO_0050_ManageChat",
                    "OG_0700_ETO_0035_OpenConnection"
                ]);
            
            // This pairs OG_0700 with OG_0100: 'Open connection' plus 'Manage metrics set
            // baselines'.
            AddCanExecuteMultiplePolicy(options,
                "Open connectionManage metrics set baselines",
                [
                    "OG_0700_ETO_0035_OpenConnection",
                    "OG_0100_ETO_0105_ManageMetricsSetBaselines"
                ]);
            
            // Three traceability operations are joined in list order. The next policy's name is a
            // leading part of this one, and both are registered separately.
            AddCanExecuteMultiplePolicy(options,
                "Open traceability projectLoad/Unload traceability moduleOpen traceability module",
                [
                    "OG_0500_ETO_0010_OpenTraceabilityProject",
                    "OG_0500_ETO_0020_LoadUnloadTraceabilityModule",
                    "OG_0500_ETO_0025_OpenTraceabilityModule"
                ]);
            
            // It has the same first two ids as the policy above but omits the open-module id, so
            // it is a distinct and less demanding key.
            AddCanExecuteMultiplePolicy(options,
                "Open traceability projectLoad/Unload traceability module",
                [
                    "OG_0500_ETO_0010_OpenTraceabilityProject",
                    "OG_0500_ETO_0020_LoadUnloadTraceabilityModule"
                ]);
            
            // Four names are joined in the same order as the four ids: the OG_0700 open-connection
            // operation followed by three OG_0500 operations.
            AddCanExecuteMultiplePolicy(options,
                "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces",
                [
                    "OG_0700_ETO_0035_OpenConnection",
                    "OG_0500_ETO_0010_OpenTraceabilityProject",
                    "OG_0500_ETO_0020_LoadUnloadTraceabilityModule",
                    "OG_0500_ETO_0045_ManageTraces"
                ]);

            #endregion

            #endregion
        });
        
        // Returns the same collection instance so further registrations can chain after this call.
        return services;
    }

    /// <summary>
    /// Builds a single-operation policy. It is called only from the configure callback above, so it
    /// runs when the options are built.
    /// </summary>
    private static void AddCanExecutePolicy(AuthorizationOptions options, string name, string operationId)
    {
        // AddPolicy runs the builder lambda at once and stores the built policy under name,
        // replacing any policy already stored under that name.
        options.AddPolicy(name, policy =>
        {
            // Adds the deny-anonymous requirement. A policy passes only when every one of its
            // requirements succeeds, so an unauthenticated caller fails whatever the operation.
            policy.RequireAuthenticatedUser();
            // A single requirement instance is created when the policy is built and is shared by
            // every request that evaluates this policy.
            policy.AddRequirements(new CanExecuteRequirement(operationId));
        });
    }
    
    /// <summary>
    /// Builds a multi-operation policy in the same shape as AddCanExecutePolicy, passing the whole
    /// list to one requirement instead of one id.
    /// </summary>
    private static void AddCanExecuteMultiplePolicy(AuthorizationOptions options, string name, List<string> operationIds)
    {
        // As above, a repeated name replaces the earlier policy. The combined names are long
        // enough that a collision would come only from an identical concatenation.
        options.AddPolicy(name, policy =>
        {
            // This is the same authenticated-user gate as in the single-operation policy, so
            // anonymous requests fail before the list matters.
            policy.RequireAuthenticatedUser();
            // The list object given here is handed to the requirement, which is built once and
            // then shared across requests that evaluate the policy.
            policy.AddRequirements(new CanExecuteMultipleRequirement(operationIds));
        });
    }
}
