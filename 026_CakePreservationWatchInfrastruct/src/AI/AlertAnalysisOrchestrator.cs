using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// Alert Analysis Orchestrator - Combines analysis from multiple candidate generators.
/// Coordinates deterministic detection with LLM-based semantic understanding.
/// </summary>
public sealed class AlertAnalysisOrchestrator : IAiAnalysisService
{
    private readonly IEnumerable<IAlertCandidateGenerator> _generators;
    private readonly ILogger<AlertAnalysisOrchestrator> _logger;

    public AlertAnalysisOrchestrator(
        IEnumerable<IAlertCandidateGenerator> generators,
        ILogger<AlertAnalysisOrchestrator> logger)
    {
        _generators = generators ?? throw new ArgumentNullException(nameof(generators));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public string ServiceName => "Alert Analysis Orchestrator";

    /// <summary>
    /// Initializes all candidate generators in parallel.
    /// Returns true if at least one generator initializes successfully.
    /// </summary>
    public async Task<bool> InitializeAsync(CancellationToken cancellationToken = default)
    {
        _logger.LogInformation(
            AlertGeneratorResources.InitializingAlertAnalysisOrchestratorMessage,
            _generators.Count()
            );

        // All generators start at once and Task.WhenAll waits for every one; a generator that
        // throws instead of returning false faults the whole call rather than counting as a
        // failure.
        var initResults = await Task.WhenAll(_generators.Select(g => g.InitializeAsync(cancellationToken)));

        // Partial failure is tolerated: true if any single generator initialized, even when the
        // others did not.
        bool anySucceeded = initResults.Any(r => r);

        if (!anySucceeded)
        {
            _logger.LogError(AlertGeneratorResources.AlertGeneratorNotInitializedErrorMessage);
        }

        return anySucceeded;
    }

    /// <summary>
    /// Analyzes a single scraped data item by running all candidate generators sequentially
    /// to avoid thread-safety issues with shared LLM contexts and other resources.
    /// </summary>
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeAsync(
        ScrapedData scrapedData,
        CancellationToken cancellationToken = default)
    {
        // A single item is wrapped as a one-element batch so both paths share the same generator
        // and merge logic.
        return await AnalyzeBatchAsync(new[] { scrapedData }, cancellationToken);
    }

    /// <summary>
    /// Analyzes multiple scraped data items in a batch.
    /// Runs all candidate generators sequentially to avoid thread-safety issues.
    /// </summary>
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeBatchAsync(
        IEnumerable<ScrapedData> scrapedDataBatch,
        CancellationToken cancellationToken = default)
    {
        var allCandidates = new List<ObsolescenceAlertCandidate>();

        foreach (var generator in _generators)
        {
            try
            {
                _logger.LogDebug("Calling candidate generator: {GeneratorName}", generator.Name);
                // Generators run one after another, not concurrently, so that shared resources
                // such as LLM contexts are never used by two generators at the same time.
                var candidates = await generator.GenerateCandidatesAsync(scrapedDataBatch, cancellationToken);
                allCandidates.AddRange(candidates);
            }
            catch (Exception error)
            {
                // A failing generator is logged and skipped; candidates from earlier generators
                // stay in the list, but a cancellation exception is swallowed here too and the
                // loop moves on.
                _logger.LogError(
                    error,
                    AlertGeneratorResources.ErrorGeneratingCandidates,
                    generator.Name
                    );
                // Continue with other generators even if one fails
            }
        }

        // Deduplicate and combine results
        return await CombinedResults(allCandidates, cancellationToken);
    }

    /// <summary>
    /// Candidates are grouped by ScrapedDataId; candidates with no id are never merged and are
    /// appended after all groups, so output order is grouped items first, then id-less items.
    /// </summary>
    private Task<IReadOnlyList<ObsolescenceAlertCandidate>> CombinedResults(
        IEnumerable<ObsolescenceAlertCandidate> candidates,
        CancellationToken cancellationToken)
    {
        // Group by ScrapedDataId to merge alerts for the same item
        var grouped = candidates
            .Where(c => !string.IsNullOrEmpty(c.ScrapedDataId))
            .GroupBy(c => c.ScrapedDataId);

        var results = new List<ObsolescenceAlertCandidate>();

        foreach (var group in grouped)
        {
            // Find deterministic (no LLM) and LLM-enhanced versions
            var deterministic = group.FirstOrDefault(c => string.IsNullOrEmpty(c.AiModelUsed));
            var llmEnhanced = group.Where(c => !string.IsNullOrEmpty(c.AiModelUsed)).ToList();

            // A merge happens only when the group has both a deterministic candidate and at least
            // one LLM candidate; each LLM candidate is merged with the first deterministic one, so
            // one deterministic plus three LLM candidates yields three results and any further
            // deterministic candidates in that group are dropped.
            if (deterministic is not null && llmEnhanced.Count != 0)
            {
                // Merge: Use Base values from either, but prefer LLM values for context if base values are empty
                foreach (var llm in llmEnhanced)
                {
                    results.Add(MergeCandidates(deterministic, llm));
                }
            }
            else
            {
                // Only one kind of version available, use as-is
                results.AddRange(group);
            }
        }

        // Add any candidates without ScrapedDataId (shouldn't normally happen)
        results.AddRange(candidates.Where(c => string.IsNullOrEmpty(c.ScrapedDataId)));

        return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>(results.AsReadOnly());
    }

    /// <summary>
    /// Merges two candidates, using non-empty values from either. 
    /// Prefers deterministic values when both are available, as they are more reliable.
    /// </summary>
    private static ObsolescenceAlertCandidate MergeCandidates(
        ObsolescenceAlertCandidate det,
        ObsolescenceAlertCandidate llm)
    {
        // The result takes its id from the deterministic side and its AiModelUsed from the LLM
        // side, so a merged candidate always counts as LLM-enhanced.
        return new ObsolescenceAlertCandidate
        {
            ScrapedDataId = det.ScrapedDataId,
            SourceOrigin = SelectValue(det.SourceOrigin, llm.SourceOrigin) ?? string.Empty,
            Name = SelectValue(det.Name, llm.Name) ?? string.Empty,
            DetectedText = SelectValue(det.DetectedText, llm.DetectedText) ?? string.Empty,
            AffectedMetadataType = det.AffectedMetadataType != MetadataType.Unknown
                ? det.AffectedMetadataType : llm.AffectedMetadataType,
            AffectedElement = SelectValue(det.AffectedElement, llm.AffectedElement) ?? string.Empty,
            CurrentVersion = SelectValue(det.CurrentVersion, llm.CurrentVersion),
            NewVersion = SelectValue(det.NewVersion, llm.NewVersion),
            AiJustification = SelectValue(det.AiJustification, llm.AiJustification) ?? string.Empty,
            TriggerKeywords = det.TriggerKeywords.Count > 0 ? det.TriggerKeywords : llm.TriggerKeywords,
            AnalyzedAt = det.AnalyzedAt > llm.AnalyzedAt ? det.AnalyzedAt : llm.AnalyzedAt,
            SupportedUntil = SelectValue(det.SupportedUntil, llm.SupportedUntil),
            AiModelUsed = llm.AiModelUsed,
        };
    }

    /// <summary>
    /// Selects a value, preferring non-empty from either source.
    /// </summary>
    private static string SelectValue(string? detValue, string? llmValue)
    {
        // Values that are only whitespace count as empty, so a blank deterministic field falls
        // back to the LLM value.
        if (!string.IsNullOrWhiteSpace(detValue) && !string.IsNullOrWhiteSpace(llmValue))
        {
            // Prefer deterministic value
            return detValue;
        }

        if (!string.IsNullOrWhiteSpace(detValue))
        {
            return detValue;
        }

        if (!string.IsNullOrWhiteSpace(llmValue))
        {
            return llmValue;
        }

        // Reached only when both inputs are null, empty or whitespace; returns the deterministic
        // value unless it is null, so whitespace from the deterministic side wins over null from
        // the LLM side, and the result can still be null, which callers replace with an empty
        // string.
        return detValue ?? llmValue!;
    }

    /// <summary>
    /// Selects a DateTime value, preferring non-null from either source.
    /// </summary>
    private static DateTime? SelectValue(DateTime? detValue, DateTime? llmValue)
    {
        // For dates the deterministic value wins whenever it has one; the LLM value fills in only
        // when the deterministic one is null.
        if (detValue.HasValue && llmValue.HasValue)
        {
            return detValue; // Prefer deterministic
        }

        return detValue ?? llmValue;
    }
}
