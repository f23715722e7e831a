/*
 * Loads a module's property definitions through IDocumentPropertiesService and post-processes
 * those definitions and workproduct meta values in place. Attribute definitions that name an enum
 * or simple-workflow type get their allowed values filled in from the matching definition in the
 * same result, decoded with DecompressGzip helpers or parsed as JSON. Image-typed attribute
 * definitions yield a case-insensitive set of column-name tags, which is used to drop those tags
 * from a requested filter or to blank the matching meta values. Other-attribute definitions
 * flagged as loaded in workproducts decide whether Html_MEDATA meta values are decompressed into
 * CRLF-joined text. Several entry points block synchronously on the async lookups, and several
 * lookup failures degrade to empty results rather than errors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cake.Next.Domain.Core;
using Domain.Dto.AttributesGlossary;
using Domain.Dto.Cake;
using Domain.Dto.Workproduct;
using Domain.Model.Cake;
using Domain.Services.PropertiesGlossary;
using Domain.Utils;
using Newtonsoft.Json;
using Quarinor.Face;
using Quasator.Next.Domain.Dtos.Attributes;
using Quasator.Next.Infrastructure.Session;
using Cake.Enums;

namespace Quasator.Next.Services.Utilities
{
    /// <summary>
    /// All members are static, so the class is used without an instance.
    /// </summary>
    public class InternalPropertiesUtils
    {
        /// <summary>
        /// Substrings that IsImageAttributeDefinition looks for, ignoring case, anywhere in an
        /// attribute's type string; a type string containing any one of them counts as an image
        /// attribute.
        /// </summary>
        private static readonly string[] ImageAttributeTypeMarkers =
        {
            "System.Drawing.Image",
            "System.Drawing.Bitmap",
            "System.Windows.Media.ImageSource",
            "DevExpress.XtraPrinting.Native.ExportOptionsPropertiesNames+Image"
        };

        /// <summary>
        /// Returns the service's own result object after enriching its DTOs, so a failed or empty
        /// result passes through untouched and callers see the filled-in values on the same list
        /// instances.
        /// </summary>
        internal static async Task<Result<List<DataElementDto>, AppError>> GetAllPropertyDefinitionsByModuleId(SesNextSession session, IDocumentPropertiesService documentPropertiesService, int moduleId)
        {
            Result<List<DataElementDto>, AppError> definitionsResult = await documentPropertiesService.GetAllPropertyDefinitionsByModuleId(moduleId, session.AccessLevelForCurrentUser);
            {
                if (definitionsResult.IsSuccess)
                {
                    if (definitionsResult.Value?.Count > 0)
                    {
                        // Both lookup lists are built from the full result before the loop, so an
                        // attribute can reference an enum or workflow definition that appears
                        // later in the list.
                        List<DataElementDto> dataElementDtosEnumDefinitions = definitionsResult.Value.Where(de => de != null && de.TypeOfDataElement == DataElementType.EnumTypeDefinition).ToList();
                        List<DataElementDto> dataElementDtosWorkflowDefinitions = definitionsResult.Value.Where(de => de != null && de.TypeOfDataElement == DataElementType.SimpleWorkflowDefinition).ToList();

                        foreach (var dataElementDto in definitionsResult.Value)
                        {
                            if (dataElementDto != null)
                            {
                                // Enum
                                if (dataElementDto.TypeOfDataElement == DataElementType.AttributeDefinition)
                                {
                                    if (!string.IsNullOrWhiteSpace(dataElementDto.EnumTypeDefinitionName))
                                    {
                                        // The target is chosen by a substring test on the type
                                        // string: one containing SimpleWorkflow fills
                                        // WorkFlowValuesProcessedString, any other attribute with
                                        // an enum type name fills EnumValuesProcessed; either may
                                        // end up null when no matching definition exists or
                                        // decoding fails.
                                        if (!string.IsNullOrWhiteSpace(dataElementDto.AttributePropertyTypeAsString) && dataElementDto.AttributePropertyTypeAsString.Contains("SimpleWorkflow"))
                                        {
                                            dataElementDto.WorkFlowValuesProcessedString = GetValuesFromWorkFlowDefinition(dataElementDto.EnumTypeDefinitionName, dataElementDtosWorkflowDefinitions);
                                        }
                                        else
                                        {
                                            dataElementDto.EnumValuesProcessed = GetValuesFromEnumDefinition(dataElementDto.EnumTypeDefinitionName, dataElementDtosEnumDefinitions);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return definitionsResult;
        }

        /// <summary>
        /// Takes the first enum definition whose Name equals the given name exactly
        /// (case-sensitive) and turns its EnumValues text into an int-keyed map via DecompressGzip;
        /// returns null for a blank name, no candidates, no match, blank content, or any exception
        /// during decoding.
        /// </summary>
        private static Dictionary<int, string> GetValuesFromEnumDefinition(string EnumTypeDefinitionName, List<DataElementDto> dataElementDtosEnumDefinitions)
        {
            Dictionary<int, string> enumValuesByRank = null;
            if (!string.IsNullOrWhiteSpace(EnumTypeDefinitionName) && dataElementDtosEnumDefinitions?.Count > 0)
            {
                string enumValuesAsGzip = dataElementDtosEnumDefinitions.FirstOrDefault(de => de != null && de.Name == EnumTypeDefinitionName)?.EnumValues;
                if (!string.IsNullOrWhiteSpace(enumValuesAsGzip))
                {
                    try
                    {
                        var enumValuesAsDecompressedMEDATA = DecompressGzip.DecompressGZipBase64(enumValuesAsGzip);
                        if (!string.IsNullOrWhiteSpace(enumValuesAsDecompressedMEDATA))
                        {
                            enumValuesByRank = DecompressGzip.SplitMEDATAToDict(enumValuesAsDecompressedMEDATA);
                        }
                    }
                    catch { /* ignored */ }
                }
            }

            return enumValuesByRank;
        }

        /// <summary>
        /// Same lookup as for enums but reading SimpleWorkflowAsString, which is handed to
        /// ParseWorkflow as JSON; a parse exception is swallowed here so callers get null, while
        /// JSON that deserializes to null yields an empty dictionary.
        /// </summary>
        private static Dictionary<string, List<string>> GetValuesFromWorkFlowDefinition(string enumTypeDefinitionName, List<DataElementDto> dataElementDtosWorkflowDefinitions)
        {
            Dictionary<string, List<string>> enumValuesByRank = null;
            if (!string.IsNullOrWhiteSpace(enumTypeDefinitionName) && dataElementDtosWorkflowDefinitions?.Count > 0)
            {
                string enumValuesAsGzip = dataElementDtosWorkflowDefinitions.FirstOrDefault(de => de != null && de.Name == enumTypeDefinitionName)?.SimpleWorkflowAsString;
                if (!string.IsNullOrWhiteSpace(enumValuesAsGzip))
                {
                    try
                    {
                        enumValuesByRank = ParseWorkflow(enumValuesAsGzip);
                    }
                    catch { /* ignored */ }
                }
            }

            return enumValuesByRank;
        }

        /// <summary>
        /// Flattens a two-level JSON object into one map: outer keys are discarded and each inner
        /// key maps to its cleaned list of lines. If deserialization throws, the finally block
        /// still runs with root null but the exception continues to the caller, so the return is
        /// reached only after a successful parse.
        /// </summary>
        private static Dictionary<string, List<string>> ParseWorkflow(string raw)
        {
            Dictionary<string, Dictionary<string, List<string>>> root = null;
            var parsed = new Dictionary<string, List<string>>();
            try
            {
                root = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, List<string>>>>(raw);
            }
            finally
            {
                parsed = new Dictionary<string, List<string>>();
                if (root != null)
                {
                    foreach (var outer in root.Values)
                    {
                        foreach (var kvp in outer)
                        {
                            // Each string may hold several lines; CR is turned into LF so CRLF, CR
                            // and LF split alike, empty pieces are dropped, then each piece is
                            // trimmed. Example: the value "Open" CR LF "Closed " becomes "Open" LF
                            // LF "Closed ", splits into "Open" and "Closed ", and trims to Open
                            // and Closed. A whitespace-only piece survives the split and trims to
                            // an empty string.
                            var items = kvp.Value
                                .Select(v => v.Replace("\r", "\n"))
                                .SelectMany(v => v.Split('\n', System.StringSplitOptions.RemoveEmptyEntries))
                                .Select(v => v.Trim())
                                .ToList();

                            // An inner key repeated under different outer keys is overwritten, so
                            // the last outer entry in enumeration order wins.
                            parsed[kvp.Key] = items;
                        }
                    }
                }
            }
            return parsed;
        }

        /// <summary>
        /// Groups workproducts by RootId, which is passed on as the module id, and runs the
        /// per-module overload once per group so each distinct root costs one definitions lookup;
        /// null items, RootId of zero or less, and workproducts without metas are skipped.
        /// </summary>
        internal static void StripImageMetaValues(SesNextSession session, IDocumentPropertiesService documentPropertiesService, IEnumerable<WorkproductFullDto> workproductDtos)
        {
            if (session == null || documentPropertiesService == null || workproductDtos == null)
            {
                return;
            }

            var workproductsByModuleId = workproductDtos
                .Where(wp => wp != null && wp.RootId > 0 && wp.Metas?.Count > 0)
                .GroupBy(wp => wp.RootId);

            foreach (var rootIdGroup in workproductsByModuleId)
            {
                StripImageMetaValues(session, documentPropertiesService, rootIdGroup.Key, rootIdGroup);
            }
        }

        /// <summary>
        /// Guard failures and an empty image tag set return the caller's list instance unchanged;
        /// otherwise a new list is returned. Matching is case-insensitive through the set's
        /// comparer, so with image tag Photo a filter of PHOTO and Title becomes just Title.
        /// </summary>
        internal static List<string> RemoveImagePropertyTagsFromFilter(
            SesNextSession session,
            IDocumentPropertiesService documentPropertiesService,
            int moduleId,
            List<string> metaPropertyFilter)
        {
            if (session == null || documentPropertiesService == null || moduleId <= 0 || metaPropertyFilter == null ||
                metaPropertyFilter.Count == 0)
            {
                return metaPropertyFilter;
            }

            var imagePropertyTags = GetImagePropertyTagsByModuleId(session, documentPropertiesService, moduleId);
            if (imagePropertyTags.Count == 0)
            {
                return metaPropertyFilter;
            }

            return metaPropertyFilter.Where(tag => !imagePropertyTags.Contains(tag)).ToList();
        }

        /// <summary>
        /// Wraps one workproduct in an array for the per-module overload; a null workproduct
        /// returns before any lookup.
        /// </summary>
        internal static void StripImageMetaValues(
            SesNextSession session,
            IDocumentPropertiesService documentPropertiesService,
            int moduleId,
            WorkproductFullDto workproductDto)
        {
            if (workproductDto == null)
            {
                return;
            }

            StripImageMetaValues(session, documentPropertiesService, moduleId, new[] { workproductDto });
        }

        /// <summary>
        /// Blanks, rather than removes, each meta whose tag is an image property tag of the module,
        /// mutating the DTOs in place, so meta count and order are unchanged. Nothing happens when
        /// a guard fails or the module has no image-typed definitions.
        /// </summary>
        internal static void StripImageMetaValues(
            SesNextSession session,
            IDocumentPropertiesService documentPropertiesService,
            int moduleId,
            IEnumerable<WorkproductFullDto> workproductDtos)
        {
            if (session == null || documentPropertiesService == null || moduleId <= 0 || workproductDtos == null)
            {
                return;
            }

            var imagePropertyTags = GetImagePropertyTagsByModuleId(
                session,
                documentPropertiesService,
                moduleId);
            if (imagePropertyTags.Count == 0)
            {
                return;
            }

            foreach (var workproduct in workproductDtos)
            {
                if (workproduct?.Metas == null)
                {
                    continue;
                }

                foreach (var meta in workproduct.Metas)
                {
                    // Blank tags never match; other tags match ignoring case.
                    if (!string.IsNullOrWhiteSpace(meta.Tag) && imagePropertyTags.Contains(meta.Tag))
                    {
                        meta.Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the module's image property tags as a case-insensitive set of trimmed
        /// DefaultColumnName values. An exception from the lookup, a failed result or an empty list
        /// yields an empty set, which each caller in this class treats as nothing to do.
        /// </summary>
        internal static HashSet<string> GetImagePropertyTagsByModuleId(
            SesNextSession session,
            IDocumentPropertiesService documentPropertiesService,
            int moduleId)
        {
            var imagePropertyTags = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

            Result<List<DataElementDto>, AppError> definitionsResult;
            try
            {
                // Blocks synchronously on the async definitions lookup, which also runs the enum
                // and workflow enrichment even though only type strings and column names are read
                // here.
                definitionsResult = GetAllPropertyDefinitionsByModuleId(session, documentPropertiesService, moduleId)
                    .GetAwaiter()
                    .GetResult();
            }
            catch
            {
                return imagePropertyTags;
            }

            // A null Value is treated the same as an empty list.
            if (!definitionsResult.IsSuccess || !(definitionsResult.Value?.Count > 0))
            {
                return imagePropertyTags;
            }

            foreach (var definition in definitionsResult.Value)
            {
                if (!IsImageAttributeDefinition(definition))
                {
                    continue;
                }

                // A column name that is null or blank after trimming contributes nothing;
                // duplicates differing only in case collapse into one entry.
                var propertyTag = definition.DefaultColumnName?.Trim();
                if (!string.IsNullOrWhiteSpace(propertyTag))
                {
                    imagePropertyTags.Add(propertyTag);
                }
            }

            return imagePropertyTags;
        }

        /// <summary>
        /// A null definition or blank type string is not an image; otherwise any marker appearing
        /// in the type string qualifies, e.g. System.Drawing.Bitmap followed by an assembly suffix.
        /// </summary>
        private static bool IsImageAttributeDefinition(DataElementDto definition)
        {
            var attributeType = definition?.AttributePropertyTypeAsString;
            return !string.IsNullOrWhiteSpace(attributeType) &&
                   ImageAttributeTypeMarkers.Any(marker => attributeType.Contains(marker, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Fetches the module's other-attribute definitions as one serialized string, deserializes
        /// it, keeps only non-null entries with LoadedInWorkproducts set and converts them to DTOs.
        /// A failed service call, blank string or empty deserialization returns a successful empty
        /// list, so the service's error is not passed on.
        /// </summary>
        internal static async Task<Result<List<OtherAttributeDefinitionsDto>, AppError>> GetAllOtherAttributeDefinitionsByModuleId(SesNextSession session, IDocumentPropertiesService documentPropertiesService, int moduleId)
        {
            Result<string, AppError> otherAttributeDefinitionsResult =
                await documentPropertiesService.GetAllOtherAttributeDefinitionsByModuleId(moduleId, session.AccessLevelForCurrentUser);
            // Relies on implicit conversion from a list to a success result; this is returned on
            // every path except the ToDto one.
            Result<List<OtherAttributeDefinitionsDto>, AppError> otherAttributeDefinitionsDtosResult = new List<OtherAttributeDefinitionsDto>();
            if (otherAttributeDefinitionsResult.IsSuccess && !string.IsNullOrWhiteSpace(otherAttributeDefinitionsResult.Value))
            {
                var otherAttributesSerialized = otherAttributeDefinitionsResult.Value
                    .DeserializeOtherAttributeDefinitions();
                if (otherAttributesSerialized?.Count > 0)
                {
                    List<KeyValuePair<string, Quarinor.Face.Attributes.OtherAttributesDefinitions>> otherAttributesDefinitions
                        = otherAttributesSerialized.Where(othAtt => othAtt.Value != null && othAtt.Value.LoadedInWorkproducts).ToList();
                    return OtherAttributeDefinitionsDto.ToDto(otherAttributesDefinitions);
                }
            }

            return otherAttributeDefinitionsDtosResult;
        }

        /// <summary>
        /// Converts Html_MEDATA meta values of many workproducts into CRLF-joined lines, in place.
        /// The other-attribute definitions are fetched once for the whole batch by blocking on
        /// Result, and nothing is converted when that lookup yields no entries.
        /// </summary>
        internal static void ParseMetas(SesNextSession session, IDocumentPropertiesService documentPropertiesService, int moduleId, IEnumerable<WorkproductFullDto> workproductDtos)
        {
            // Count() enumerates the sequence here, and the Where below enumerates it again.
            if (session != null && documentPropertiesService != null && workproductDtos != null && workproductDtos.Count() > 0)
            {
                var workproducts = workproductDtos.Where(wp => wp != null && wp.Metas?.Count > 0).ToList();
                if (workproducts?.Count > 0)
                {

                    Dictionary<string, OtherAttributeDefinitionsDto> otherAttributeDefinitions = null;
                    var otherAttributeDefinitionsTask = GetAllOtherAttributeDefinitionsByModuleId(session, documentPropertiesService, moduleId);
                    if (otherAttributeDefinitionsTask.Result.IsSuccess)
                    {
                        if (otherAttributeDefinitionsTask.Result.Value?.Count > 0)
                        {
                            otherAttributeDefinitions = new Dictionary<string, OtherAttributeDefinitionsDto>();
                            foreach (var otherAttribute in otherAttributeDefinitionsTask.Result.Value)
                            {
                                // Dictionary.Add throws on a repeated AttributeName, so duplicate
                                // names in the definitions end the whole call with an exception.
                                otherAttributeDefinitions.Add(otherAttribute.AttributeName, otherAttribute);
                            }
                        }
                    }
                    if (otherAttributeDefinitions?.Count > 0)
                    {
                        foreach (var workproductDto in workproducts)
                        {
                            if (workproductDto.Metas?.Count > 0)
                            {
                                // Is this workproduct has other attributes
                                if (workproductDto.Metas.Find(met => met.ValueType == MetaTagValueType.Html_MEDATA) != null)
                                {
                                    //
                                    //  WARNING!!:
                                    //          Tags really MUST be on the dictionary. If not, {MEDATA}Value{/MEDATA} will appear on Value and make confusion.
                                    //
                                    foreach (var meta in workproductDto.Metas)
                                    {
                                        // Here the dictionary only gates whether any conversion
                                        // runs; each non-blank Html_MEDATA value is decoded and
                                        // its split segments joined with CRLF without checking its
                                        // tag against the dictionary.
                                        if (meta.ValueType == MetaTagValueType.Html_MEDATA && !string.IsNullOrWhiteSpace(meta.Value))
                                        {
                                            meta.Value = string.Join("\r\n", DecompressGzip.SplitMEDATA(DecompressGzip.DecompressGZipBase64(meta.Value)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-workproduct variant with the same blocking lookup and dictionary build, but a
        /// meta is converted only when its tag is a key of the other-attribute dictionary.
        /// </summary>
        internal static void ParseMetas(SesNextSession session, IDocumentPropertiesService documentPropertiesService, int moduleId, WorkproductFullDto workproductFullDto)
        {
            if (session != null && documentPropertiesService != null && workproductFullDto != null)
            {
                if (workproductFullDto.Metas?.Count > 0)
                {
                    Dictionary<string, OtherAttributeDefinitionsDto> otherAttributeDefinitions = null;
                    var otherAttributeDefinitionsTask = GetAllOtherAttributeDefinitionsByModuleId(session, documentPropertiesService, moduleId);
                    if (otherAttributeDefinitionsTask.Result.IsSuccess)
                    {
                        if (otherAttributeDefinitionsTask.Result.Value?.Count > 0)
                        {
                            otherAttributeDefinitions = new Dictionary<string, OtherAttributeDefinitionsDto>();
                            foreach (var otherAttribute in otherAttributeDefinitionsTask.Result.Value)
                            {
                                otherAttributeDefinitions.Add(otherAttribute.AttributeName, otherAttribute);
                            }

                            if (otherAttributeDefinitions?.Count > 0)
                            {
                                if (workproductFullDto.Metas?.Count > 0)
                                {
                                    if (workproductFullDto.Metas.Find(met=>met.ValueType == MetaTagValueType.Html_MEDATA) != null)
                                    {
                                        //
                                        //  WARNING!!:
                                        //          Tags really MUST be on the dictionary. If not, {MEDATA}Value{/MEDATA} will appear on Value and make confusion.
                                        //
                                        foreach (var meta in workproductFullDto.Metas)
                                        {
                                            if (meta.ValueType == MetaTagValueType.Html_MEDATA && !string.IsNullOrWhiteSpace(meta.Value))
                                            {
                                                // The dictionary uses the default string comparer,
                                                // so tag and AttributeName must match exactly,
                                                // including case; non-matching Html_MEDATA metas
                                                // keep their stored value.
                                                if (otherAttributeDefinitions.ContainsKey(meta.Tag))
                                                {
                                                    meta.Value = string.Join("\r\n", DecompressGzip.SplitMEDATA(DecompressGzip.DecompressGZipBase64(meta.Value)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
