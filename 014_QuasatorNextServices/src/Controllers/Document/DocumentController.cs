/*
 * Exposes an authenticated HTTP API under the "document" route that reads modules, workproducts,
 * snapshots and property metadata for the current user. Every action first reads the session from
 * HttpContext and passes the user's access level, or the whole session, to each repository or
 * properties-service call it makes. Repository or service failures become 404 responses carrying
 * the returned error. The grouped-properties action is the one with real logic: it merges several
 * property sources into ordered, labelled groups for the UI.
 */
using Domain.Repository.Mappeable.Document;
using Domain.Dto.Module;
using Domain.Dto.AttributesGlossary;
using Domain.Filter.Workproduct;
using Domain.Dto.Workproduct;
using Domain.Services.PropertiesGlossary;
using Quasator.Next.Domain.Dtos.Attributes;
using Quasator.Next.Domain.Services.Properties;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Dtos;
using Quasator.Next.Services.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Quarinor.Face;
using Quarinor.Face.Attributes;
using SRL.Mappings.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Cake.Next.Domain.Core;

namespace Quasator.Next.Services.Controllers.Document
{
    /// <summary>
    /// The class-level Authorize requires an authenticated caller for every action, and each action
    /// adds its own named policy on top of that.
    /// </summary>
    [ApiController]
    [Route("document")]
    [Authorize]
    public class DocumentController : ControllerBase
    {
        /// <summary>
        /// Used only by the grouped-properties action, where it is looked up synchronously once per
        /// artifact JC.
        /// </summary>
        private readonly IPropertyGroupConfigurationService _propertyGroupConfigurationService;
        private readonly IWorkproductRepository _workproductRepository;
        private readonly IModuleRepository _moduleRepository;
        private readonly ILogger<DocumentController> _logger;
        /// <summary>
        /// Used by the grouped-properties action and passed into InternalPropertiesUtils by the two
        /// attribute-definition actions.
        /// </summary>
        private readonly IDocumentPropertiesService _documentPropertiesService;

        public DocumentController(IPropertyGroupConfigurationService propertyGroupConfigurationService,
            IWorkproductRepository workproductRepository,
            IModuleRepository moduleRepository,
            IDocumentPropertiesService documentPropertiesService,
            ILogger<DocumentController> logger)
        {
            // Each dependency is null-checked here, so a missing registration fails when the
            // controller is built rather than later inside an action.
            _propertyGroupConfigurationService = propertyGroupConfigurationService ?? throw new ArgumentNullException(nameof(propertyGroupConfigurationService));
            _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));
            _moduleRepository = moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _documentPropertiesService = documentPropertiesService ?? throw new ArgumentNullException(nameof(documentPropertiesService));
        }

        [HttpGet]
        [Route("snapshotById")]
        [Authorize(Policy = "Manage row properties")]
        public IActionResult SnapshotById(int wpId)
        {
            var userSession = HttpContext.GetSession();

            // The repository returns a task whose Result is read below, so the action blocks until
            // the lookup finishes.
            var snaptshotByteArray = _workproductRepository.GetSnapshotById(wpId, userSession.AccessLevelForCurrentUser);

            if (snaptshotByteArray.Result.IsSuccess)
            {
                var snapshot = snaptshotByteArray.Result.Value;

                // A successful lookup can still return no bytes; that case also becomes a 404, but
                // with a fixed message instead of the repository error.
                if (snapshot == null || snapshot.Length == 0)
                {
                    return NotFound(new Error<string>("Snapshot not available"));
                }

                // The content type is picked by checking the leading bytes against known image
                // signatures, and this value is kept when none match.
                var contentType = "application/octet-stream"; // Default Content-Type

                // Each branch checks the length before indexing, so a short array falls through to
                // the next check instead of throwing.
                if (snapshot.Length >= 8 &&
                    snapshot[0] == 0x89 && snapshot[1] == 0x50 && snapshot[2] == 0x4E && snapshot[3] == 0x47 &&
                    snapshot[4] == 0x0D && snapshot[5] == 0x0A && snapshot[6] == 0x1A && snapshot[7] == 0x0A)
                {
                    contentType = "image/png"; // PNG image
                }
                else if (snapshot.Length >= 3 &&
                         snapshot[0] == 0xFF && snapshot[1] == 0xD8 && snapshot[2] == 0xFF)
                {
                    contentType = "image/jpeg"; // JPEG image
                }
                else if (snapshot.Length >= 6 &&
                         snapshot[0] == 0x47 && snapshot[1] == 0x49 && snapshot[2] == 0x46 && snapshot[3] == 0x38 &&
                         (snapshot[4] == 0x37 || snapshot[4] == 0x39) && snapshot[5] == 0x61)
                {
                    contentType = "image/gif"; //  GIF 
                }


                return File(snapshot, contentType);
            }

            // A failed lookup returns the repository's own error as the 404 body.
            return NotFound(snaptshotByteArray.Result.Error);
        }

        [HttpGet]
        [Route("getAllModules")]
        [Authorize(Policy = "Open connection")]
        public IActionResult GetAllModules()
        {
            var userSession = HttpContext.GetSession();
            var modules = _moduleRepository.GetModules(userSession.AccessLevelForCurrentUser);

            if (modules.Result.IsSuccess)
            {
                return Ok(modules.Result.Value);
            }

            return NotFound(modules.Result.Error);
        }

        [HttpGet]
        [Route("getModulesByIds")]
        [Authorize(Policy = "Open connection")]
        public IActionResult GetModulesByIds([FromQuery] List<int> ids)
        {
            var userSession = HttpContext.GetSession();
            // The ids bind from repeated query keys (ids=1&ids=2) and are passed to the
            // repository's by-codes lookup.
            var modules = _moduleRepository.GetModulesByCodes(ids, userSession.AccessLevelForCurrentUser);
            if (modules.Result.IsSuccess)
                return Ok(modules.Result.Value);

            return NotFound(modules.Result.Error);
        }

        [HttpGet]
        [Route("getModulesByName")]
        [Authorize(Policy = "Open connection")]
        public IActionResult GetModulesByName(string name)
        {
            var userSession = HttpContext.GetSession();
            var modules = _moduleRepository.GetModulesByName(name, userSession.AccessLevelForCurrentUser);

            if (modules.Result.IsSuccess)
            {
                return Ok(modules.Result.Value);
            }
            return NotFound(modules.Result.Error);
        }

        [HttpGet("{id}/groupedProperties")]
        [Authorize(Policy = "Manage row properties")]
        public async Task<IActionResult> GetDocumentGroupedProperties(int id)
        {
            var session = HttpContext.GetSession();

            // propertiesSet gathers every name from the glossary, connector and document sources;
            // the other two sets remember which source a name came from. All three ignore case, so
            // "Name" and "name" count as one.
            var propertiesSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var glossaryProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var connectorProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Step 1. Get glossary properties for the module/document
            var glossaryTagsResult = await _documentPropertiesService.GetGlossaryPropertyTagsByModuleId(id, session.AccessLevelForCurrentUser);
            // A failed or empty glossary lookup is skipped silently; only the document-tags and JC
            // lookups further down can make the action return 404.
            if (glossaryTagsResult.IsSuccess)
            {
                if (glossaryTagsResult.Value?.Count > 0)
                {
                    foreach (var tag in glossaryTagsResult.Value)
                    {
                        propertiesSet.Add(tag);
                        glossaryProperties.Add(tag);
                    }
                }

            }

            // Step 1.1. Get connector properties (name definitions)
            List<string> otherAttributeNameDefinitionNames = null;
            var otherAttributeDefinitionsResult = await _documentPropertiesService.GetAllOtherAttributeDefinitionsByModuleId(id, session.AccessLevelForCurrentUser);
            // An empty or whitespace definitions string is skipped, since there is nothing to
            // deserialize.
            if (otherAttributeDefinitionsResult.IsSuccess && !string.IsNullOrWhiteSpace(otherAttributeDefinitionsResult.Value))
            {
                var definitions = otherAttributeDefinitionsResult.Value.DeserializeOtherAttributeDefinitions();
                if (definitions?.Count > 0)
                {
                    // Only definitions flagged LoadedInWorkproducts count, and the dictionary key
                    // is used as the property name.
                    otherAttributeNameDefinitionNames = definitions
                        .Where(othAtt => othAtt.Value.LoadedInWorkproducts)
                        .Select(othAtt => othAtt.Key)
                        .ToList();

                }

                if (otherAttributeNameDefinitionNames?.Count > 0)
                {
                    foreach (var name in otherAttributeNameDefinitionNames)
                    {
                        propertiesSet.Add(name);
                        connectorProperties.Add(name);
                    }
                }

            }

            // Step 2. Get document's own properties
            var documentTagsResult = await _documentPropertiesService.GetDocumentPropertyTagsByModuleId(id, session.AccessLevelForCurrentUser);

            // Step 3. Get artifact JCs
            var artifactJcsResult = await _moduleRepository.GetDocumentJcsByModuleId(id, session.AccessLevelForCurrentUser);

            // This runs after the glossary and connector steps, so those lookups are made even
            // when the request ends here with a 404.
            if (!documentTagsResult.IsSuccess || !artifactJcsResult.IsSuccess)
                return NotFound(new Error<string>("Document not found or access denied"));

            if (documentTagsResult.IsSuccess && documentTagsResult.Value != null)
            {
                foreach (var tag in documentTagsResult.Value)
                {
                    propertiesSet.Add(tag);
                }
            }



            // Step 4. Load groups from XML based on ArtifactJCs and build Native group
            var xmlGroupsRaw = new List<PropertyGroupConfig>();
            var nativeProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // A null JC list counts as empty, which leaves no XML groups and no native properties.
            var artifacts = artifactJcsResult.Value ?? new List<int>();
            foreach (var jc in artifacts)
            {
                // Group configs and native properties are both looked up per JC and combined
                // across all JCs of the document.
                var configsForJc = _propertyGroupConfigurationService.GetPropertyGroupConfigurationsByArtifactJC(jc);
                var nativeForJc = _propertyGroupConfigurationService.GetNativePropertiesByArtifactJC(jc);

                if (configsForJc != null)
                {
                    foreach (var group in configsForJc)
                    {
                        // Find existing group by custom name (case-insensitive)
                        var existingGroup = xmlGroupsRaw
                            .FirstOrDefault(g => string.Equals(g.GroupName, group.GroupName, StringComparison.OrdinalIgnoreCase));

                        // Groups with the same name from different JCs are merged into one entry,
                        // and the merged list is de-duplicated case-insensitively.
                        if (existingGroup != null)
                        {
                            // Merge properties (avoid duplicates)
                            existingGroup.Properties = (existingGroup.Properties ?? System.Array.Empty<string>())
                                .Concat(group.Properties ?? System.Array.Empty<string>())
                                .Distinct(StringComparer.OrdinalIgnoreCase)
                                .ToArray();
                        }
                        else
                        {
                            // Add a new grouping
                            xmlGroupsRaw.Add(new PropertyGroupConfig
                            {
                                GroupName = group.GroupName,
                                Properties = group.Properties?.ToArray()
                            });
                        }
                    }
                }

                if (nativeForJc != null)
                {
                    foreach (var prop in nativeForJc)
                        nativeProperties.Add(prop);
                }
            }

            // assignedProperties records every name already placed. Groups are filled in a fixed
            // order (connector, glossary, XML groups in first-seen order, then Source), and each
            // later group drops names an earlier one already took.
            var finalGroupedProperties = new List<PropertyGroupConfig>();
            var assignedProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            var tempSourceProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Add Connector properties
            var connectorsPg = new PropertyGroupConfig
            {
                GroupName = "Connector Properties",
                Properties = connectorProperties.ToArray()
            };

            // The array comes from a HashSet and is never null, so an empty connector set just
            // leaves the group out.
            if (connectorsPg.Properties.Length > 0)
            {
                finalGroupedProperties.Add(connectorsPg);
                assignedProperties.UnionWith(connectorProperties);
            }

            // A name that is both a connector and a glossary property stays in the connector group
            // only.
            var glossaryPg = new PropertyGroupConfig
            {
                GroupName = "Properties From Glossary",
                Properties = glossaryProperties.Where(p => !assignedProperties.Contains(p)).ToArray()
            };
            if (glossaryPg.Properties.Length > 0)
            {
                finalGroupedProperties.Add(glossaryPg);
                assignedProperties.UnionWith(glossaryPg.Properties);
            }


            // Process Source groups: collect properties for final Source group (excluding Native) but
            // avoid removing properties unless they are already assigned to a previous group.
            foreach (var xmlGroup in xmlGroupsRaw)
            {
                // The XML group called "Source Properties" is not output here. Its names are held
                // back and emitted in the final Source group, so that group always comes last.
                if (string.Equals(xmlGroup.GroupName, "Source Properties", StringComparison.OrdinalIgnoreCase))
                {
                    tempSourceProperties.UnionWith(xmlGroup.Properties ?? System.Array.Empty<string>());
                    continue;
                }

                // Preserve XML group properties; filter out properties already assigned to
                // previous groups to avoid duplication, but do not move properties between groups.
                var groupProps = xmlGroup.Properties != null
                    ? xmlGroup.Properties.Where(p => !assignedProperties.Contains(p)).ToArray()
                    : System.Array.Empty<string>();

                if (groupProps.Length > 0)
                {
                    finalGroupedProperties.Add(new PropertyGroupConfig
                    {
                        GroupName = xmlGroup.GroupName,
                        Properties = groupProps
                    });
                    assignedProperties.UnionWith(groupProps);
                }
            }

            // Build the Source Properties PG
            var sourceGroup = new PropertyGroupConfig
            {
                GroupName = "Source Properties",
                Properties = tempSourceProperties
                    .Concat(propertiesSet.Where(p => !nativeProperties.Contains(p) && !assignedProperties.Contains(p)))
                    .Where(p => !nativeProperties.Contains(p) && !assignedProperties.Contains(p))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToArray()
            };
            // Native properties are excluded only from the Source group, so a native name still
            // shows up when an XML group lists it.
            if (sourceGroup.Properties.Length > 0)
            {
                finalGroupedProperties.Add(sourceGroup);
            }

            // Step 6. Return to UI
            return Ok(finalGroupedProperties);
        }

        [HttpGet]
        [Route("{moduleId}/glossaryAttributes")]
        [Authorize(Policy = "Edit requirement from Engineering Studio")]
        public async Task<IActionResult> GetAttributeDefinitionsByModuleId(int moduleId)
        {
            var session = HttpContext.GetSession();
            // Loading and error handling are done in InternalPropertiesUtils; this action only
            // turns the result into 200 or 404.
            var result = await InternalPropertiesUtils.GetAllPropertyDefinitionsByModuleId(session, _documentPropertiesService, moduleId);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }

            return NotFound(result.Error);
        }

        [HttpGet]
        [Route("{moduleId}/connectorDefinitionAttributes")]
        [Authorize(Policy = "Edit requirement from Engineering Studio")]
        public async Task<IActionResult> GetConnectorAttributeDefinitionsByModuleId(int moduleId)
        {
            var session = HttpContext.GetSession();
            // Same pattern as the glossary action, but for connector (other-attribute)
            // definitions.
            var result = await InternalPropertiesUtils.GetAllOtherAttributeDefinitionsByModuleId(session, _documentPropertiesService, moduleId);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }

            return NotFound(result.Error);
        }

        [HttpGet]
        [Route("getWorkproductsByCodes")]
        [Authorize(Policy = "Open connection")]
        public IActionResult GetWorkproductsByCodes([FromQuery] List<int> codes)
        {
            var userSession = HttpContext.GetSession();

            // The access level travels inside the query options here, not as a separate argument
            // as in the module lookups.
            var options = new WorkproductQueryOptions()
            {
                ModuleAccessLevel = userSession.AccessLevelForCurrentUser
            };


            // Codes bind from repeated query keys; any repository failure becomes a 404 with the
            // repository's error.
            var repositoryResult = _workproductRepository.GetWorkproductsByCodes(codes, options);

            if (repositoryResult.Result.IsSuccess)
                return Ok(repositoryResult.Result.Value);

            return NotFound(repositoryResult.Result.Error);
        }
    }
}
