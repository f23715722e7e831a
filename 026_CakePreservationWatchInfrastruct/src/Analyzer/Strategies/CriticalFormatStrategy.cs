/*
 * Scores an alert candidate by the format it names, giving a priority from 15 to 90 with reasoning
 * and suggested actions. The affected element is uppercased and tested against two fixed format
 * sets, the legacy set first. Only when neither set matches does it fall back to the supplied
 * artifacts, summing the item counts of those whose version or name relates to the format. No
 * awaiting takes place, so the result is wrapped in an already completed task.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;

/// <summary>
/// Strategy that evaluates if the affected format is in the critical format list.
/// </summary>
public sealed class CriticalFormatStrategy : IAlertPrioritizationStrategy
{
    /// <summary>
    /// Critical formats that require special attention according to preservation policies.
    /// </summary>
    private static readonly HashSet<string> CriticalFormats = new(StringComparer.OrdinalIgnoreCase)
    {
        // Multimedia formats
        "TIFF", "TIF", "BMP", "PCX", "TGA", "RAW", 
        "MPEG-1", "MPEG-2", "AVI", "WMV", "FLV", "RM",
        
        // Audio formats
        "WAV", "AIFF", "AU", "WMA",
        
        // Office/Data formats
        "DOC", "XLS", "PPT", 
        
        // Legacy web formats
        "SWF", "FLA"
    };

    /// <summary>
    /// Legacy formats that have high obsolescence risk.
    /// </summary>
    private static readonly HashSet<string> LegacyFormats = new(StringComparer.OrdinalIgnoreCase)
    {
        "PCX", "TGA", "RM", "SWF", "FLA", "WMV", "FLV"
    };

    /// <inheritdoc />
    public string StrategyName => "Critical Format Strategy";

    /// <inheritdoc />
    public string Description => "Evaluates if the affected format is in the critical or legacy format list";

    /// <inheritdoc />
    public double Weight => 1.0;

    /// <inheritdoc />
    public Task<StrategyResult> EvaluateAsync(
        ObsolescenceAlertCandidate candidate,
        IEnumerable<TechnologicalArtifact> artifacts,
        CancellationToken cancellationToken = default)
    {
        // Uppercasing here only changes the text shown in reasoning and actions, since every
        // comparison below ignores case anyway.
        var format = candidate.AffectedElement.ToUpperInvariant();
        var factors = new Dictionary<string, double>();
        var actions = new List<string>();
        double score;
        string? reasoning = null;

        // Check if it's a legacy format, then if it's a critical format
        if (IsLegacyFormat(format))
        {
            // Legacy is tested first because every legacy entry also appears in the critical set,
            // so reversing the order would give these formats 70 instead of 90.
            score = 90;
            factors["Legacy Format"] = 90;
            reasoning = $"&#9888; <strong>{format}</strong> is a <span class='badge-expired'>legacy format</span> with high obsolescence risk";
            actions.Add($"Immediate migration planning required for {format}");
            actions.Add("Identify suitable replacement format");
        }
        else if (IsCriticalFormat(format))
        {
            score = 70;
            factors["Critical Format"] = 70;
            reasoning = $"&#128270; <strong>{format}</strong> is a critical format that requires monitoring";
            actions.Add($"Monitor {format} for further obsolescence announcements");
            actions.Add("Prepare contingency migration plan");
        }
        else
        {
            // Check if format appears in any artifact
            var matchingArtifacts = artifacts
                .Where(a => a.Version.Contains(format, StringComparison.OrdinalIgnoreCase) ||
                           format.Contains(a.Name, StringComparison.OrdinalIgnoreCase))
                .ToList();

            // An artifact matches when its version text contains the format, or when the format
            // contains the artifact name, both ignoring case.
            if (matchingArtifacts.Count > 0)
            {
                // Item counts are summed across all matching artifacts and bucketed by strict
                // thresholds: 1500 items gives 60, exactly 1000 gives 40, and a sum of zero or
                // less gives 20.
                var totalItems = matchingArtifacts.Sum(a => a.ItemCount);
                score = totalItems switch
                {
                    > 10000 => 80,
                    > 1000 => 60,
                    > 100 => 40,
                    > 0 => 30,
                    _ => 20
                };
                // The factor records the raw item total rather than the score, so unlike the other
                // factors it is not on the 0 to 100 scale.
                factors["Affected Items"] = totalItems;
                reasoning = $"&#128230; Format affects <strong>{totalItems}</strong> items in the preservation system";
                actions.Add($"Review impact on {totalItems} preserved items");
            }
            else
            {
                // Neither a set nor an artifact matched, so the lowest score is given with no
                // factors and no actions; the result is still marked applicable, as on every path
                // here.
                score = 15;
                reasoning = "&#8505; Format not currently tracked in preservation system";
            }
        }

        return Task.FromResult(new StrategyResult
        {
            StrategyName = StrategyName,
            Score = score,
            Reasoning = reasoning,
            ContributingFactors = factors,
            RecommendedActions = actions,
            IsApplicable = true
        });
    }

    /// <summary>
    /// A format counts as critical when it equals, starts with or ends with any entry, so longer
    /// names match too: "DOCX" starts with "DOC" and scores 70.
    /// </summary>
    private static bool IsCriticalFormat(string format)
    {
        return CriticalFormats.Any(f => 
            format.Equals(f, StringComparison.OrdinalIgnoreCase) ||
            format.StartsWith(f, StringComparison.OrdinalIgnoreCase) ||
            format.EndsWith(f, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Applies the same equal, prefix or suffix rule as IsCriticalFormat to the smaller legacy set;
    /// for example "SWF8" starts with "SWF" and takes the 90 branch.
    /// </summary>
    private static bool IsLegacyFormat(string format)
    {
        return LegacyFormats.Any(f =>
            format.Equals(f, StringComparison.OrdinalIgnoreCase) ||
            format.StartsWith(f, StringComparison.OrdinalIgnoreCase) ||
            format.EndsWith(f, StringComparison.OrdinalIgnoreCase));
    }
}
