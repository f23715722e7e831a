/*
 * Lets the model score a requirement draft and list the quality metrics available, both through
 * the quality manager held on the current session. Each method first requires a session and a
 * module ID from the base class. If the manager reports it is not ready, the method initialises
 * the session's quality module through the quality service, and only then calculates or queries.
 * Failures come back as text or as JSON with an error field instead of exceptions.
 */
using Quasator.Next.Domain.Services.Quality;
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Constants;
using Domain.Dto.Cake;
using Domain.Dto.Quality;
using Domain.Repository.Mappeable.Document;
using Domain.Repository.Quality;
using Newtonsoft.Json;
using Quasator.Next.Domain.Dtos.Quality;
using System.ComponentModel;
using Quasator.Next.Infrastructure.Session;
using Microsoft.SemanticKernel;
using Microsoft.SemanticKernel.ChatCompletion;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Plugins
{
    public class QualityPlugin : BasePlugin
    {
        private readonly IQualityService _qualityService;
        private readonly IMetricRepository _metricRepository;
        private readonly IQualityRepository _qualityRepository;

        /// <summary>
        /// All three services are mandatory, and a null one throws ArgumentNullException at
        /// construction.
        /// </summary>
        public QualityPlugin(
            IQualityService qualityService,
            IMetricRepository metricRepository,
            IQualityRepository qualityRepository)
        {
            _qualityService = qualityService ?? throw new ArgumentNullException(nameof(qualityService));
            _metricRepository = metricRepository ?? throw new ArgumentNullException(nameof(metricRepository));
            _qualityRepository = qualityRepository ?? throw new ArgumentNullException(nameof(qualityRepository));
        }

        [KernelFunction]
        [Description("Calculates quality metrics for a REQUIREMENT TEXT provided directly (not from a stored workproduct). Use this when the user provides a requirement draft and asks to ASSESS, EVALUATE, CHECK, or SCORE its QUALITY. Returns detailed metrics including ambiguity, completeness, testability, and other quality dimensions.")]
        public async Task<string> CalculateQuality(
            [Description("The full requirement text to analyze for quality.")] string requirementText)
        {
            if (string.IsNullOrWhiteSpace(requirementText))
            {
                return "Text is required to calculate quality metrics.";
            }

            // Session is read into a local for the null check and the calculation below.
            var nextSession = Session;
            if (nextSession == null)
            {
                return "Quality calculation failed: missing or invalid session context.";
            }

            if (!ModuleId.HasValue)
            {
                return "Quality calculation failed: missing module context.";
            }

            // Initialisation runs lazily, only when the manager is not ready, and here the
            // readiness check is asked with null rather than a module ID. An initialisation error
            // ends the call with its code and details.
            if (!nextSession.QualityManager.IsInitialized(null))
            {
                var initResult = await _qualityService.InitializeQualityModule(this.Session, ModuleId.Value);
                if (!initResult.IsSuccess)
                {
                    return $"Failed to initialize quality module: {initResult.Error.Code}: {initResult.Error.Details}. No metrics are available.";
                }
            }

            // Calculation is synchronous and works on the same session object that was just
            // checked and, if needed, initialised.
            var result = _qualityService.CalculateByText(nextSession, requirementText);
            if (!result.IsSuccess)
            {
                return result.Error.Code + ": " + result.Error.Details;
            }

            // PreserveReferencesHandling.Objects makes Newtonsoft write $id/$ref markers, so an
            // object shared within the result is written once and reference cycles do not make
            // serialisation fail.
            return JsonConvert.SerializeObject(result.Value, new JsonSerializerSettings
            {
                PreserveReferencesHandling = PreserveReferencesHandling.Objects
            });
        }

        [KernelFunction]
        [Description("Lists all quality metrics and indicators available in the system for the current module context. Use this when the user asks what METRICS, INDICATORS, or QUALITY CHECKS are available for evaluating requirements. Returns metric definitions including names, descriptions, and quality level ranges.")]
        public async Task<string> ListQualityMetrics()
        {
            // Every exit returns JSON containing a metrics array, empty on error, so the model
            // gets one shape whether the call succeeds or not.
            var nextSession = Session;
            if (nextSession == null)
            {
                return JsonConvert.SerializeObject(new { error = "Missing session context.", metrics = Array.Empty<object>() });
            }

            if (!ModuleId.HasValue)
            {
                return JsonConvert.SerializeObject(new { error = "Missing module context.", metrics = Array.Empty<object>() });
            }

            // Unlike CalculateQuality, readiness is checked for this specific module ID before
            // initialising.
            if (!nextSession.QualityManager.IsInitialized(ModuleId.Value))
            {
                var initResult = await _qualityService.InitializeQualityModule(this.Session, ModuleId.Value);
                if (!initResult.IsSuccess)
                {
                    return JsonConvert.SerializeObject(new { error = "Failed to initialize quality module.", metrics = Array.Empty<object>() });
                }
            }

            // After initialisation, metrics are fetched by the manager's ModuleId rather than the
            // plugin's own, and the user's access map goes with the query.
            var result = await _metricRepository.GetMetricsByBlockId(nextSession.QualityManager.ModuleId, this.Session.AccessLevelForCurrentUser);
            if (!result.IsSuccess)
            {
                return JsonConvert.SerializeObject(new { error = "Failed to retrieve metrics.", metrics = Array.Empty<object>() });
            }

            // moduleId is the nullable base-class value, which the checks above have already shown
            // to be set.
            return JsonConvert.SerializeObject(new { moduleId = ModuleId, metrics = result.Value });
        }
    }
}
