/*
 * Serves the "workproducts" HTTP endpoints, which read, create, update and delete workproducts and
 * also serve property images, HTML descriptions and binary snapshots. Each action reads the
 * session from HttpContext and passes the current user's access level to the repository or the
 * document properties service. Many actions first fetch a rich capability and pass null on in its
 * place when that lookup fails. Repository results carry IsSuccess, Value and Error, which map to
 * Ok or to NotFound/BadRequest. Most successful results pass through InternalPropertiesUtils
 * before they are returned, and create, update, description update and delete then publish a
 * WorkproductChangedEvent through MediatR.
 */
using Domain.Dto.Cake;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Domain.Repository.Mappeable.Document;
using Domain.Services.PropertiesGlossary;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SRL.Mappings.Core;
using Quasator.Next.Domain.Dtos.Workproduct;
using Quasator.Next.Domain.Events;
using Quasator.Next.Domain.Services.Properties;
using Quasator.Next.Domain.Services.Document;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Utilities;
using System.Linq;
using RichTextManager.Capabilities;
using Cake.Next.Domain.Core;

namespace Quasator.Next.Services.Controllers.Document;

/// <summary>
/// The class-level Authorize requires an authenticated caller for every action, and each action
/// adds its own named policy on top of that.
/// </summary>
[ApiController]
[Authorize]
[Route("workproducts")]
public class WorkproductController : ControllerBase
{
    /// <summary>
    /// Caps the raw id count in GetHtmlDescriptionsByIds. The cap is checked before filtering and
    /// deduplication, so 101 ids are rejected even if most of them are duplicates.
    /// </summary>
    private const int MaxDescriptionsBatchSize = 100;

    /// <summary>
    /// Only GetById uses this, to build grouped and native property lists from the artifact type.
    /// </summary>
    private readonly IPropertyGroupConfigurationService _propertyGroupConfigurationService;
    private readonly IWorkproductRepository _workproductRepository;
    /// <summary>
    /// Resolves rich capabilities by workproduct id or module id. The result goes to repository
    /// calls, and a failed lookup becomes null rather than an error response.
    /// </summary>
    private readonly ICapabilitiesService _capabilitiesService;
    /// <summary>
    /// Publishes WorkproductChangedEvent, but only after a repository write has succeeded.
    /// </summary>
    private readonly IMediator _mediator;
    private readonly ILogger<WorkproductController> _logger;
    /// <summary>
    /// Used for meta parsing, for stripping image meta values, and for fetching raw image bytes.
    /// </summary>
    private readonly IDocumentPropertiesService _documentPropertiesService;

    /// <summary>
    /// Every dependency is null-checked, so a missing registration throws ArgumentNullException
    /// when the controller is built rather than on the first request.
    /// </summary>
    public WorkproductController(IWorkproductRepository repository,
        IPropertyGroupConfigurationService propertyGroupConfigurationService,
        ICapabilitiesService capabilitiesService,
        IMediator mediator,
        IDocumentPropertiesService documentPropertiesService,
        ILogger<WorkproductController> logger)
    {
        _propertyGroupConfigurationService = propertyGroupConfigurationService ?? throw new ArgumentNullException(nameof(propertyGroupConfigurationService));
        _workproductRepository = repository ?? throw new ArgumentNullException(nameof(repository));
        _capabilitiesService = capabilitiesService ?? throw new ArgumentNullException(nameof(capabilitiesService));
        _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
        _documentPropertiesService = documentPropertiesService ?? throw new ArgumentNullException(nameof(documentPropertiesService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }
    /// <summary>
    /// The GET variant takes properties from the query string. Unlike the POST variant, it does no
    /// moduleId range check and does not call ParseMetas on the result.
    /// </summary>
    [HttpGet("module/{moduleId}")]
    [Authorize(Policy = "Open connection")]
    public IActionResult GetWpsByModuleId(int moduleId, [FromQuery] List<string>? properties)
    {
        _logger.LogDebug("Received request for GetWpsByModuleId with moduleId {ModuleId} and properties {Properties}", moduleId, properties);
        var session = HttpContext.GetSession();
        // Drops blank entries, trims the rest and removes duplicates without regard to case,
        // keeping the first occurrence. For example, [" Status", "status", ""] becomes ["Status"].
        // A null query list stays null and goes to the repository as a null filter.
        List<string>? sanitizedProperties = properties?
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .Select(p => p.Trim())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
        // The repository task is waited on synchronously through Result, since this action is not
        // async.
        var wps = _workproductRepository.GetWorkproductsByModuleId(moduleId, new WorkproductQueryOptions
        {
            ModuleAccessLevel = session.AccessLevelForCurrentUser,
            MetaPropertyFilter = sanitizedProperties
        }).Result;

        // Any repository failure maps to 404, whatever kind of error it is.
        return wps.IsSuccess
            ? this.Ok(wps.Value)
            : this.NotFound(wps.Error);
    }

    [HttpPost("module/{moduleId}")]
    [ProducesResponseType(typeof(IEnumerable<object>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open connection")]
    public IActionResult GetWpsByModuleIdPost(int moduleId, [FromBody] ModuleWorkproductsRequest? request)
    {
        _logger.LogDebug("Received request for GetWpsByModuleId with moduleId {ModuleId} and properties {Properties}", moduleId, request?.Properties);

        // Ids below 1 are rejected before the session or the repository is touched.
        if (moduleId < 1)
        {   
            _logger.LogWarning("Invalid moduleId {ModuleId} in GetWpsByModuleIdPost", moduleId);
            return this.BadRequest(new { message = "Module id must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        
        // Uses the same sanitising as the GET variant. A null request or a null Properties list
        // yields a null filter.
        var sanitizedProperties = request?.Properties?
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .Select(p => p.Trim())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
        
        var wps = _workproductRepository.GetWorkproductsByModuleId(moduleId, new WorkproductQueryOptions
        {
            ModuleAccessLevel = session.AccessLevelForCurrentUser,
            MetaPropertyFilter = sanitizedProperties
        }).Result;

        if (wps.IsSuccess)
        {
            // The root id comes from the first workproduct only, and every returned item is parsed
            // against that root. A null or empty list leaves rootId null, which skips ParseMetas
            // but still returns Ok.
            var rootId = wps.Value?.FirstOrDefault()?.RootId;
            if (rootId.HasValue)
            {
                // Value cannot be null here, because rootId only has a value when the list had a
                // first element.
                InternalPropertiesUtils.ParseMetas(session, _documentPropertiesService, rootId.Value, wps.Value!);
            }

            return this.Ok(wps.Value);
        }

        return this.NotFound(wps.Error);
    }

    /// <summary>
    /// Returns workproducts by their CakeCodes (row codes).
    /// Accepts 1 to N ids per request.
    /// </summary>
    /// <param name="ids">List of CakeCodes to look up.</param>
    /// <returns>Found workproducts.</returns>
    [HttpPost("ids")]
    [ProducesResponseType(typeof(IEnumerable<object>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open connection")]
    public IActionResult GetWpsByIds([FromBody] List<int> ids)
    {
        // A null body or an empty list gets a 400. No upper limit or deduplication is applied
        // here; the ids go to the repository as given.
        if (ids == null || ids.Count == 0)
        {
            return this.BadRequest(new { message = "At least one id must be provided." });
        }

        var session = HttpContext.GetSession();

        var wps = _workproductRepository.GetWorkproductsByCodes(ids, new WorkproductQueryOptions
        {
            ModuleAccessLevel = session.AccessLevelForCurrentUser
        }).Result;

        if (wps.IsSuccess)
        {
            // Image meta values are removed from the listed workproducts before serialization.
            // This overload takes no root id.
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, wps.Value);
        }

        return wps.IsSuccess ? this.Ok(wps.Value) : this.NotFound(wps.Error);
    }

    [HttpGet("{wpId}")]
    [Authorize(Policy = "Open connection")]
    public async Task<IActionResult> GetById(int wpId)
    {
        var session = this.HttpContext.GetSession();

        // This lookup runs before the workproduct load. A failed lookup does not abort the
        // request; it only leaves RichCapability null.
        var richCapabilityResult = await this._capabilitiesService.GetRichCapabilitiesByWorkproductId(wpId);

        // IncludeMetas and LoadDescription are set so the metas and the description that the
        // grouping below relies on are loaded.
        var wpData = await this._workproductRepository.GetFullWorkproductById(wpId, new WorkproductQueryOptions
        {
            ModuleAccessLevel = session.AccessLevelForCurrentUser,
            IncludeMetas = true,
            LoadDescription = true,
            RichCapability = richCapabilityResult.IsSuccess ? richCapabilityResult.Value : null
        });

        if (wpData.IsSuccess)
        {
            var rootId = wpData.Value.RootId;

            // Metas are parsed first and then stripped of image values, so the returned DTO
            // carries parsed metas without the image payloads.
            InternalPropertiesUtils.ParseMetas(session, _documentPropertiesService, rootId, wpData.Value);
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, rootId, wpData.Value);

            var resultDto = new WorkproductFullDtoWithGroupsDto(wpData.Value);
            var nativeProperties = new List<string>();

            // Grouped and native properties are only filled in when the artifact type is known.
            // Otherwise nativeProperties stays empty and GroupedProperties keeps whatever the DTO
            // constructor gave it.
            if (resultDto.Workproduct?.ArtifactTypeJC != null)
            {
                resultDto.GroupedProperties = this._propertyGroupConfigurationService
                    .GetPropertyGroupConfigurationsByArtifactJC(resultDto.Workproduct.ArtifactTypeJC.Value);

                nativeProperties = this._propertyGroupConfigurationService
                    .GetNativePropertiesByArtifactJC(resultDto.Workproduct.ArtifactTypeJC.Value);
            }

            // A HashSet gives constant-time lookups in the filter below.
            var propertiesInGroups = resultDto.GroupedProperties.SelectMany(g => g.Properties).ToHashSet();
            var group = new PropertyGroupConfig { GroupName = "Source Properties" };
            // "Source Properties" collects meta tags that are neither native nor already in a
            // group. With metas [A, B, C], native [A] and a group holding B, the result is [C].
            // Null metas give null Properties, and repeated tags are kept.
            group.Properties = resultDto.Workproduct?.Metas?
                .Where(p => !nativeProperties.Contains(p.Tag) && !propertiesInGroups.Contains(p.Tag))
                .Select(a => a.Tag)
                .ToArray();

            // The extra group is only added when it has at least one tag, so clients never see an
            // empty "Source Properties" group.
            if (group.Properties is not null && group.Properties.Length != 0)
            {
                resultDto.GroupedProperties.Add(group);
            }

            return this.Ok(resultDto);
        }

        // A failed load, whether from an unknown id or denied access, returns 404.
        return this.NotFound(wpData.Error);

    }

    /// <summary>
    /// Retorna la imagen asociada a una propiedad imagen de un work product.
    /// </summary>
    [HttpGet]
    [Route("{wpId}/property-image")]
    [Authorize(Policy = "Edit requirement from Engineering Studio")]
    public async Task<IActionResult> GetPropertyImage(int wpId, [FromQuery] string propertyTag)
    {
        // Ids of zero or below and blank tags are rejected before any lookup.
        if (wpId <= 0 || string.IsNullOrWhiteSpace(propertyTag))
        {
            return this.BadRequest(new { message = "A valid workproduct ID and property tag are required." });
        }

        var session = this.HttpContext.GetSession();

        // Fetches the stored bytes for one image property, filtered by the caller's access level.
        var imageResult = await this._documentPropertiesService.GetImageValueByMetaTagAndWpId(
            wpId,
            propertyTag,
            session.AccessLevelForCurrentUser);

        if (!imageResult.IsSuccess)
        {
            return this.NotFound(imageResult.Error);
        }

        var imageData = imageResult.Value;
        // A successful lookup that yields no bytes is still treated as not found.
        if (imageData == null || imageData.Length == 0)
        {
            return this.NotFound(new { message = "Property image not available." });
        }

        // The content type is taken from the leading bytes of the data, not from stored metadata.
        // Data that is not recognised returns 400 rather than a generic binary file.
        if (!TryGetImageContentType(imageData, out var contentType))
        {
            return this.BadRequest(new { message = "Property image has an unsupported format." });
        }

        // The bytes are sent with the detected MIME type so browsers can render them inline.
        return this.File(imageData, contentType);
    }

    /// <summary>
    /// Returns full HTML descriptions for the specified workproduct ids in one request.
    /// </summary>
    /// <param name="moduleId">Module identifier.</param>
    /// <param name="ids">Workproduct ids.</param>
    /// <returns>Dictionary of workproduct id to full HTML description.</returns>
    [HttpGet("descriptions")]
    [ProducesResponseType(typeof(object), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open connection")]
    public async Task<IActionResult> GetHtmlDescriptionsByIds(int moduleId, [FromQuery] List<int>? ids)
    {
        // The checks run in this order: module id, then presence, then batch size, then validity
        // after filtering.
        if (moduleId < 1)
        {
            return this.BadRequest(new { message = "Module id must be greater than 0." });
        }

        if (ids == null || ids.Count == 0)
        {
            return this.BadRequest(new { message = "At least one workproduct id must be provided." });
        }

        if (ids.Count > MaxDescriptionsBatchSize)
        {
            return this.BadRequest(new { message = $"A maximum of {MaxDescriptionsBatchSize} ids is allowed per request." });
        }

        // Filtering runs after the size check. For example, [5, 5, -1] passes the cap and becomes
        // [5], while [0, -2] becomes empty and gets 400.
        ids = ids.Where(id => id > 0).Distinct().ToList();
        if (ids.Count == 0)
        {
            return this.BadRequest(new { message = "At least one valid workproduct id must be provided." });
        }
        var session = this.HttpContext.GetSession();
        // Capabilities here are resolved by module id, not by workproduct id, because all
        // requested descriptions belong to one module.
        var richCapabilityResult = await this._capabilitiesService.GetRichCapabilitiesByModuleId(moduleId);
        var descriptionsResult = await this._workproductRepository.GetHtmlDescriptionsByIds(
            moduleId,
            ids,
            richCapabilityResult.IsSuccess ? richCapabilityResult.Value : null,
            session.AccessLevelForCurrentUser);

        // On success the value is the id-to-description map produced by the repository.
        return descriptionsResult.IsSuccess
            ? this.Ok(descriptionsResult.Value)
            : this.NotFound(descriptionsResult.Error);
    }

    /// <summary>
    /// Attempts to resolve the image type based on known file signatures.
    /// </summary>
    /// <param name="imageData">Binary data retrieved for the image.</param>
    /// <param name="contentType">Identified MIME type if the format is supported.</param>
    /// <returns>True when the format is supported; otherwise false.</returns>
    private static bool TryGetImageContentType(byte[] imageData, out string contentType)
    {
        // PNG signature: 89 50 4E 47 0D 0A 1A 0A
        if (imageData.Length >= 8 &&
            imageData[0] == 0x89 &&
            imageData[1] == 0x50 &&
            imageData[2] == 0x4E &&
            imageData[3] == 0x47 &&
            imageData[4] == 0x0D &&
            imageData[5] == 0x0A &&
            imageData[6] == 0x1A &&
            imageData[7] == 0x0A)
        {
            // Each condition checks the length before indexing, so arrays that are too short fall
            // through to the next check rather than throwing. PNG is tested first, then JPEG, then
            // GIF.
            contentType = "image/png";
            return true;
        }

        // JPEG signature: FF D8 FF
        if (imageData.Length >= 3 &&
            imageData[0] == 0xFF &&
            imageData[1] == 0xD8 &&
            imageData[2] == 0xFF)
        {
            contentType = "image/jpeg";
            return true;
        }

        // GIF signatures: "GIF87a" / "GIF89a"
        if (imageData.Length >= 6 &&
            imageData[0] == 0x47 &&
            imageData[1] == 0x49 &&
            imageData[2] == 0x46 &&
            imageData[3] == 0x38 &&
            (imageData[4] == 0x37 || imageData[4] == 0x39) &&
            imageData[5] == 0x61)
        {
            contentType = "image/gif";
            return true;
        }

        // This is reached when none of the three signatures match, including for arrays under
        // three bytes. The out parameter must still be assigned, so it is set to empty.
        contentType = string.Empty;
        return false;
    }

    [HttpPost]
    [Authorize(Policy = "Add requirement from Engineering Studio")]
    public async Task<IActionResult> Create([FromBody] CreateWorkproductRequest request)
    {
        // The session supplies both the user name and the access level used for the write and for
        // the event.
        var session = HttpContext.GetSession();

        // RootArtifactId is used as the module id for the capability lookup.
        var richCapabilityResult = await this._capabilitiesService.GetRichCapabilitiesByModuleId(request.RootArtifactId);

        // SesUser is passed with the null-forgiving operator, while the event below falls back to
        // "Unknown" when it is null.
        var wp = await _workproductRepository.CreateWorkproduct(
            request.Name,
            request.Description,
            request.RootArtifactId,
            request.Properties,
            request.CodeInSource,
            request.ParentId,
            request.ArtifactType,
            richCapabilityResult.IsSuccess ? richCapabilityResult.Value : null,
            session.SesUser!,
            request.Header,
            session.AccessLevelForCurrentUser);

        if (wp.IsSuccess)
        {
            // Image meta values are stripped before the workproduct is returned to the caller.
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, wp.Value.RootId, wp.Value);

            // The event is published only after a successful create. Name falls back to the
            // requested name, and ModuleId comes from the request rather than the result.
            await _mediator.Publish(new WorkproductChangedEvent
            {
                Action = ChangeAction.Created,
                WorkproductId = wp.Value.Id,
                Name = wp.Value.Name ?? request.Name,
                ModuleId = request.RootArtifactId,
                SessionId = session.Id,
                ChangedBy = session.SesUser ?? "Unknown",
                ChangedAt = DateTime.UtcNow
            });
            return this.Ok(wp.Value);
        }
        // Creation failures return 400, not 404.
        return this.BadRequest(wp.Error);

    }

    [HttpPatch("{id}")]
    [Authorize(Policy = "Edit requirement from Engineering Studio")]
    public async Task<IActionResult> Update(int id, [FromBody] UpdateWorkproductDto update)
    {
        var session = HttpContext.GetSession();

        // Only a batch of exactly one property operation is kept. Zero operations, or two or more,
        // give null, and then the event carries no property details.
        var singlePropertyOperation = update.PropertyOperations?.Count == 1 ? update.PropertyOperations[0] : null;

        WorkproductChangedField? changedField = null;
        // A single property operation wins. Otherwise a field is chosen only when exactly one of
        // Name, HtmlDescription and Header is set. Name plus Header gives null, and one operation
        // plus Name gives Property.
        changedField = singlePropertyOperation != null ? WorkproductChangedField.Property
            : update.Name != null && update.HtmlDescription == null && update.Header == null ? WorkproductChangedField.Name
            : update.HtmlDescription != null && update.Name == null && update.Header == null ? WorkproductChangedField.Description
            : update.Header != null && update.Name == null && update.HtmlDescription == null ? WorkproductChangedField.Header
            : null;

        // The event value mirrors the chosen field. When no field was chosen, the value is null.
        var value = changedField switch
        {
            WorkproductChangedField.Name => update.Name,
            WorkproductChangedField.Description => update.HtmlDescription,
            WorkproductChangedField.Header => update.Header,
            WorkproductChangedField.Property => singlePropertyOperation?.Value,
            _ => null
        };

        var richCapabilityResult = await this._capabilitiesService.GetRichCapabilitiesByWorkproductId(id);

        // The whole DTO goes to the repository, whichever changedField was chosen, so a mixed
        // update still applies every set field.
        var wp = await _workproductRepository.UpdateWorkproduct(
            id,
            session.SesUser!,
            update,
            richCapabilityResult.IsSuccess ? richCapabilityResult.Value : null,
            session.AccessLevelForCurrentUser);

        if (wp.IsSuccess)
        {
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, wp.Value.RootId, wp.Value);

            // PropertyOperation is "remove" for a RemoveProperty operation and "update" for any
            // other single operation. ModuleId comes from the updated workproduct's RootId.
            await _mediator.Publish(new WorkproductChangedEvent
            {
                Action = ChangeAction.Updated,
                WorkproductId = id,
                Name = wp.Value.Name ?? $"Workproduct {id}",
                ModuleId = wp.Value.RootId,
                SessionId = session.Id,
                ChangedBy = session.SesUser ?? "Unknown",
                ChangedAt = DateTime.UtcNow,
                ChangedField = changedField,
                PropertyTag = singlePropertyOperation?.Tag,
                PropertyOperation = singlePropertyOperation?.Op == PropertyOperationType.RemoveProperty ? "remove"
                    : singlePropertyOperation != null ? "update"
                    : null,
                Value = value,
                ValueType = singlePropertyOperation?.ValueType.ToString(),
                IsMetaproperty = singlePropertyOperation?.IsMetaproperty
            });

            return this.Ok(wp.Value);
        }

        // Update failures return 400.
        return this.BadRequest(wp.Error);
    }

    /// <summary>
    /// This is a dedicated path that wraps the request text as an UpdateWorkproductDto carrying
    /// only HtmlDescription.
    /// </summary>
    [HttpPut("{id}/description")]
    [Authorize(Policy = "Edit requirement from Engineering Studio")]
    public async Task<IActionResult> UpdateDescription(int id,
        [FromBody] UpdateWorkproductDescriptionRequest request)
    {
        var session = HttpContext.GetSession();

        var richCapabilityResult = await this._capabilitiesService.GetRichCapabilitiesByWorkproductId(id);

        var wp = await _workproductRepository.UpdateWorkproduct(
            id,
            session.SesUser!,
            new UpdateWorkproductDto { HtmlDescription = request.Description! },
            richCapabilityResult.IsSuccess ? richCapabilityResult.Value : null,
            session.AccessLevelForCurrentUser);

        if (wp.IsSuccess)
        {
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, wp.Value.RootId, wp.Value);

            // ChangedField is always Description here, and Value holds the raw request
            // description.
            await _mediator.Publish(new WorkproductChangedEvent
            {
                Action = ChangeAction.Updated,
                WorkproductId = id,
                Name = wp.Value.Name ?? $"Workproduct {id}",
                ModuleId = wp.Value.RootId,
                SessionId = session.Id,
                ChangedBy = session.SesUser ?? "Unknown",
                ChangedAt = DateTime.UtcNow,
                ChangedField = WorkproductChangedField.Description,
                Value = request.Description
            });
            return this.Ok(wp.Value);
        }

        return this.BadRequest(wp.Error);
    }

    /// <summary>
    /// The repository returns the deleted workproduct, whose RootId and Name feed the stripping
    /// step and the event.
    /// </summary>
    [HttpDelete("{id}")]
    [Authorize(Policy = "Remove requirement from Engineering")]
    public async Task<IActionResult> Delete(int id)
    {
        var session = HttpContext.GetSession();
        var wp = await _workproductRepository.DeleteWorkproduct(id, session.SesUser!, session.AccessLevelForCurrentUser);

        if (wp.IsSuccess)
        {
            InternalPropertiesUtils.StripImageMetaValues(session, _documentPropertiesService, wp.Value.RootId, wp.Value);

            await _mediator.Publish(new WorkproductChangedEvent
            {
                Action = ChangeAction.Deleted,
                WorkproductId = id,
                Name = wp.Value.Name ?? $"Workproduct {id}",
                ModuleId = wp.Value.RootId,
                SessionId = session.Id,
                ChangedBy = session.SesUser ?? "Unknown",
                ChangedAt = DateTime.UtcNow
            });
            return this.Ok(wp.Value);
        }

        // Unlike create and update, a delete failure maps to 404.
        return this.NotFound(wp.Error);
    }

    [HttpGet("{id}/snapshot")]
    [Authorize(Policy = "Open connection")]
    public async Task<IActionResult> GetSnapshot(int id)
    {
        var session = HttpContext.GetSession();
        var snapshot = await this._workproductRepository.GetSnapshotById(id, session.AccessLevelForCurrentUser);
        // A successful lookup with a null payload returns an empty octet-stream instead of 404.
        return snapshot.IsSuccess ? this.File(snapshot.Value ?? [], "application/octet-stream") : this.NotFound(snapshot.Error);
    }

    [HttpPut("{id}/snapshot")]
    [Authorize(Policy = "Create snapshot")]
    public async Task<IActionResult> SetSnapshot(int id)
    {
        // The body is read raw instead of through model binding, and the whole payload is buffered
        // in memory.
        var session = HttpContext.GetSession();

        using var ms = new MemoryStream();
        await Request.Body.CopyToAsync(ms);
        var body = ms.ToArray();
        // An empty body gets 400 before the repository is called.
        if (body.Length == 0)
        {
            return this.BadRequest(new AppError("BadRequest", "Snapshot body is empty."));
        }

        var orExp = await this._workproductRepository.SetSnapshot(id, body, session.SesUser!, session.AccessLevelForCurrentUser);
        // A successful save returns 200 with no body and publishes no change event.
        return orExp.IsSuccess ? this.Ok() : this.BadRequest(orExp.Error);
    }

}
