/*
 * Exposes the "quality" API endpoints. Each action takes the per-request session from HttpContext
 * and passes work to a quality service or to the metric, quality and workproduct repositories. The
 * session's QualityManager holds the module state. "init" sets it up on request, and "calculate"
 * refuses to run until it reports initialized. The metricsByDocument and element actions
 * initialize it on demand for the requested module before they read. Repository reads pass the
 * current user's access level, and their failures become 404. Service failures become 400, and
 * service result objects are written with Newtonsoft reference preservation.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Dto.Quality;
using Domain.Repository.Mappeable.Document;
using Domain.Repository.Quality;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos.Quality;
using Quasator.Next.Domain.Services.Quality;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;


namespace Quasator.Next.Services.Controllers.Quality
{
    /// <summary>
    /// Controls the API methods for Quality.
    /// </summary>
    [ApiController]
    [Route("quality")]
    [Authorize]
    public class QualityController : ControllerBase
    {
        /// <summary>
        /// All five dependencies are injected and null-checked in the constructor, so no action has
        /// to guard against a null one.
        /// </summary>
        private readonly IQualityService _qualityService;
        private readonly IQualityRepository _qualityRepository;
        private readonly IMetricRepository _metricRepository;
        private readonly IWorkproductRepository _workproductsRepository;
        private readonly ILogger<QualityController> _logger;

        /// <summary>
        /// Throws ArgumentNullException for the first null dependency, so a missing registration
        /// fails when the controller is built rather than inside a request.
        /// </summary>
        public QualityController(
            IQualityService qualityService, IQualityRepository qualityRepository, IMetricRepository metricRepository, IWorkproductRepository workproductsRepository,
            ILogger<QualityController> logger)
        {
            _qualityService = qualityService ?? throw new ArgumentNullException(nameof(qualityService));
            _qualityRepository = qualityRepository ?? throw new ArgumentNullException(nameof(qualityRepository));
            _metricRepository = metricRepository ?? throw new ArgumentNullException(nameof(metricRepository));
            _workproductsRepository = workproductsRepository ?? throw new ArgumentNullException(nameof(workproductsRepository));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Initializes the session's quality module for the given code. moduleCodeInSas is a simple
        /// type with no route token, so it binds from the query string. On failure the error code
        /// and details go out as two separate fields, whereas calculate joins them into one
        /// message.
        /// </summary>
        [HttpPost("init")]
        public async Task<IActionResult> InitializeQualityModule(int moduleCodeInSas)
        {
            var session = HttpContext.GetSession();
            var result = await _qualityService.InitializeQualityModule(session, moduleCodeInSas);
            if (result.IsSuccess)
            {
                return Ok(new { result = result.Value});
            }
            return BadRequest(new { message = (result.Error.Code), error = (result.Error.Details) });
        }

        /// <summary>
        /// Scores the request text against the module already initialized in the session. The
        /// CalculateByTextRequest record is a complex type, so it binds from the JSON body.
        /// </summary>
        [HttpPost("calculate")]
        [ProducesResponseType(typeof(QualityResultDto), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [Authorize(Policy = "Assess quality")]
        public IActionResult CalculateQualityMetrics(CalculateByTextRequest request)
        {
            var session = HttpContext.GetSession();
            // IsInitialized is asked with a null module id here, while the document endpoints pass
            // a concrete moduleId.
            if (!session.QualityManager.IsInitialized(default(int?)))
            {
                return BadRequest(new { message = "Quality module is not initialized for the specified module code in SAS." });
            }
            // A pattern group or pattern left out of the request is none (-1).
            var result = _qualityService.CalculateByText(session, request.text, request.patternGroupId ?? -1, request.patternId ?? -1, request.isOnlyAuthoring ?? false);
            if (result.IsSuccess)
            {
                // Content sends this string unchanged, so these settings apply instead of the
                // framework's default serializer. With PreserveReferencesHandling.Objects each
                // object gets an "$id", and later occurrences of the same instance become a
                // "$ref". A shared or cyclic graph is therefore written once instead of repeated
                // or looping.
                var json = JsonConvert.SerializeObject(result.Value, new JsonSerializerSettings
                {
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects
                });
                return Content(json, "application/json");
            }
            return BadRequest(new { message = (result.Error.Code + ": " + result.Error.Details) });
        }

        /// <summary>
        /// Lists modules that have metrics, filtered by the current user's access level. Any
        /// repository failure returns 404 with the error object as the body.
        /// </summary>
        [HttpGet("modulesWithMetrics")]
        [Authorize(Policy = "Open connectionManage metrics set baselines")]
        public async Task<IActionResult> GetModulesWithMetrics()
        {
            var session = HttpContext.GetSession();

            var result = await _metricRepository.GetModulesWithMetrics(session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }
            else
            {
                return NotFound(result.Error);
            }
        }

        /// <summary>
        /// Follows the same flow as modulesWithMetrics but calls GetModulesIdsWithMetrics; the
        /// shape of the returned data comes from the repository.
        /// </summary>
        [HttpGet("modulesWithIdsMetrics")]
        [Authorize(Policy = "Open connectionManage metrics set baselines")]
        public async Task<IActionResult> GetModulesWithIdsMetrics()
        {
            var session = HttpContext.GetSession();

            var result = await _metricRepository.GetModulesIdsWithMetrics(session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }
            else
            {
                return NotFound(result.Error);
            }
        }

        /// <summary>
        /// The ":int" constraint means a non-numeric segment does not match this action at all, so
        /// routing answers 404 before the repository is called.
        /// </summary>
        [HttpGet("moduleWithMetrics/{moduleId:int}")]
        [Authorize(Policy = "Open connectionManage metrics set baselines")]
        public async Task<IActionResult> GetModuleWithMetrics(int moduleId)
        {
            var session = HttpContext.GetSession();

            var result = await _metricRepository.GetModuleWithMetrics(moduleId, session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }
            else
            {
                return NotFound(result.Error);
            }
        }

        /// <summary>
        /// Needs only the "Open connection" policy and returns the requisites quality for one
        /// module, with failures mapped to 404 like the metric reads.
        /// </summary>
        [HttpGet("requisitesQuality/{moduleId:int}")]
        [Authorize(Policy = "Open connection")]
        public async Task<IActionResult> GetRequisitesQualityByModuleId(int moduleId)
        {
            var session = HttpContext.GetSession();

            var result = await _qualityRepository.GetRequisitesQualityByModuleId(moduleId, session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }
            else
            {
                return NotFound(result.Error);
            }
        }

        [HttpGet("metricsByDocument/{moduleId:int}")]
        [Authorize(Policy = "Manage metrics set baselines")]
        public async Task<IActionResult> GetMetricsByBlockId(int moduleId)
        {
            var session = HttpContext.GetSession();

            // Initializes only when the session is not already initialized for this moduleId. A
            // repeated call for the same module skips the service call.
            if (!session.QualityManager.IsInitialized(moduleId))
            {
                var initResult = await _qualityService.InitializeQualityModule(session, moduleId);
                if (!initResult.IsSuccess)
                {
                    // The error object is concatenated, so its string form is what the client
                    // sees.
                    return BadRequest(new { message = "Failed to initialize quality module: " + initResult.Error });
                }
            }

            // Reads with the module id held by the QualityManager, not the route value, after the
            // check above has run.
            var result = await _metricRepository.GetMetricsByBlockId(session.QualityManager.ModuleId, session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }
            else
            {
                return NotFound(result.Error);
            }
        }

        [HttpGet("element/{workproductId:int}")]
        [ProducesResponseType(typeof(WorkproductQualityDto), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [Authorize(Policy = "Open connectionManage metrics set baselines")]
        public async Task<IActionResult> GetQualityByDocument(int moduleId, int workproductId)
        {
            var session = HttpContext.GetSession();
            var accessLevel = session.AccessLevelForCurrentUser;

            // Uses the same lazy initialization as metricsByDocument, so this endpoint works
            // without a prior call to "init".
            if (!session.QualityManager.IsInitialized(moduleId))
            {
                var initResult = await _qualityService.InitializeQualityModule(session, moduleId);
                if (!initResult.IsSuccess)
                {
                    return BadRequest(new { message = "Failed to initialize quality module: " + initResult.Error });
                }
            }

            // Resolves the workproduct id to its physical name, which is the key
            // GetExistingQualityById expects. A failed lookup returns 400 here, unlike the 404
            // used by the metric reads.
            var docResult = await _workproductsRepository.GetPhysicalNameByWorkproductId(workproductId, accessLevel);

            if (!docResult.IsSuccess)
            {
                return BadRequest(new { message = docResult.Error.ToString() });
            }

            // Looks up the stored quality for that document through the session's quality state,
            // using the physical name found above.
            var result = _qualityService.GetExistingQualityById(session, docResult.Value);
            if (result.IsSuccess)
            {
                // Uses the same reference-preserving serialization as calculate, so both endpoints
                // return object graphs in the same "$id"/"$ref" form.
                var json = JsonConvert.SerializeObject(result.Value, new JsonSerializerSettings
                {
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects
                });
                return Content(json, "application/json");
            }
            // Code and details are joined as "code: details" into a single message, matching the
            // calculate endpoint's error format.
            return BadRequest(new { message = (result.Error.Code + ": " + result.Error.Details) });
        }

        /// <summary>
        /// Calculates quality metrics by text.
        /// </summary>
        /// <param name="patternGroupId">The pattern group id.</param>
        /// <param name="patternId">The pattern id.</param>
        /// <param name="isOnlyAuthoring">Whether or not to use only authoring quality.</param>
        /// <param name="text">The text from which to calculate the quality metrics.</param>
        public record CalculateByTextRequest
        (
            int? patternGroupId,
            int? patternId,
            bool? isOnlyAuthoring,
            string text
        );
    }
}
