/*
 * Exposes workproduct lookup, text search, requirement creation and description updates to a
 * Semantic Kernel model as callable functions, and each method returns a string the model reads
 * rather than throwing. Reads go through the workproduct repository (one item by ID) or the
 * searcher service (free text), and the results are flattened into small JSON objects. The two
 * writing methods run the same gates in a fixed order: a module ID from the base class, then the
 * session's lock map for that module, then a native-connector check, and only then the capability
 * lookup and the repository call. Only a successful creation publishes a change event through
 * MediatR.
 */
using Quasator.Next.Domain.Services.Document;
using Quasator.Next.Domain.Services.Searcher;
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Constants;
using Domain.Dto.Cake;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Domain.Model.Cake;
using Domain.Repository.Mappeable.Document;
using MediatR;
using Newtonsoft.Json;
using System.ComponentModel;
using Microsoft.SemanticKernel;
using RichTextManager.Capabilities;
using Quasator.Next.Domain.Events;
using Quasator.Next.Domain.Dtos.Search;
using Cake.SemanticSearch.Core.Models.SearchConfiguration;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Plugins
{
    /// <summary>
    /// The kernel advertises each [KernelFunction] method together with its Description texts, so
    /// those strings steer when the model picks a method and how it fills the arguments; editing
    /// them changes model behaviour, not just documentation. Session and ModuleId used below are
    /// inherited from BasePlugin.
    /// </summary>
    public class DocumentPlugin : BasePlugin
    {
        private readonly IWorkproductRepository _workproductRepository;
        private readonly ICapabilitiesService _capabilitiesService;
        private readonly IModuleRepository _moduleRepository;
        private readonly IMediator _mediator;
        private readonly ISearcherService _searcherService;

        /// <summary>
        /// All five services are required, and a null one throws ArgumentNullException at
        /// construction rather than failing later inside a kernel call.
        /// </summary>
        public DocumentPlugin(
            IWorkproductRepository workproductRepository,
            ICapabilitiesService capabilitiesService,
            IModuleRepository moduleRepository,
            IMediator mediator,
            ISearcherService searcherService)
        {
            _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));
            _capabilitiesService = capabilitiesService ?? throw new ArgumentNullException(nameof(capabilitiesService));
            _moduleRepository = moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));
            _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
            _searcherService = searcherService ?? throw new ArgumentNullException(nameof(searcherService));
        }

        [KernelFunction]
        [Description("Retrieves the FULL details of a specific workproduct by its ID (CodeInSAS). Use this when the user asks to SEE, SHOW, INSPECT, or GET DETAILS about a specific requirement, test case, or workproduct they already identified by its number. Returns the workproduct name, description, properties, and metadata.")]
        public async Task<string> GetWorkproduct(
            [Description("The explicit numeric ID (CodeInSAS) of the workproduct.")] int workproductId)
        {
            // Zero and negative IDs are rejected before any service call, so -3 returns the
            // invalid-ID message at once.
            if (workproductId <= 0)
            {
                return "Invalid workproduct ID. Must be a positive integer.";
            }

            try
            {
                // Capabilities are looked up first but are optional: a failed lookup does not stop
                // the read, and the query runs with a null capability instead.
                var richCapResult = await _capabilitiesService.GetRichCapabilitiesByWorkproductId(workproductId);
                // Metas and the description are requested because both appear in the JSON below;
                // the session's access-level map, or null when there is no session, is passed
                // along with the query.
                var result = await _workproductRepository.GetFullWorkproductById(workproductId, new WorkproductQueryOptions
                {
                    IncludeMetas = true,
                    LoadDescription = true,
                    RichCapability = richCapResult.IsSuccess ? richCapResult.Value : null,
                    ModuleAccessLevel = this.Session?.AccessLevelForCurrentUser
                });

                if (!result.IsSuccess)
                {
                    return $"Failed to retrieve workproduct: {result.Error}";
                }

                WorkproductFullDto wp = result.Value;

                // The DTO is projected into an anonymous object so the model gets only these
                // fields; metas is null when the DTO has none, and each value type is written as
                // its enum name rather than its number.
                return JsonConvert.SerializeObject(new
                {
                    id = wp.Id,
                    name = wp.Name,
                    codeInSource = wp.CodeInSource,
                    description = wp.Description,
                    rootId = wp.RootId,
                    artifactTypeJC = wp.ArtifactTypeJC,
                    header = wp.Header,
                    metas = wp.Metas?.Select(m => new { tag = m.Tag, value = m.Value, valueType = m.ValueType.ToString() })
                });
            }
            catch (Exception ex)
            {
                // An exception from either service becomes a message string, so the model receives
                // the failure as the function result instead of the kernel call breaking.
                return $"Failed to retrieve workproduct: {ex.Message}";
            }
        }

        [KernelFunction]
        [Description("Finds and lists existing workproducts, requirements, and elements that match the given text. Use this when the user wants to LOOK UP, FIND, or LIST requirements or workproducts by topic, keyword, concept, or content. Returns a list of matching workproducts (id, name, codeInSource, type, description snippet, and relevance score) to use as context.")]
        public string SearchWorkproducts(
            [Description("The free-text query to search for across all modules.")] string searchText,
            [Description("Maximum number of results to return. Default 25.")] int maxResults = 25
        )
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return "Search text is required.";
            }

            // Out-of-range sizes are normalised rather than rejected: 0 or -5 becomes the default
            // 25, 250 is capped at 100, and 40 passes through unchanged.
            if (maxResults < 1)
            {
                maxResults = 25;
            }

            if (maxResults > 100)
            {
                maxResults = 100;
            }

            try
            {
                // Only the text, the size and semantic enrichment are set on the configuration,
                // and enrichment is on for every search.
                var config = new Cake.SemanticSearch.Core.Models.SearchConfiguration.SearchConfiguration
                {
                    Text = searchText,
                    Size = maxResults,
                    UseSemanticEnrichment = true
                };

                Cake.SemanticSearch.Core.Models.SearchConfiguration.SearchResult<ElasticArtifactWithGroupsDto>? result = _searcherService.Search(config);

                // A null result and an empty hit list both give the same JSON shape as a real
                // answer with count 0, so the model always sees query, count and results.
                if (result?.Hits == null || result.Hits.Count == 0)
                {
                    return JsonConvert.SerializeObject(new { query = searchText, count = 0, results = Array.Empty<object>() });
                }

                // Every access is null-conditional, so a hit without a document or artifact still
                // yields an entry with null fields rather than an exception. The type uses
                // TypeInSource and falls back to the artifact type's string form.
                var results = result.Hits
                    .Select(hit => new
                    {
                        id = hit.Document?.Artifact?.Id,
                        name = hit.Document?.Artifact?.Name,
                        codeInSource = hit.Document?.Artifact?.CodeInSource,
                        type = hit.Document?.Artifact?.TypeInSource ?? hit.Document?.Artifact?.ArtifactTypeJC?.ToString(),
                        description = hit.Document?.Artifact?.Description,
                        score = hit.Score,
                        module = hit.Document?.Artifact?.ModuleName
                    })
                    .ToList();

                // count is taken from the projected list, so it equals the number of hits returned
                // here.
                return JsonConvert.SerializeObject(new { query = searchText, count = results.Count, results });
            }
            catch (Exception ex)
            {
                return $"Search failed: {ex.Message}";
            }
        }

        [KernelFunction]
        [Description("Creates a NEW requirement in the system. ONLY use this when the user explicitly wants to create something that does not exist. Do NOT use this function to edit, update, modify, or rewrite an existing requirement. IMPORTANT: Generate the requirement as a normative statement describing what the system, user, or component must do. Do NOT write meta-commentary like 'Requirement about X' — write the actual requirement content itself. Ensure the output is written ENTIRELY in the same language as the user's request.")]
        public async Task<string> CreateRequirement(
            [Description("The title or short name of the new requirement. Must match the language of the user's request.")] string name,
            [Description("The full requirement content in HTML format. Write this as a proper normative requirement using the correct imperative verb for the requested language (e.g., 'shall' in English, 'debe' or 'deberá' in Spanish). DO NOT mix languages. Use HTML tags (e.g. <p>, <ul>, <li>, <b>) to structure the content. Include acceptance criteria, preconditions, and expected behavior when relevant.")] string requirement,
            [Description("Additional metadata for the requirement as key-value pairs. Example: { 'Priority': 'High', 'Status': 'Draft' }")] Dictionary<string, string>? metadata = null,
            [Description("The ID (CodeInSAS) of the parent requirement. Default is 0 if no parent is specified.")] int parentId = 0)
        {
            // Creation needs a positive module ID, so a missing, zero or negative value returns
            // before any repository call.
            if (!ModuleId.HasValue || ModuleId.Value <= 0)
            {
                return "Invalid ModuleId provided. ModuleId must be a positive integer.";
            }

            // The lock map only blocks when it is present, non-empty and holds Locked for this
            // module. A null session, an empty map or a module absent from the map all let
            // creation go on to the connector check.
            if (this.Session != null && this.Session.AccessLevelForCurrentUser is not null && this.Session.AccessLevelForCurrentUser.Count > 0)
            {
                if (this.Session.AccessLevelForCurrentUser.TryGetValue(ModuleId.Value, out AccessLevelType accessLevel) && accessLevel == AccessLevelType.Locked)
                {
                    return "Insufficient permissions to create a requirement in this module.";
                }
            }

            // Check if the document has a native connector identifier
            var connectorResult = await _moduleRepository.GetDocumentConnectorIdentifier(ModuleId.Value);
            if (!connectorResult.IsSuccess)
            {
                return $"Failed to retrieve document type: {connectorResult.Error}";
            }
            // Only documents whose connector identifier equals the native-connector constant
            // accept writes; any other identifier is echoed back in the message.
            if (connectorResult.Value != DocumentConstants.CONNECTOR_IDENTIFIER_NATIVE_CONNECTOR)
            {
                return $"CRUD operations are only allowed in Native Connector Documents. The current document has a connector identifier of '{connectorResult.Value}'.";
            }

            // As in the read path, a failed capability lookup is tolerated and becomes a null
            // argument to the repository.
            var richCapabilitiesModuleResult = await _capabilitiesService.GetRichCapabilitiesByModuleId(ModuleId.Value);

            // Every created requirement carries a fixed Origin metaproperty, which is added first.
            List<MetadataDto> metaTags =
            [
                new MetadataDto
                {
                    IsMetaproperty = true,
                    Tag = "Origin",
                    Value = "Created via SES.ai plugin",
                    ValueType = MetaTagValueType.STRING
                }
            ];

            if (metadata != null)
            {
                // Caller metadata is appended after it, every value typed as a string; for example
                // { Priority: High, Status: Draft } yields three tags. Keys are not compared with
                // Origin, so a caller Origin key becomes a second tag.
                foreach (var meta in metadata)
                {
                    metaTags.Add(new MetadataDto
                    {
                        IsMetaproperty = true,
                        Tag = meta.Key,
                        Value = meta.Value,
                        ValueType = MetaTagValueType.STRING
                    });
                }
            }

            // The name is passed both as the name and as the title, the type is fixed to
            // Requirement, and parentId goes through unchanged, so the default 0 reaches the
            // repository as the parent reference.
            Result<WorkproductFullDto, AppError> wp = await _workproductRepository.CreateWorkproduct(
                name,
                requirement,
                ModuleId.Value,
                metaTags,
                artifact_id_ref: null,
                ref_parent_id: parentId,
                artifact_type_jc: ArtifactTypes.Requirement,
                rich_capability: richCapabilitiesModuleResult.IsSuccess ? richCapabilitiesModuleResult.Value : null,
                sesUser: this.Session?.SesUser,
                title: name,
                sesUserAccessLevels: this.Session?.AccessLevelForCurrentUser);



            if (wp.IsSuccess)
            {
                var createdReq = wp.Value;
                // The event is published only after a successful create and uses the returned ID.
                // With no session, SessionId is an empty string and ChangedBy is null; ChangedAt
                // is local time.
                await _mediator.Publish(new WorkproductChangedEvent
                {
                    Action = ChangeAction.Created,
                    WorkproductId = createdReq.Id,
                    Name = createdReq.Name,
                    ModuleId = ModuleId.Value,
                    SessionId = Session?.Id ?? string.Empty,
                    ChangedBy = Session?.SesUser,
                    ChangedAt = DateTime.Now
                });
                return $"Requirement '{name}' created successfully with ID: {wp.Value.Id}";
            }
            else
            {
                return $"Failed to create requirement: {wp.Error}";
            }
        }

        [KernelFunction]
        [Description("Updates, edits, modifies, or rewrites the description of an EXISTING requirement. ALWAYS use this function if the user mentions an existing requirement ID or asks to change something already created. IMPORTANT: Generate the replacement description as a normative statement describing what the system, user, or component SHALL do. Do NOT write meta-commentary — write the actual requirement content.")]
        public async Task<string> UpdateRequirement(
            [Description("The explicit ID (CodeInSAS) of the existing requirement to update.")] int requirementId,
            [Description("The full replacement requirement content in HTML format. Write this as a proper normative requirement using 'shall' statements. Use HTML tags (e.g. <p>, <ul>, <li>, <b>) to structure the content.")] string newDescription)
        {
            // Updating requires module context, so a missing ModuleId stops here before
            // ModuleId.Value is read below.
            if (!ModuleId.HasValue)
            {
                return "Invalid ModuleId provided. ModuleId must be a positive integer.";
            }

            // This is the same lock rule as in creation, applied to the current ModuleId and not
            // to anything derived from requirementId.
            if (this.Session != null && this.Session.AccessLevelForCurrentUser is not null && this.Session.AccessLevelForCurrentUser.Count > 0)
            {
                if (this.Session.AccessLevelForCurrentUser.TryGetValue(ModuleId.Value, out AccessLevelType accessLevel) && accessLevel == AccessLevelType.Locked)
                {
                    return "Insufficient permissions to modify requirements in this module.";
                }
            }

            // Check if the document has a native connector identifier
            var connectorResult = await _moduleRepository.GetDocumentConnectorIdentifier(ModuleId.Value);
            if (!connectorResult.IsSuccess)
            {
                return $"Failed to retrieve document type: {connectorResult.Error}";
            }
            if (connectorResult.Value != DocumentConstants.CONNECTOR_IDENTIFIER_NATIVE_CONNECTOR)
            {
                return $"CRUD operations are only allowed in modules with a Native Connector. The current module has a connector identifier of '{connectorResult.Value}'.";
            }

            // Unlike creation, capabilities come from the requirement itself rather than the
            // module, and a failed lookup again yields null instead of an error.
            var richCapabilitiesWpResult = await _capabilitiesService.GetRichCapabilitiesByWorkproductId(requirementId);

            // Only HtmlDescription is set on the update DTO, so this call changes the description
            // alone. The session user and access map are passed along with it.
            var updateResult = await _workproductRepository.UpdateWorkproduct(
                requirementId,
                this.Session?.SesUser,
                new UpdateWorkproductDto
                {
                    HtmlDescription = newDescription
                },
                richCapabilitiesWpResult.IsSuccess ? richCapabilitiesWpResult.Value : null,
                this.Session?.AccessLevelForCurrentUser);

            if (updateResult.IsSuccess)
            {
                return $"Requirement with ID {requirementId} updated successfully.";
            }
            else
            {
                return $"Failed to update requirement: {updateResult.Error}";
            }
        }
    }
}
