using Cake.Enums;
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Cake.Utilities;
using Core.Enums;
using Domain.Dto.Module;
using Domain.Repository.Quality;
using Domain.Services.TextConverter;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Dtos.Quality;
using Quasator.Next.Domain.Services.Quality;
using Quasator.Next.Infrastructure.Managers.Quality;
using Quasator.Next.Infrastructure.Session;
using System.Diagnostics;

namespace Quasator.Next.Infrastructure.Services.Quality
{
    /// <summary>
    /// Initializing Session Dependency 4 IQualityService
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public class QualityService(
        DatabaseManager dataBaseManager,
        ProjectManager projectManager,
        ModuleManager moduleManager,
        RequirementManager requirementManager,
        QualityManager qualityManager,
        IMetricRepository metricRepository,
        ITextConverterService textConverterService,
        ILogger<QualityService> logger
        ) : IQualityService
    {
        /// <summary>
        /// Every dependency is required. A missing one fails at construction instead of in the
        /// middle of a session call.
        /// </summary>
        private readonly ITextConverterService _textConverterService = textConverterService ?? throw new ArgumentNullException(nameof(textConverterService));
        private readonly DatabaseManager _databaseManager = dataBaseManager ?? throw new ArgumentNullException(nameof(dataBaseManager));
        private readonly ProjectManager _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
        private readonly ModuleManager _moduleManager = moduleManager ?? throw new ArgumentNullException(nameof(moduleManager));
        private readonly RequirementManager _requirementManager = requirementManager ?? throw new ArgumentNullException(nameof(requirementManager));
        private readonly QualityManager _qualityManager = qualityManager ?? throw new ArgumentNullException(nameof(qualityManager));
        private readonly IMetricRepository _metricRepository = metricRepository ?? throw new ArgumentNullException(nameof(metricRepository));
        private readonly ILogger<QualityService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

        /// <summary>
        /// Initializes the quality module for a session.
        /// </summary>
        /// <param name="session">The base Cake session.</param>
        /// <param name="moduleId">The ID of the module to initialize.</param>
        /// <returns>A Result containing a boolean indicating success or an AppError.</returns>
        public async Task<Result<bool, AppError>> InitializeQualityModule(BaseCakeSession session, int moduleId)
        {
            // Every public entry point needs the concrete session, because its QualityManager
            // holds the per-user document, project and module state.
            if (session is not SesNextSession nextSession) {
                return Result<bool, AppError>.Failure(
                    new AppError("INVALID_SESSION_TYPE", "The provided session is not of type SesNextSession."));
            }

            // 1. Get metric information from the repository
            Result<ModuleWithMetricsDto, AppError> metricResult = await _metricRepository.GetModuleWithMetrics(moduleId);

            // All three parts are needed below: Database and Project build the context, and Module
            // builds the block. A missing one stops initialization before the session state is
            // touched.
            if (!metricResult.IsSuccess || metricResult.Value?.Module == null || metricResult.Value?.Database == null || metricResult.Value?.Project == null) {
                string errorCode = "METRIC_RETRIEVAL_FAILED";
                return Result<bool, AppError>.Failure(
                    new AppError(errorCode, $"Failed to retrieve metrics for module with ID {moduleId}. Error: {metricResult.Error?.Details}"));
            }

            ModuleWithMetricsDto metricsInfo = metricResult.Value;

            // 2. Initialize the database manager and build the database context
            nextSession.QualityManager.DocumentId = moduleId;

            // The order matters. The database must exist before the project is built, the project
            // before InitProject, and InitProject before the module and InitBlock. A failure at
            // any step leaves the fields set by earlier steps in place on the session.
            nextSession.QualityManager.Database = _databaseManager.GetAuthoringDatabase(metricsInfo.Database.Id, nextSession, out int? databaseId);

            if (nextSession.QualityManager.Database == null) {
                string errorCode = "DATABASE_BUILD_FAILED";
                return Result<bool, AppError>.Failure(
                    new AppError(errorCode, $"Failed to build the authoring database for database ID {metricsInfo.Database.Id}."));
            }

            // 3. Initialize the project manager and load the project
            nextSession.QualityManager.DatabaseId = databaseId.Value;
            // The connection source is taken from the built database's server.
            nextSession.QualityManager.Database.ConnectionSource = nextSession.QualityManager.Database.Server;

            nextSession.QualityManager.Project = _projectManager.GetAuthoringProject(metricsInfo.Project.Id, nextSession, out int? projectId, out string projectCodeInSource);
            if (nextSession.QualityManager.Project == null) {
                string errorCode = "PROJECT_BUILD_FAILED";
                return Result<bool, AppError>.Failure(
                    new AppError(errorCode, $"Failed to build the authoring project for project ID {metricsInfo.Project.Id}."));
            }

            // 4. Initialize the module manager and load the module
            nextSession.QualityManager.ProjectId = projectId.Value;
            // Set the authoring repository to be in Project mode.
            nextSession.DataBaseManager.RequirementsAuthoringRepository.InitProject(RQSApp.XQA, nextSession.QualityManager.Project, updateWordIndexation: false, ignoreOldVersion: false);

            // projectCodeInSource, returned by the project step, is needed to find or create the
            // module. That makes this step depend on the project call above.
            nextSession.QualityManager.Module = _moduleManager.GetOrCreateAuthoringModule(metricsInfo.Module.Id, metricsInfo.Module.CodeInSource, projectCodeInSource, nextSession, out int? moduleIds);
            if (nextSession.QualityManager.Module == null) {
                string errorCode = "MODULE_BUILD_FAILED";
                return Result<bool, AppError>.Failure(
                    new AppError(errorCode, $"Failed to build the authoring module for block ID {metricsInfo.Module.Id}."));
            }

            // 5. Initialize the requirement manager and load the requirement
            nextSession.QualityManager.ModuleId = moduleIds.Value;
            // After setting the project, initialize the block context. This step is crucial for the calculation engine.
            // We pass dispatchEvents: false because there are no UI listeners that need to be notified during this server-side process.
            bool blockInitialized = nextSession.DataBaseManager.RequirementsAuthoringRepository.InitBlock(nextSession.Engine, nextSession.QualityManager.Module,false);
            // A false result leaves Module and ModuleId set on the session, but later calculations
            // need the block context.
            if (!blockInitialized) {
                string errorCode = "INIT_BLOCK_FAILED";
                return Result<bool, AppError>.Failure(
                    new AppError(errorCode, $"Failed to initialize QUARINOR block for module with ID {moduleId}."));
            }

            // Note: Requirement initialization is a separate step and is not part of this module initialization.
            // It can be performed as needed later using the RequirementManager.

            return Result<bool, AppError>.Success(true);
        }

        /// <summary>
        /// Calculates the quality metrics for a requirement text.
        /// </summary>
        /// <param name="session">The session context for the calculation.</param>
        /// <param name="requirementText">The text of the requirement to calculate quality for.</param>
        /// <param name="patternGroupId">The pattern group authoring runs against; -1 for none.</param>
        /// <param name="patternId">The pattern authoring runs against; -1 for none.</param>
        /// <param name="isOnlyAuthoring">Whether only the authoring step runs.</param>
        /// <returns>A Result containing the QualityResultDto on success or an AppError on failure.</returns>
        public Result<QualityResultDto, AppError> CalculateByText(BaseCakeSession session, string requirementText, int patternGroupId = -1, int patternId = -1, bool isOnlyAuthoring = false)
        {
            if (session is not SesNextSession nextSession)  {
                return Result<QualityResultDto, AppError>.Failure(
                    new AppError("INVALID_SESSION_TYPE", "The provided session is not of type SesNextSession."));
            }

            // 1. Initialize requirement:  the assistant will work with requirement and determined the state of the required
            if(nextSession.QualityManager.Requirement == null) {
                _requirementManager.Init(nextSession, requirementText);
            }

            // Init may still leave Requirement null. In that case CalculateQuality gets null and
            // returns the generic failure.
            if (nextSession.QualityManager.Requirement != null)
            {
                // This overwrites the description even right after Init, so the text passed to
                // this call is always the one scored.
                nextSession.QualityManager.Requirement.Description = requirementText; // force update description to have authoring user text.
            }

            // 2. Call the quality calculation logic
            Result<QualityResultDto, AppError> calcResult = CalculateQuality(
                nextSession.QualityManager.Requirement,
                patternGroupId,
                patternId,
                isOnlyAuthoring,
                nextSession
            );


            if (calcResult.IsSuccess) {
                // Success: The quality calculation was successful.
                return Result<QualityResultDto, AppError>.Success(calcResult.Value);
            }
            return Result<QualityResultDto, AppError>.Failure(calcResult.Error);

        }

        /// <summary>
        /// Retrieves the previously calculated quality metrics for a specific workproduct.
        /// </summary>
        /// <param name="session">The session context for the calculation.</param>
        /// <param name="workproductInternalCode">The internal code of the workproduct.</param>
        /// <returns>A Result containing the WorkproductQualityDto on success or an AppError on failure.</returns>
        public Result<WorkproductQualityDto, AppError> GetExistingQualityById(BaseCakeSession session, string workproductInternalCode)
        {
            if (session is not SesNextSession nextSession) {
                return Result<WorkproductQualityDto, AppError>.Failure(
                    new AppError("INVALID_SESSION_TYPE", "The provided session is not of type SesNextSession."));
            }

            // 1. Initialize requirement:  Just to make sure the requirement has been already initialized. If already set, it's not necessary.
            if (nextSession.QualityManager.Requirement == null) {
                _requirementManager.Init(nextSession, string.Empty);
            }

            Result<WorkproductQualityDto, AppError> calcResult = GetWorkproductQuality(nextSession.QualityManager.Requirement, workproductInternalCode, nextSession);

            if (calcResult.IsSuccess) {
                // Success: The quality calculation was successful.
                return Result<WorkproductQualityDto, AppError>.Success(calcResult.Value);
            }
            return Result<WorkproductQualityDto, AppError>.Failure(calcResult.Error);

        }

        /// <summary>
        /// Gets the quality of a workproduct
        /// </summary>
        /// <param name="requirement">The requirement of the session.</param>
        /// <param name="workproductInternalCode">The internal code of the workproduct.</param>
        /// <param name="nextSession">The session context.</param>
        private Result<WorkproductQualityDto, AppError> GetWorkproductQuality(Quarinor.Face.IRequirement requirement, string workproductInternalCode, SesNextSession nextSession)
        {
            // 3. Prepare quality result
            WorkproductQualityDto? qualityResult = null;
            string message = string.Empty;

            // A missing requirement or a blank code skips the lookup and uses the fixed retry
            // message instead.
            if (requirement != null && !string.IsNullOrWhiteSpace(workproductInternalCode)) {


                // On a false return, the out message from the quality manager becomes the error
                // text. On a true return with no evaluation, qualityResult stays null and the
                // method fails, with whatever message came back.
                if (_qualityManager.GetWorkproductQuality(nextSession, workproductInternalCode, out Quarinor.Bll.IRequirementQuality reqQuality, out message)) {
                    if (reqQuality != null)
                    {
                        if (reqQuality.CorrectnessRequirementEvaluation != null) {
                        qualityResult = new WorkproductQualityDto {
                            QualityDate = reqQuality.CorrectnessRequirementEvaluation.QualityDate,
                            GlobalQualityId = reqQuality.CorrectnessRequirementEvaluation.GlobalQualityLevelId,
                            ScoreQualityValue = reqQuality.CorrectnessRequirementEvaluation.GlobalAbsoluteValue,
                        };

                        // The count check reads
                        // CorrectnessRequirementEvaluation.MetricEvaluations, but the loop below
                        // walks reqQuality.MetricEvaluations, so the two collections decide entry
                        // and content separately.
                        if (reqQuality.CorrectnessRequirementEvaluation.MetricEvaluations?.Count > 0) {
                            // Only metrics whose QualityId is above SATISFACTORY are looked at,
                            // and of those only NOT_IMPLEMENTED or NONE are added to the result.
                            // The comparisons go by the enum's int values, so reordering or
                            // renumbering QualityModelMetricAbsoluteValue changes which metrics
                            // are reported.
                            foreach (Quarinor.Dal.MetricEvaluation metric in reqQuality.MetricEvaluations.Values.Where(mev => mev.QualityId > (int)QualityModelMetricAbsoluteValue.SATISFACTORY)) {
                                // A metric that throws while being mapped is dropped without
                                // logging or counting. The other metrics still go into the result,
                                // and NumberOfMetricsWithIssues only rises for metrics that were
                                // added.
                                try {
                                    // NumberOfMetricsWithIssues must move in step with the Add
                                    // below, so it always equals the number of MetricEvaluations
                                    // entries added here.
                                    if (metric.QualityId == (int)QualityModelMetricAbsoluteValue.NOT_IMPLEMENTED || metric.QualityId == (int)QualityModelMetricAbsoluteValue.NONE) {
                                        qualityResult.MetricEvaluations.Add(new MetricEvaluationDto {
                                            MetricName = metric.MetricName,
                                            QualityId = metric.QualityId,
                                            Score = metric.AbsoluteValue,
                                            Weight = metric.MetricPerType.NullableWeight,
                                            Description = metric.GetDescription(),
                                            Summary = metric.GetSummary(false),
                                            MetricRanges = [
                                                new() { QualityLevelId = metric.Range.qualityLevelId,
                                            QualityLevelName = metric.Range?.QualityLevelName ?? string.Empty,
                                            MetricRangeId = metric.Range.metricRangeId,
                                            NullableLowerLimit_String = metric.Range.NullableLowerLimit?.ToString(),
                                            NullableUpperLimit_String = metric.Range.NullableUpperLimit?.ToString()
                                                }
                                            ],
                                            Issues = ProcessFeatures(metric.FeaturesCollection),
                                            MetricPerTypeId = metric.MetricPerType.MetricPerTypeId
                                        });
                                        qualityResult.NumberOfMetricsWithIssues++;
                                    }
                                } catch (Exception) {

                                }
                            }

                        }
                        }
                    }
                }
                else {
                    // This keeps a failed lookup as null, so the method returns a failure carrying
                    // the manager's message.
                    qualityResult = null;
                }
            }
            else {
                message = "The code of the Requirement could not be retrieved to obtain its quality.\r\nPlease try again later.";
            }

            // Success is returned whenever the evaluation existed, even if no metric was listed.
            // In that case NumberOfMetricsWithIssues is 0.
            if (qualityResult != null) { 
                return Result<WorkproductQualityDto, AppError>.Success(qualityResult);
            }

            return Result<WorkproductQualityDto, AppError>.Failure(
                new AppError("QUALITY_CALCULATION_FAILED", message));

        }

        /// <summary>
        /// Extracts all the issues from FeaturesCollection, splitting by semicolons and combining them into a clean list.
        /// </summary>
        private List<string>? ProcessFeatures(List<string>? featuresCollection)
        {
            List<string>? allIssues = null;
            // Returns null, not an empty list, for a null or empty collection. With entries
            // present it returns a list, possibly empty. For example, "a;;b" and " " give ["a",
            // "b"].
            if (featuresCollection?.Count > 0) {
                allIssues = [];
                foreach (string featureString in featuresCollection) {
                    if (!string.IsNullOrWhiteSpace(featureString)) {
                        // Split by semicolon and add each non-empty part to the issues list
                        string[] splitIssues = featureString.Split(';');
                        // Split never returns null or an empty array, so this check always passes.
                        // Blank pieces are removed by the Where filter.
                        if (splitIssues != null && splitIssues.Length > 0) {
                            allIssues.AddRange(splitIssues.Where(x => !string.IsNullOrWhiteSpace(x)));
                        }
                    }
                }
            }
            return allIssues;

        }

        /// <summary>
        /// Calculates the quality metrics for a given set of input and returns the result.
        /// </summary>
        private Result<QualityResultDto, AppError> CalculateQuality(
            Quarinor.Face.IWorkproductInformation requirement,
            int patternGroupId,
            int patternId,
            bool isOnlyAuthoring,
            SesNextSession session)
        {

            // The requirement description may hold markup, so it is turned into plain text before
            // scoring. Types below always reports "PLAIN TEXT" for both header and text to match
            // this.
            string requirementText = _textConverterService.ConvertToPlainText(requirement?.Description);
            if(requirementText != null) { 
                var workingLanguage = session?.Engine?.WorkingLanguage;
                // A trailing space is added for every working language except Japanese, and when
                // the working language is unknown nothing is added. The authoring calculation then
                // sees the text with that space, so results for the same words can differ by
                // language.
                if (workingLanguage != null && !workingLanguage.IsJapanese) { 
                    requirementText = requirementText + @" "; } 
                    }

            string headerText = _textConverterService.ConvertToPlainText(requirement?.Header);

            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // If the rules needed by the quality calculation have not been loaded, load them
            if (!(session.Engine).IsRBSContentLoadedforXQA) { 
                Cake.Engine.RBS_Rule.LoadAllRBSRulesForXQA(session.Engine);
            }

            // Empty text is never sent to the calculation and falls through to the generic
            // failure. This also covers a requirement that is still null.
            if (session != null && !string.IsNullOrEmpty(requirementText)) {
               if(_qualityManager.AuthorAndCalculateQuality(session, requirementText, headerText,
                    out var features, out var absoluteQualityValue, out var globalQualityId,
                    out var queryPossibleElements, out var possibleElementsRaw, out var nextPossibleElements,
                    out var matchingPatterns, out var matchingState, out var nextPossibleTerms, out string matchedPath, out var matchedPatterns,
                    patternGroupId, patternId, isOnlyAuthoring))
                {
                    // The stopwatch is stopped only on success. On failure the elapsed time is
                    // discarded, so Time reflects one full successful calculation, including any
                    // rule loading done above.
                    stopwatch.Stop();

                var result = new QualityResultDto {
                    Quality = new QualityMetricsDto {
                        FeaturesByMetric = features,
                        GlobalQualityId = globalQualityId,
                        AbsoluteQualityValue = absoluteQualityValue
                    },
                    Authoring = new AuthoringResultDto {
                        MatchedPath = matchedPath,
                        MatchedPatterns = matchedPatterns,
                        NextPossibleElements = nextPossibleElements,
                        NextPossibleTerms = nextPossibleTerms ?? [],
                        MatchingPatterns = matchingPatterns,
                        MatchingState = matchingState
                    },
                    Types = new TypesInfoDto {
                        Header = "PLAIN TEXT",
                        Text = "PLAIN TEXT"
                    },
                    Time = stopwatch.Elapsed.TotalMilliseconds
                };

                if (result.Quality.FeaturesByMetric != null) {
                    // Only metrics whose Quality string equals "Baja", "Media" or "Medio" are
                    // kept. The match is exact and case-sensitive, so any other label or spelling
                    // is left out of the returned features.
                    result.Quality.FeaturesByMetric = [.. result.Quality.FeaturesByMetric.Where(m => m.Quality == "Baja" || m.Quality == "Media" || m.Quality == "Medio")];
                }

                return Result<QualityResultDto, AppError>.Success(result);

                }
            }
            return Result<QualityResultDto, AppError>.Failure(
                   new AppError("QUALITY_CALCULATION_FAILED", "An error occurred while calculating quality metrics. Please check the input data and try again."));
        }
    }
}
