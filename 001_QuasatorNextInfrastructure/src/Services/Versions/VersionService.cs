/*
 * Manages workproduct versions: it snapshots one or many workproducts, lists and reads stored
 * versions, compares two states, and restores a stored version. Most public methods load the
 * workproduct or its rich capabilities, pass the real storage work to the workproduct version
 * service, and turn any upstream error into an AppError failure. A comparison buckets scalar
 * fields and metadata into added, updated and deleted entries, then adds a character-level HTML
 * diff to each updated entry. A restore first snapshots the current state and then overwrites the
 * workproduct with an update built from the chosen version.
 */
using Domain.Dto.Cake;
using Cake.Next.Domain.Core;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Domain.Repository.Mappeable.Document;
using Domain.Services.Version;

using Quasator.Next.Domain.Services.Document;
using Quasator.Next.Domain.Services.Properties;
using Quasator.Next.Domain.Services.Versions;

using System.Collections.Concurrent;
using DiffPlex;
using DiffPlex.DiffBuilder;
using DiffPlex.DiffBuilder.Model;
using DiffPlex.Chunkers;

using Quasator.Next.Domain.Dtos.Versions;
using Quasator.Next.Domain.Dtos.Workproduct;

using System.Net;
using System.Text;
using Domain.Dto.Versions;
using Cake.Enums;
using RichTextManager.Capabilities;
using SRL.Mappings.Core;

namespace Quasator.Next.Infrastructure.Services.Versions
{
    /// <summary>
    /// Service providing versionning operations and logic
    /// </summary>
    public class VersionService : IVersionService
    {
        /// <summary>
        /// Instance of the service for getting property groups configurations
        /// </summary>
        private readonly IPropertyGroupConfigurationService _propertyGroupConfigurationService;

        /// <summary>
        /// Instance of the workproduct repository
        /// </summary>
        private readonly IWorkproductRepository _workproductRepository;

        /// <summary>
        /// Instance of the capabilities service
        /// </summary>
        private readonly ICapabilitiesService _capabilitiesService;

        /// <summary>
        /// Instance of the workproduct version service 
        /// </summary>
        private readonly IWorkproductVersionService _workproductVersionService;

        /// <summary>
        /// Default constructor for the service
        /// </summary>
        /// <param name="propertyGroupConfigurationService">Instance of the service for getting property groups configurations</param>
        /// <param name="workproductRepository">Instance of the repository for getting workproducts</param>
        /// <param name="workproductVersionService">Instance of the workproduct version service</param>
        /// <param name="capabilitiesService">Instance of the rich capabilities service</param>
        public VersionService(IPropertyGroupConfigurationService propertyGroupConfigurationService, IWorkproductRepository workproductRepository, IWorkproductVersionService workproductVersionService, ICapabilitiesService capabilitiesService)
        {
            // Every dependency is required, so a missing registration fails here with
            // ArgumentNullException rather than later as a null dereference inside a request.
            _propertyGroupConfigurationService = propertyGroupConfigurationService ?? throw new ArgumentNullException(nameof(propertyGroupConfigurationService));
            _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));
            _capabilitiesService = capabilitiesService ?? throw new ArgumentNullException(nameof(capabilitiesService));
            _workproductVersionService = workproductVersionService ?? throw new ArgumentNullException(nameof(workproductVersionService));
        }

        /// <inheritdoc cref="IWorkproductVersionService.CreateVersionOfElement" />
        public async Task<Result<bool, AppError>> CreateVersionOfElement(int workproductId, string userName, string? versionName, WorkproductQueryOptions options)
        {
            // The full workproduct is loaded only to find its RootId, because rich capabilities
            // are looked up per module rather than per element.
            var workproduct = await _workproductRepository.GetFullWorkproductById(workproductId, options);

            if (workproduct == null || workproduct.IsFailure)
                return Result<bool, AppError>.Failure(new AppError(workproduct!.Error.Code, workproduct.Error.Details));

            // Capabilities are fetched by the root module id, so every element of one module is
            // versioned with the same capabilities.
            var capabilities = await _capabilitiesService.GetRichCapabilitiesByModuleId(workproduct.Value.RootId);

            if (capabilities == null || capabilities.IsFailure)
                return Result<bool, AppError>.Failure(new AppError(capabilities!.Error.Code, capabilities.Error.Details));

            // Persistence is delegated; this method only prepares the capabilities, and the
            // version name may be null.
            return await _workproductVersionService.CreateVersionOfElement(workproductId, userName, versionName, options, capabilities.Value);
        }

        /// <inheritdoc cref="IVersionService.GetWorproductModuleCandidatesToCreateVersions"/>
        public async Task<Result<IEnumerable<WorkproductFullDto>, AppError>> GetWorproductModuleCandidatesToCreateVersions(int moduleId, string userName, WorkproductQueryOptions options)
        {
            // Every workproduct of the module is loaded, and each one is then checked on its own
            // against its version history.
            var moduleWorkproducts = await _workproductRepository.GetWorkproductsByModuleId(moduleId, options);
            if (moduleWorkproducts.IsFailure) return moduleWorkproducts;

            // The entry whose id equals moduleId is the module itself and is left out, so only its
            // elements are offered as candidates.
            var toCheck = moduleWorkproducts.Value.Where(wp => wp.Id != moduleId).ToList();
            if (toCheck.Count == 0)
                return Result<IEnumerable<WorkproductFullDto>, AppError>.Success(Array.Empty<WorkproductFullDto>());

            var filtered = new ConcurrentBag<WorkproductFullDto>();
            
            // Version histories are read in parallel, so results go into a ConcurrentBag and the
            // returned order is not the input order.
            await Parallel.ForEachAsync(toCheck, async (wp, ct) =>
            {
                var versionsResult = await GetAllVersionsFromElement(wp.Id, options);
                
                // A workproduct whose history can't be read is skipped silently instead of failing
                // the whole request.
                if (versionsResult.IsFailure) return;

                // The highest VersionId is taken as the newest version; MaxBy yields null when the
                // history is empty.
                var lastVersion = versionsResult.Value.MaxBy(v => v.VersionId);

                // A candidate has never been versioned or was modified after its newest version,
                // for example edited on the 10th while the last version is dated the 8th.
                if (lastVersion == null || wp.LastModificationDate > lastVersion.LastModificationDate)
                    filtered.Add(wp);
            });

            return Result<IEnumerable<WorkproductFullDto>, AppError>.Success(filtered);
        }

        /// <inheritdoc cref="IWorkproductVersionService.CreateVersionOfElements" />
        public async Task<Result<bool, AppError>> CreateVersionOfElements(IEnumerable<int> workproductIds, string userName, string? versionName, WorkproductQueryOptions options)
        {
            // The ids are materialised once so the count check and the repository call enumerate
            // the same sequence; an empty list returns Success(false) without any query.
            var ids = workproductIds.ToList();
            if (ids.Count == 0) return Result<bool, AppError>.Success(false);
            
            var workproducts = await _workproductRepository.GetWorkproductsByCodes(ids, options);

            if (workproducts.IsFailure)
                return Result<bool, AppError>.Failure(new AppError(workproducts.Error.Code, workproducts.Error.Details));

            // If none of the ids matched a workproduct, nothing is versioned and the result is
            // Success(false) rather than a failure.
            if (workproducts.Value.ToList().Count == 0)
                return Result<bool, AppError>.Success(false);

            // Capabilities come from the first workproduct's RootId only, so the ids are expected
            // to belong to one module.
            var capabilities = await _capabilitiesService.GetRichCapabilitiesByModuleId(workproducts.Value.First().RootId);

            if (capabilities == null || capabilities.IsFailure)
                return Result<bool, AppError>.Failure(new AppError(capabilities!.Error.Code, capabilities.Error.Details));

            // The original id list is passed on, not the loaded workproducts, and the version
            // service creates one version per id.
            var result = await _workproductVersionService.CreateVersionsOfElement(ids, userName, versionName, options, capabilities.Value);

            if (result.IsFailure)
                return Result<bool, AppError>.Failure(new AppError(result.Error.Code, result.Error.Details));

            return Result<bool, AppError>.Success(true);
        }

        /// <inheritdoc cref="IWorkproductVersionService.GetAllVersionsFromElement" />
        public async Task<Result<IReadOnlyCollection<VersionDto>, AppError>> GetAllVersionsFromElement(int workproductId, WorkproductQueryOptions options)
        {
            // This is a direct pass-through; GetWorproductModuleCandidatesToCreateVersions also
            // calls it once per element.
            return await _workproductVersionService.GetAllVersionsFromElement(workproductId, options);
        }

        /// <inheritdoc cref="IWorkproductVersionService.GetDiffInformation" />
        public async Task<Result<WorkproductDiffDto, AppError>> GetDiffInformation(int workproductId, int? versionA, int? versionB, WorkproductQueryOptions options)
        {
            // Only the case where both ids are null is rejected; a single null id means that side
            // of the comparison is the live workproduct.
            if (versionA == null || versionB == null)
            {
                if (versionB == versionA)
                    return Result<WorkproductDiffDto, AppError>.Failure(new AppError("Invalid parameters","Version Id must not be null"));
            }
            
            // The live side is read as versions are saved: with its properties and its description
            // in the form the module's source takes.
            var capabilities = await _capabilitiesService.GetRichCapabilitiesByWorkproductId(workproductId);
            // Only the access level is copied from the caller's options; metas and description are
            // forced on so the live side carries the same fields a stored version does.
            var liveOptions = new WorkproductQueryOptions
            {
                ModuleAccessLevel = options.ModuleAccessLevel,
                IncludeMetas = true,
                LoadDescription = true,
                RichCapability = capabilities.IsSuccess ? capabilities.Value : null
            };

            // Side A is the old side of the diff: a stored version when versionA is given,
            // otherwise the current workproduct.
            var resultA = (versionA != null)
                ? await _workproductVersionService.GetVersionContentFromElement(workproductId, (int)versionA, options)
                : await _workproductRepository.GetFullWorkproductById(workproductId, liveOptions);
            
            if (resultA.IsFailure)
                return Result<WorkproductDiffDto, AppError>.Failure(new AppError(resultA.Error.Code, resultA.Error.Details));

            // Side B is the new side, resolved the same way; with versionA = 3 and versionB = null
            // the result shows what changed from version 3 to now.
            var result = (versionB != null) ? (await _workproductVersionService.GetVersionContentFromElement(workproductId, (int)versionB, options)) :
                (await _workproductRepository.GetFullWorkproductById(workproductId, liveOptions));

            if (result.IsFailure)
                return Result<WorkproductDiffDto, AppError>.Failure(new AppError(result.Error.Code, result.Error.Details));

            // The argument order matters, because the first workproduct is treated as the old
            // values and the second as the new ones.
            return Result<WorkproductDiffDto, AppError>.Success(GetDiffInformationBetweenWorkproducts(resultA.Value, result.Value));
        }

        /// <inheritdoc cref="IWorkproductVersionService.GetVersionContentFromElement" />
        public async Task<Result<WorkproductFullDtoWithGroupsDto, AppError>> GetVersionContentFromElement(int workproductId, int versionId, WorkproductQueryOptions options)
        {
            // The stored content is read as a plain full DTO and then shaped into property groups
            // for display.
            var result = await _workproductVersionService.GetVersionContentFromElement(workproductId, versionId, options);

            if (result == null)
                return Result<WorkproductFullDtoWithGroupsDto, AppError>.Failure(new AppError(result!.Error.Code, result.Error.Details));

            if (!result.IsSuccess)
                return Result<WorkproductFullDtoWithGroupsDto, AppError>.Failure(new AppError(result.Error.Code, result.Error.Details));

            // Grouping uses the version's own ArtifactTypeJC, so a version is shown with the
            // groups of the type it had when it was stored.
            var dto = CreateWorkproductFullDtoWithGroupsDtoFromWorkproduct(result.Value);

            if (dto is not null)
                return Result<WorkproductFullDtoWithGroupsDto, AppError>.Success(dto);

            return Result<WorkproductFullDtoWithGroupsDto, AppError>.Failure(new AppError(result.Error.Code, result.Error.Details));
        }

        /// <inheritdoc cref="IWorkproductVersionService.RevertElementToVersion" />
        public async Task<Result<(bool, WorkproductFullDto?), AppError>> RevertElementToVersion(int workproductId, string userName, int versionId, WorkproductQueryOptions options)
        {
            // The current state is snapshotted first with no name and no capabilities, so the
            // state about to be overwritten can itself be restored later.
            var createResult = await _workproductVersionService.CreateVersionOfElement(workproductId, userName, null, options, null);

            if (createResult == null)
                return Result<(bool, WorkproductFullDto?), AppError>.Failure(new AppError("Database Error", $"Cannot create version of workproduct with id {workproductId}"));

            if (createResult.IsFailure)
                return Result<(bool, WorkproductFullDto?), AppError>.Failure(new AppError(createResult.Error.Code, createResult.Error.Details));

            // The overwrite goes ahead only when the snapshot reports true; a false result ends in
            // the failure at the bottom of the method.
            if (createResult.Value)
            {
                var workproductVersionContent = await _workproductVersionService.GetVersionContentFromElement(workproductId, versionId, options);
                
                if (workproductVersionContent == null)
                    return null;

                if (!workproductVersionContent.IsSuccess)
                    return Result<(bool, WorkproductFullDto?), AppError>.Failure(new AppError(workproductVersionContent.Error.Code, workproductVersionContent.Error.Details));

                // A capabilities lookup that fails does not stop the restore; the update then runs
                // with null capabilities.
                var capabilities = await _capabilitiesService.GetRichCapabilitiesByWorkproductId(workproductId);

                // The stored version is turned into an update request that sets every scalar field
                // and upserts each stored meta.
                var updateDto = CreateUpdateWorkproductFromWorkproduct(workproductVersionContent.Value);

                // The update runs under the caller's user name and access level, and the updated
                // workproduct is returned next to true.
                var updateResult = await _workproductRepository.UpdateWorkproduct(workproductId, userName, updateDto, (capabilities.IsSuccess) ? capabilities.Value : null, options.ModuleAccessLevel);

                if (updateResult.IsFailure)
                    return Result<(bool, WorkproductFullDto?), AppError>.Failure(new AppError(updateResult.Error.Code, updateResult.Error.Details));

                return Result<(bool, WorkproductFullDto?), AppError>.Success((true, updateResult.Value));
            }
            
            // Reached only when the snapshot returned false, so no content was changed.
            return Result<(bool, WorkproductFullDto?), AppError>.Failure(new AppError("Database Error", $"Cannot create version of workproduct with id {workproductId}"));
        }

        /// <summary>
        /// Get a complete dto including groups for a workproduct 
        /// </summary>
        /// <param name="workproduct">Workproduct which will be added to the complete dto </param>
        /// <returns>A complete full dto with grouped properties </returns>
        private WorkproductFullDtoWithGroupsDto? CreateWorkproductFullDtoWithGroupsDtoFromWorkproduct(WorkproductFullDto? workproduct)
        {
            // The wrapper is built even from a null workproduct; groups are filled only when an
            // artifact type is known.
            var workproductDto = new WorkproductFullDtoWithGroupsDto(workproduct);

            List<string> nativeProperties = new List<string>();

            if (workproductDto.Workproduct?.ArtifactTypeJC != null)
            {
                // Configured groups and native properties both depend on the artifact type code;
                // native properties are never placed in the extra group below.
                workproductDto.GroupedProperties = _propertyGroupConfigurationService.GetPropertyGroupConfigurationsByArtifactJC(workproductDto.Workproduct.ArtifactTypeJC.Value);
                nativeProperties = _propertyGroupConfigurationService.GetNativePropertiesByArtifactJC(workproductDto.Workproduct.ArtifactTypeJC.Value);
            }

            // A set of every tag already in a configured group, so each meta is checked against it
            // cheaply.
            var propertiesInGroups = workproductDto.GroupedProperties.SelectMany(g => g.Properties).ToHashSet();

            // Metas that are neither native nor in a configured group go into an extra "Source
            // Properties" group, so no stored property is hidden.
            var uncategorized = new PropertyGroupConfig
            {
                GroupName = "Source Properties",
                Properties = workproduct?.Metas?.Where(p => !nativeProperties.Contains(p.Tag) && !propertiesInGroups.Contains(p.Tag)).Select(a => a.Tag).ToArray()
            };

            // The extra group is added only when it would hold at least one tag; a null or empty
            // tag list leaves the groups unchanged.
            if (uncategorized.Properties is { Length: > 0 })
                workproductDto.GroupedProperties.Add(uncategorized);

            return workproductDto;
        }

        /// <summary>
        /// Computes the diferences between the contents of two versions of an workproducts
        /// </summary>
        /// <param name="wp1">Workproduct version with the updated data</param>
        /// <param name="wp2">Workproduct original data</param>
        /// <returns>Differences in workproduct properties</returns>
        private static WorkproductDiffDto GetDiffInformationBetweenWorkproducts(WorkproductFullDto wp1, WorkproductFullDto wp2)
        {
            // All six lists start empty, so callers get empty lists instead of null when nothing
            // differs.
            var result = new WorkproductDiffDto
            {
                AddedScalarProperties = new(),
                UpdatedScalarProperties = new(),
                DeletedScalarProperties = new(),
                AddedMetas = new(),
                UpdatedMetas = new(),
                DeletedMetas = new()
            };

            // Each scalar field is compared as a string under its property name; here wp1 is the
            // old value and wp2 the new one.
            CompareScalarProperty(result, nameof(wp1.Name), wp1.Name, wp2.Name);
            CompareScalarProperty(result, nameof(wp1.DescriptionHtml), wp1.DescriptionHtml, wp2.DescriptionHtml);
            CompareScalarProperty(result, nameof(wp1.Header), wp1.Header, wp2.Header);
            CompareScalarProperty(result, nameof(wp1.CodeInSource), wp1.CodeInSource, wp2.CodeInSource);
            // RootId is turned into a string before comparing, so for these ids only an update or
            // no entry can result.
            CompareScalarProperty(result, nameof(wp1.RootId), wp1.RootId.ToString(), wp2.RootId.ToString());
            CompareScalarProperty(result, nameof(wp1.ParentId), wp1.ParentId.ToString(), wp2.ParentId.ToString());
            CompareScalarProperty(result, nameof(wp1.ArtifactTypeJC), wp1.ArtifactTypeJC?.ToString(), wp2.ArtifactTypeJC?.ToString());

            // Metas are compared separately by the pair of tag and value type rather than by tag
            // alone.
            CompareMetas(result, wp1.Metas, wp2.Metas);

            // Construir diferencias inline de texto por propiedad actualizada
            foreach (var updated in result.UpdatedScalarProperties)
                updated.ValueDiff = BuildHtmlDiff(updated.OldValue, updated.NewValue);

            // The HTML diff is computed only for updated entries; added and deleted entries keep
            // their plain old or new value.
            foreach (var updated in result.UpdatedMetas)
                updated.ValueDiff = BuildHtmlDiff(updated.OldValue, updated.NewValue);

            return result;
        }

        /// <summary>
        /// Auxiliary function for comparing a scalar property
        /// </summary>
        /// <param name="result">Object for storing the results of the comparison</param>
        /// <param name="propertyName">Property of the comparison</param>
        /// <param name="oldValue">Old value of the property</param>
        /// <param name="newValue">New value of the property</param>
        private static void CompareScalarProperty(WorkproductDiffDto result, string propertyName, string? oldValue, string? newValue)
        {
            // Ignorar vacíos VS nulos
            if (string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))
                return;

            // Null and empty count as the same value, so a field going from "" to "Draft" is
            // recorded as added with OldValue null.
            if (string.IsNullOrEmpty(oldValue) && !string.IsNullOrEmpty(newValue))
            {
                result.AddedScalarProperties.Add(new()
                {
                    PropertyName = propertyName,
                    OldValue = null,
                    NewValue = newValue
                });
                return;
            }

            // The opposite move, for example "Draft" to null, is recorded as deleted with NewValue
            // null.
            if (!string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))
            {
                result.DeletedScalarProperties.Add(new()
                {
                    PropertyName = propertyName,
                    OldValue = oldValue,
                    NewValue = null
                });
                return;
            }

            // Both values are non-empty here, and an ordinal mismatch such as "Draft" versus
            // "draft" is recorded as an update.
            if (oldValue != newValue)
            {
                result.UpdatedScalarProperties.Add(new()
                {
                    PropertyName = propertyName,
                    OldValue = oldValue,
                    NewValue = newValue
                });
            }
        }

        /// <summary>
        /// Devuelve un HTML con el diff de caracteres envuelto en spans verdes (añadido) y rojos con
        /// tachado (eliminado). Si no hay cambios devuelve null.
        /// </summary>
        private static string? BuildHtmlDiff(string? oldValue, string? newValue)
        {
            // Null inputs become empty strings, so a null side diffs as all insertions or all
            // deletions.
            string o = oldValue ?? string.Empty;
            string n = newValue ?? string.Empty;

            // Equal values yield null, which leaves ValueDiff unset for that entry.
            if (o == n)
                return null;

            // The two false arguments keep whitespace and case differences significant, and
            // CharacterChunker makes every diff piece a single character rather than a line.
            DiffPaneModel model = new InlineDiffBuilder(new Differ()).BuildDiffModel(
                o, n, false, false,
                CharacterChunker.Instance);

            StringBuilder sb = new StringBuilder();

            // Each piece is written in model order, with no separators between pieces, so the
            // output reads as one continuous string.
            foreach (DiffPiece piece in model.Lines)
            {
                // Text is HTML-encoded before it is wrapped in spans, so markup inside values such
                // as DescriptionHtml is shown as text, not rendered.
                string text = WebUtility.HtmlEncode(piece.Text ?? string.Empty);
                // Line breaks become a visible ↵ so that changes in newlines show up inline;
                // "\r\n" is replaced first so it counts as one mark, not two.
                text = text.Replace("\r\n", "↵").Replace("\n", "↵");

                // For "cat" to "cut", c and t are written plain, a is wrapped in the struck red
                // span and u in the green span.
                switch (piece.Type)
                {
                    case ChangeType.Inserted:
                        sb.Append($"<span style=\"background-color:#c8e6c9;\">{text}</span>");
                        break;
                    case ChangeType.Deleted:
                    // Modified pieces get the same removed style as deleted ones.
                    case ChangeType.Modified:
                        sb.Append($"<span style=\"background-color:#ffcdd2;text-decoration:line-through;\">{text}</span>");
                        break;
                    default:
                        sb.Append(text);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Auxiliary function for comparing metadata
        /// </summary>
        /// <param name="result">Object for storing the results of the comparison</param>
        /// <param name="metas1">Metadata for the older workproduct version</param>
        /// <param name="metas2">Metadata for the updated workproduct version</param>
        private static void CompareMetas(WorkproductDiffDto result, List<MetadataDto>? metas1, List<MetadataDto>? metas2)
        {
            // The key is the tag together with the value type as a string; a list holding two
            // metas with the same key makes ToDictionary throw ArgumentException. A null list
            // counts as empty.
            var dict1 = metas1?.ToDictionary(m => (m.Tag, m.ValueType.ToString())) ?? new();
            var dict2 = metas2?.ToDictionary(m => (m.Tag, m.ValueType.ToString())) ?? new();

            // A pass over the newer metas finds additions and changed values.
            foreach (var kvp in dict2)
            {
                if (dict1.TryGetValue(kvp.Key, out var oldMeta))
                {
                    // Values are compared with plain string inequality, so a change in case alone
                    // is an update.
                    if (oldMeta.Value != kvp.Value.Value)
                    {
                        result.UpdatedMetas.Add(new()
                        {
                            Tag = kvp.Key.Tag,
                            ValueType = kvp.Key.Item2,
                            OldValue = oldMeta.Value,
                            NewValue = kvp.Value.Value
                        });
                    }
                }
                else
                {
                    result.AddedMetas.Add(new()
                    {
                        Tag = kvp.Key.Tag,
                        ValueType = kvp.Key.Item2,
                        OldValue = null,
                        NewValue = kvp.Value.Value
                    });
                }
            }

            // A second pass over the older metas finds keys missing from the newer list; a tag
            // whose value type changed therefore appears once as deleted and once as added.
            foreach (var kvp in dict1)
            {
                if (!dict2.ContainsKey(kvp.Key))
                {
                    result.DeletedMetas.Add(new()
                    {
                        Tag = kvp.Key.Tag,
                        ValueType = kvp.Key.Item2,
                        OldValue = kvp.Value.Value,
                        NewValue = null
                    });
                }
            }
        }

        /// <summary>
        /// Set the workproduct field from the dto udpate helper method
        /// </summary>
        /// <param name="workproductFullDto">Target dto </param>
        /// <returns>Parsed dto update workproduct </returns>
        private static UpdateWorkproductDto? CreateUpdateWorkproductFromWorkproduct(WorkproductFullDto? workproductFullDto)
        {
            // A null version yields a null update request, which is passed on to UpdateWorkproduct
            // as it is.
            if (workproductFullDto == null)
                return null;

            var propertyOperationDtos = new List<PropertyOperationDto>();
            
            // A null or empty Metas list produces no property operations, while the scalar fields
            // are still set.
            if (workproductFullDto.Metas?.Count > 0)
            {
                foreach (var meta in workproductFullDto.Metas)
                {
                    // Each stored meta becomes one UpdateTagOrCreate operation that keeps its tag,
                    // value, value type and metaproperty flag.
                    PropertyOperationDto propertyOperationDto = new()
                    {
                        Op = PropertyOperationType.UpdateTagOrCreate,
                        Tag = meta.Tag,
                        Value = meta.Value,
                        ValueType = meta.ValueType,
                        IsMetaproperty = meta.IsMetaproperty
                    };

                    propertyOperationDtos.Add(propertyOperationDto);
                }
            }

            ArtifactTypes? artifactType = null;
            // Only codes defined in ArtifactTypes are converted; an undefined code leaves
            // ArtifactType null instead of casting an out-of-range value.
            if (workproductFullDto.ArtifactTypeJC.HasValue && Enum.IsDefined(typeof(ArtifactTypes), workproductFullDto.ArtifactTypeJC.Value))
                artifactType = (ArtifactTypes)workproductFullDto.ArtifactTypeJC;

            // Every scalar field of the version is copied across, so nulls in the stored version
            // are passed to the update as nulls.
            return new UpdateWorkproductDto
            {
                Name = workproductFullDto.Name,
                HtmlDescription = workproductFullDto.DescriptionHtml,
                Header = workproductFullDto.Header,
                RootArtifactId = workproductFullDto.RootId,
                ParentId = workproductFullDto.ParentId,
                CodeInSource = workproductFullDto.CodeInSource,
                ArtifactType = artifactType,
                PropertyOperations = propertyOperationDtos
            };
        }
    }
}
