/*
 * Turns batches of scraped data into obsolescence alert candidates using Cake's indexer and the
 * patterns it reports. InitializeAsync refreshes the indexer's patterns tree from a configured
 * pattern group. GenerateCandidatesAsync takes each item in turn: it indexes the item's content
 * and metadata into a new artifact, then reads back the fulfilled patterns and the artifact's
 * metas. It builds at most one candidate per item, and only when some pattern was fulfilled.
 * Version, element and support-end fields come from metas whose tags equal property names set in
 * the options.
 */
using System.Text;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// Deterministic candidate generator powered by Cake's analyzer. Replaces LLM usage entirely.
/// </summary>
public sealed class DeterministicCandidateGenerator : IAlertCandidateGenerator
{
    /// <summary>
    /// Analysis settings. When CakeAnalysisOptions is null, InitializeAsync returns false and every
    /// meta lookup compares tags against a null property name.
    /// </summary>
    private readonly AiServiceOptions _options;
    /// <summary>
    /// The shared Cake manager. Its Engine resolves pattern groups and the artifact type, and its
    /// DataStore.Indexer is both refreshed here and used to index each item.
    /// </summary>
    private readonly CakeManager _cakeManager;
    private readonly ILogger<DeterministicCandidateGenerator> _logger;

    public string Name => "Deterministic Analysis (Cake)";

    public DeterministicCandidateGenerator(
        IOptions<AiServiceOptions> options,
        CakeManager cakeManager,
        ILogger<DeterministicCandidateGenerator> logger)
    {
        // The options value is read once at construction and kept for the life of this generator.
        _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
        _cakeManager = cakeManager ?? throw new ArgumentNullException(nameof(cakeManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public Task<bool> InitializeAsync(CancellationToken cancellationToken = default)
    {
        // A missing options block or an empty pattern group name skips the refresh and returns
        // false without logging anything.
        if (_options.CakeAnalysisOptions != null && !string.IsNullOrEmpty(_options.CakeAnalysisOptions.PatternGroupForIndex))
        {
            _logger.LogDebug("Initializing Cake patterns tree for pattern group '{PatternGroup}'", _options.CakeAnalysisOptions.PatternGroupForIndex);
            // Looks up the pattern group by name. A null result falls through to the warning below
            // and returns false.
            var engine = _cakeManager.Engine.Pattern_GroupFromName(_options.CakeAnalysisOptions.PatternGroupForIndex);
            if (engine != null)
            {
                // The refresh result is returned as is. A false from here means the group was
                // found but the refresh reported failure.
                var success = _cakeManager.DataStore.Indexer.RefreshPatternsTree(engine) ;
                if (success)
                {
                    _logger.LogDebug("Successfully initialized patterns tree for pattern group '{PatternGroup}'", _options.CakeAnalysisOptions.PatternGroupForIndex);
                }
                else
                {
                    _logger.LogWarning(AlertGeneratorResources.FailedToInitializePatternsTreeErrorMessage, _options.CakeAnalysisOptions.PatternGroupForIndex);
                }

                return Task.FromResult(success);
            }

            _logger.LogWarning(AlertGeneratorResources.PatternGroupNotFoundErrorMessage, _options.CakeAnalysisOptions.PatternGroupForIndex);
        }

        return Task.FromResult(false);
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> GenerateCandidatesAsync(IEnumerable<ScrapedData> scrapedDataBatch, CancellationToken cancellationToken = default)
    {
        // Count() enumerates the batch once for this log message before the loop enumerates it
        // again.
        _logger.LogDebug("Generating deterministic candidates for batch of {Count} items...", scrapedDataBatch.Count());

        List<ObsolescenceAlertCandidate> candidates = [];

        foreach (var scrapedData in scrapedDataBatch)
        {
            // Each item yields either an empty list or a list holding exactly one candidate. Items
            // with no candidate are not logged.
            var candidate = GenerateCandidatesForScrapedDataAsync(scrapedData);
            if (candidate.Count > 0)
            {
                _logger.LogDebug("Generated {Count} candidates for scraped data item with ID '{ScrapedDataId}'", candidate.Count, scrapedData.SourceUrl);
                candidates.AddRange(candidate);
            }
        }

        // All the work above runs synchronously, and the finished list is wrapped in an already
        // completed task.
        return await Task.FromResult(candidates);
    }

    /// <summary>
    /// Generates candidates for a single scraped data item.
    /// </summary>
    /// <param name="scrapedData">The scraped data to analyze.</param>
    /// <returns>List of generated candidates.</returns>
    private List<ObsolescenceAlertCandidate> GenerateCandidatesForScrapedDataAsync(ScrapedData scrapedData)
    {
        // Each metadata pair becomes one "key value" line, so a pair with key Version and value
        // 2.1 becomes "Version 2.1". The lines are joined with newlines so each pair sits on its
        // own line.
        var metadata = scrapedData.Metadata.Select(kv => $"{kv.Key} {kv.Value}").ToList();
        var combinedMetadata = string.Join(Environment.NewLine, metadata);

        // 1. Crear artefacto de indexación
        var artifact = CreateIndexArtifact(useKMTestingArtifact: true);

        // 2. Construir texto evitando join redundante
        var sbText = new StringBuilder();
        // The content comes first and the metadata block follows. Each is ended with a newline so
        // the two never run together.
        sbText.AppendLine(scrapedData.Content);
        sbText.AppendLine(combinedMetadata);
        var textToIndex = sbText.ToString();

        // 3. Indexar
        var unifiedAuthoringInfos = _cakeManager.DataStore.Indexer.IndexText(textToIndex, artifact, true, false, false);

        // 4. Extraer información indexada
        var indexationMetas = GetMetasFromIndexationArtifact(artifact);
        var indexationRelationships = GetRelationshipsFromIndexationArtifact(artifact);

        // 5. Analizar
        var candidates = AnalyzeIndexationInformation(unifiedAuthoringInfos, indexationMetas, indexationRelationships, scrapedData);

        // 6. Limpiar información extraída
        indexationMetas.Clear();
        // Only these local copies are emptied. The candidate already holds the strings it needs,
        // and the artifact's own collections are left as they are.
        indexationRelationships.Clear();

        // Returns a new list holding the analysis results.
        return [.. candidates];
    }

    /// <summary>
    /// Analyzes indexation information to generate obsolescence alert candidates.
    /// </summary>
    /// <param name="authoringInfos">Authoring information from indexing.</param>
    /// <param name="metas">Extracted metadata information.</param>
    /// <param name="relationships">Extracted relationship information.</param>
    /// <param name="scrapedData">Original scraped data.</param>
    /// <returns>List of generated candidates.</returns>
    private List<ObsolescenceAlertCandidate> AnalyzeIndexationInformation(
        List<AuthoringInfo> authoringInfos,
        List<Meta> metas,
        List<RSHP> relationships,
        ScrapedData scrapedData)
    {
        List<ObsolescenceAlertCandidate> candidates = [];

        // Patterns are flattened across every authoring info without removing duplicates. A
        // pattern fulfilled twice therefore counts twice in the name and in the justification.
        var patterns = GetPatternsFromIndexation(authoringInfos);

        // With no fulfilled pattern the result is an empty list. With one or more, a single
        // candidate summarises all of them, and its name is formatted from the item's Id and the
        // pattern count.
        if(patterns.Count > 0)
        {
            // Construir candidato reutilizando información detectada
            var candidate = new ObsolescenceAlertCandidate
            {
                Name = string.Format(
                    format: AlertGeneratorResources.DeterministicAlertName,
                    scrapedData.Id,
                    patterns.Count),
                ScrapedDataId = scrapedData.Id,
                SourceOrigin = scrapedData.SourceUrl,
                DetectedText = GetDetectedTextFromAuthoringInfos(authoringInfos),
                AffectedMetadataType = MetadataType.Unknown,
                AffectedElement = metas.FirstOrDefault(x => string.Equals(x.TagAsString, _options.CakeAnalysisOptions?.FormatPropertyName))?.ValueAsString ?? scrapedData.AffectedElements,
                AiJustification = BuildStructuredJustification(patterns),
                TriggerKeywords = [.. patterns.Select(p => p.Description)],
                AnalyzedAt = DateTimeOffset.UtcNow,
                CurrentVersion = metas.FirstOrDefault(x => string.Equals(x.TagAsString, _options.CakeAnalysisOptions?.CurrentVersionPropertyName))?.ValueAsString,
                NewVersion = metas.FirstOrDefault(x => string.Equals(x.TagAsString, _options.CakeAnalysisOptions?.NewVersionPropertyName))?.ValueAsString,
                SupportedUntil = DateTime.TryParseExact(
                    metas.FirstOrDefault(x => string.Equals(x.TagAsString, _options.CakeAnalysisOptions?.SupportEndDatePropertyName))?.ValueAsString,
                    "dd MMM yyyy",
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out var dt) ? dt : null,
                AiModelUsed = null,                
            };

            // AffectedElement falls back to the item's AffectedElements when no meta tag matches
            // FormatPropertyName. CurrentVersion and NewVersion stay null when no tag matches.
            // SupportedUntil parses only the exact form of a two-digit day, a three-letter English
            // month abbreviation and a four-digit year, and any other text or a missing meta gives
            // null.
            candidates.Add(candidate);
        }

        return candidates;
    }

    /// <summary>
    /// Creates an index artifact for Cake processing.
    /// </summary>
    /// <param name="useKMTestingArtifact">Whether to use the KM testing artifact.</param>
    /// <returns>The created artifact or null if not available.</returns>
    private Artifact? CreateIndexArtifact(bool useKMTestingArtifact)
    {
        // The result stays null when the engine or its test artifact type is missing. The indexer
        // then gets a null artifact, and the meta and relationship extractors return empty lists.
        Artifact? artifact = null;
        if (_cakeManager.Engine != null && useKMTestingArtifact)
        {
            var artifactType = _cakeManager.Engine.Test_KM_ArtifactType;

            if (artifactType != null)
            {
                // A new artifact is built on every call, so the metas read after indexing come
                // only from the current item's text.
                artifact = new Artifact(
                    _cakeManager.Engine,
                    "My KnowledgeManager test",
                    artifactType,
                    string.Empty,
                    string.Empty,
                    _cakeManager.Engine.WorkingLanguage,
                    false, null, false, null, null, null, null, null, string.Empty
                );
            }
        }

        return artifact;
    }

    /// <summary>
    /// Extracts valid patterns from indexed unified tokens.
    /// </summary>
    /// <param name="indexedTokens">Indexed authoring information.</param>
    /// <returns>List of valid patterns.</returns>
    private static List<Pattern> GetPatternsFromIndexation(List<AuthoringInfo> indexedTokens)
    {
        // Tolerates nulls at every level. A null list, null entries, null pattern dictionaries,
        // null restriction lists and restrictions with no fulfilled pattern are all skipped, and a
        // null list gives an empty result. The order follows the authoring infos and then each
        // dictionary's value order.
        return indexedTokens?
                .Where(sentenceInfo => sentenceInfo?.ValidPatterns?.Values != null)
                .SelectMany(sentenceInfo => sentenceInfo.ValidPatterns.Values)
                .Where(restrictionInfos => restrictionInfos != null)
                .SelectMany(restrictionInfos => restrictionInfos)
                .Where(restrictionInfo => restrictionInfo?.PatternFulfilled != null)
                .Select(restrictionInfo => restrictionInfo.PatternFulfilled)
                .ToList() ?? [];
    }

    /// <summary>
    /// Extracts metadata information from an indexation artifact.
    /// </summary>
    /// <param name="artifact">The indexation artifact.</param>
    /// <returns>List of Cake metadata objects.</returns>
    private static List<Meta> GetMetasFromIndexationArtifact(Artifact? artifact)
    {
        List<Meta> indexationMetas = [];

        if (artifact == null)
        {
            return indexationMetas;
        }

        // MetaDatas are added before MetaProperties. The FirstOrDefault tag lookups in the
        // analysis therefore prefer a MetaDatas entry when both collections hold the same tag.
        if (artifact.MetaDatas?.Count > 0)
        {
            var metaDatas = artifact.MetaDatas?.ToList() ?? [];
            indexationMetas.AddRange(metaDatas);
        }

        if (artifact.MetaProperties?.Count > 0)
        {
            var metaProperties = artifact.MetaProperties?.ToList() ?? [];
            indexationMetas.AddRange(metaProperties);
        }

        return indexationMetas;
    }

    /// <summary>
    /// Extracts relationship information from an indexation artifact.
    /// </summary>
    /// <param name="artifact">The indexation artifact.</param>
    /// <returns>List of Cake relationship objects.</returns>
    private static List<RSHP> GetRelationshipsFromIndexationArtifact(Artifact? artifact)
    {
        // A null artifact or one with no relationships gives an empty list. Otherwise the RSHPs
        // are copied into a new list.
        List<RSHP> indexationRelationships = [];

        if (artifact == null)
        {
            return indexationRelationships;
        }

        if (artifact.RSHPs?.Count > 0)
        {
            var relationships = artifact.RSHPs?.ToList() ?? [];
            indexationRelationships.AddRange(relationships);
        }

        return indexationRelationships;
    }

    /// <summary>
    /// Builds a structured HTML justification from pattern matches avoiding duplicate parsing.
    /// </summary>
    /// <param name="patterns">The patterns that were matched.</param>
    /// <returns>HTML formatted structured justification.</returns>
    private static string BuildStructuredJustification(List<Pattern> patterns)
    {
        var sb = new StringBuilder();
        // The count includes duplicates, because it is the full length of the pattern list. With
        // descriptions "A<B" and "C", the output is the summary span reading "2 pattern(s)
        // matched:" followed by an ordered list holding "A&lt;B" and "C".
        sb.Append($"<span class='patterns-summary'>{patterns.Count} pattern(s) matched:</span>");
        sb.Append("<ol>");
        foreach (var pattern in patterns)
        {
            // Each description is HTML-encoded so markup inside it shows as text. The surrounding
            // tags are written as raw HTML.
            sb.Append($"<li>{System.Net.WebUtility.HtmlEncode(pattern.Description)}</li>");
        }
        sb.Append("</ol>");
        return sb.ToString();
    }

    /// <summary>
    /// Extracts detected text from authoring information.
    /// </summary>
    /// <param name="authoringInfo">The authoring information containing detected patterns.</param>
    /// <returns>The concatenated detected text.</returns>
    private static string GetDetectedTextFromAuthoringInfos(List<AuthoringInfo> authoringInfo)
    {
        // The detected text is built differently from the pattern list.
        var stringBuilder = new StringBuilder();

        foreach (var info in authoringInfo)
        {
            if (info.ValidPatterns != null)
            {
                // Only the first value of each ValidPatterns dictionary is read here, whereas
                // GetPatternsFromIndexation walks every value.
                var firstRestrictionInfo = info.ValidPatterns.Values.FirstOrDefault();
                if (firstRestrictionInfo != null)
                {
                    foreach (var restrictionInfo in firstRestrictionInfo)
                    {
                        // The matching texts of one restriction list are appended with no
                        // separator between them.
                        stringBuilder.Append(restrictionInfo.GetMatchingText());
                    }
                    // Each authoring info that contributed text ends with a newline, so the result
                    // holds one line per such info.
                    stringBuilder.AppendLine();
                }
            }
        }

        return stringBuilder.ToString();
    }
}
