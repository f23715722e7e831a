/*
 * Scores an alert by the obsolescence wording it carries, drawing on three fixed keyword tables
 * whose weights fall from critical to informational. Each table is checked against the lowercased
 * detected text and against the candidate's trigger keywords, and every hit is recorded both as a
 * match and as a factor. With no hits the result is marked not applicable with score 0. Otherwise
 * the score blends the highest and the average match weight, and actions are chosen from the
 * categories and keywords found.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;

/// <summary>
/// Strategy that evaluates the severity based on keywords detected in the text.
/// </summary>
public sealed class KeywordSeverityStrategy : IAlertPrioritizationStrategy
{
    /// <summary>
    /// Weighted severity keywords with their score contributions.
    /// Higher scores indicate more severe obsolescence indicators.
    /// </summary>
    private static readonly Dictionary<string, double> CriticalKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        { "deprecated", 80 },
        { "end of life", 90 },
        { "eol", 90 },
        { "discontinued", 85 },
        { "no longer supported", 85 },
        { "security vulnerability", 95 },
        { "critical vulnerability", 100 },
        { "immediately", 70 }
    };

    /// <summary>
    /// Warning entries are found by plain substring search below, unlike the whole-word regex used
    /// for critical entries, so "obsolete" also matches inside "obsoleted".
    /// </summary>
    private static readonly Dictionary<string, double> WarningKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        { "will be removed", 60 },
        { "replaced by", 55 },
        { "superseded", 55 },
        { "legacy", 50 },
        { "migration", 45 },
        { "upgrade required", 60 },
        { "new version", 40 },
        { "obsolete", 65 },
        { "outdated", 50 }
    };

    /// <summary>
    /// Info entries also use substring search, so "future" matches inside "futures".
    /// </summary>
    private static readonly Dictionary<string, double> InfoKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        { "update available", 30 },
        { "recommend", 35 },
        { "consider", 25 },
        { "alternative", 30 },
        { "future", 20 }
    };

    /// <inheritdoc />
    public string StrategyName => "Keyword Severity Strategy";

    /// <inheritdoc />
    public string Description => "Evaluates severity based on obsolescence-related keywords in the text";

    /// <inheritdoc />
    public double Weight => 0.8;

    /// <inheritdoc />
    public Task<StrategyResult> EvaluateAsync(
        ObsolescenceAlertCandidate candidate,
        IEnumerable<TechnologicalArtifact> artifacts,
        CancellationToken cancellationToken = default)
    {
        var detectedText = candidate.DetectedText.ToLowerInvariant();
        // Trigger keywords count only when one equals a table key as a whole after lowercasing,
        // not when it merely contains that key.
        var triggerKeywords = candidate.TriggerKeywords.Select(k => k.ToLowerInvariant()).ToHashSet();
        var factors = new Dictionary<string, double>();
        var actions = new List<string>();
        
        // Each hit keeps its category so that counts and actions can be worked out after all three
        // tables are scanned; a keyword found in both the text and the trigger list is still added
        // only once.
        var matches = new List<(string Keyword, double Score, string Category)>();

        // Check critical keywords
        foreach (var (keyword, score) in CriticalKeywords)
        {
            // Whole-word matching: text with words like "people" does not count as containing "eol".
            if (Regex.IsMatch(detectedText, $@"\b{Regex.Escape(keyword.ToLowerInvariant())}\b", RegexOptions.IgnoreCase) ||
                triggerKeywords.Contains(keyword.ToLowerInvariant()))
            {
                matches.Add((keyword, score, "Critical"));
                factors[$"Critical: {keyword}"] = score;
            }
        }

        // Check warning keywords
        foreach (var (keyword, score) in WarningKeywords)
        {
            if (detectedText.Contains(keyword.ToLowerInvariant(), StringComparison.OrdinalIgnoreCase) ||
                triggerKeywords.Contains(keyword.ToLowerInvariant()))
            {
                matches.Add((keyword, score, "Warning"));
                factors[$"Warning: {keyword}"] = score;
            }
        }

        // Check info keywords
        foreach (var (keyword, score) in InfoKeywords)
        {
            if (detectedText.Contains(keyword.ToLowerInvariant(), StringComparison.OrdinalIgnoreCase) ||
                triggerKeywords.Contains(keyword.ToLowerInvariant()))
            {
                matches.Add((keyword, score, "Info"));
                factors[$"Info: {keyword}"] = score;
            }
        }

        // No matches found
        if (matches.Count == 0)
        {
            // Marking the result not applicable lets this zero be told apart from a real low
            // rating; factors and actions are empty here.
            return Task.FromResult(new StrategyResult
            {
                StrategyName = StrategyName,
                Score = 0,
                Reasoning = "No severity-indicating keywords found",
                ContributingFactors = factors,
                RecommendedActions = actions,
                IsApplicable = false
            });
        }

        // Calculate weighted score (maximum severity weighted 70%, average severity 30%)
        var maxScore = matches.Max(m => m.Score);
        // Weighting the maximum keeps one severe keyword dominant while the average lets milder
        // hits pull the result down: "deprecated" (80) plus "legacy" (50) gives 0.7×80 + 0.3×65 =
        // 75.5. The result can never exceed the highest single weight, which is 100.
        var avgScore = matches.Average(m => m.Score);
        var finalScore = (maxScore * 0.7) + (avgScore * 0.3);

        // Categories are compared by the exact strings assigned when the matches were added, so
        // renaming one there means changing it here too.
        var criticalCount = matches.Count(m => m.Category == "Critical");
        var warningCount = matches.Count(m => m.Category == "Warning");
        var infoCount = matches.Count(m => m.Category == "Info");

        // The reasoning holds HTML entities and span classes, so it is meant to be displayed as
        // markup.
        var reasoning = $"&#128273; Found <strong>{matches.Count}</strong> severity indicators: " +
                       $"<span class='badge-expired'>{criticalCount} critical</span>, " +
                       $"<span class='badge-warning'>{warningCount} warning</span>, " +
                       $"<span class='badge-info'>{infoCount} informational</span>";

        // Add recommended actions based on what we found
        if (criticalCount > 0)
        {
            actions.Add("Immediate assessment required due to critical indicators");
            actions.Add("Prioritize migration planning");
        }

        // Only the "security vulnerability" entry contains "security", so this action appears just
        // when that keyword matched.
        if (matches.Any(m => m.Keyword.Contains("security", StringComparison.OrdinalIgnoreCase)))
        {
            actions.Add("Security review recommended");
        }

        // Likewise, only "new version" contains "version", so it is the single keyword that adds
        // this action.
        if (matches.Any(m => m.Keyword.Contains("version", StringComparison.OrdinalIgnoreCase)))
        {
            actions.Add("Evaluate new version compatibility");
        }

        return Task.FromResult(new StrategyResult
        {
            StrategyName = StrategyName,
            Score = finalScore,
            Reasoning = reasoning,
            ContributingFactors = factors,
            RecommendedActions = actions,
            IsApplicable = true
        });
    }
}
