/*
 * Rates an alert by comparing the current and new version strings on the candidate, cleaning each
 * one and parsing it into a System.Version. When both parse, the gap between their major and minor
 * parts picks the score and actions. With only one, a fixed rule for that case applies, and with
 * neither a low score is returned. The result is not applicable only when both strings are null or
 * empty.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;

/// <summary>
/// Strategy that evaluates version transition significance.
/// </summary>
public sealed class VersionTransitionStrategy : IAlertPrioritizationStrategy
{
    /// <inheritdoc />
    public string StrategyName => "Version Transition Strategy";

    /// <inheritdoc />
    public string Description => "Evaluates the significance of detected version transitions";

    /// <inheritdoc />
    public double Weight => 0.6;

    /// <inheritdoc />
    public Task<StrategyResult> EvaluateAsync(
        ObsolescenceAlertCandidate candidate,
        IEnumerable<TechnologicalArtifact> artifacts,
        CancellationToken cancellationToken = default)
    {
        var factors = new Dictionary<string, double>();
        var actions = new List<string>();

        // Whitespace-only strings pass this check, then fail to parse and land in the score-20
        // branch as applicable.
        if (string.IsNullOrEmpty(candidate.CurrentVersion) && string.IsNullOrEmpty(candidate.NewVersion))
        {
            return Task.FromResult(new StrategyResult
            {
                StrategyName = StrategyName,
                Score = 0,
                Reasoning = "No version information available",
                ContributingFactors = factors,
                RecommendedActions = actions,
                IsApplicable = false
            });
        }

        double score = 30; // Base score for version transition
        string? reasoning;

        // Parse versions
        var currentVersion = ParseVersion(candidate.CurrentVersion);
        var newVersion = ParseVersion(candidate.NewVersion);

        // When both versions parse, the score and reasoning come wholly from
        // AnalyzeVersionTransition, while the factors record only the major parts.
        if (currentVersion != null && newVersion != null)
        {
            var (delta, deltaReasoning) = AnalyzeVersionTransition(currentVersion, newVersion);
            score = delta;
            reasoning = deltaReasoning;

            factors["Current Version"] = currentVersion.Major;
            factors["New Version"] = newVersion.Major;
            // The jump is negative when the new major part is lower; for example, going from 5 to
            // 3 gives -2.
            factors["Major Version Jump"] = newVersion.Major - currentVersion.Major;

            if (newVersion.Major > currentVersion.Major)
            {
                actions.Add($"Major version upgrade detected: {candidate.CurrentVersion} → {candidate.NewVersion}");
                actions.Add("Review breaking changes and compatibility");
                actions.Add("Plan migration path");
            }
            else if (newVersion.Minor > currentVersion.Minor || newVersion.Build > currentVersion.Build)
            {
                actions.Add($"Version update available: {candidate.CurrentVersion} → {candidate.NewVersion}");
                actions.Add("Evaluate new features and fixes");
            }
        }
        else if (currentVersion != null)
        {
            // Only current version found
            score = EvaluateVersionAge(currentVersion);
            reasoning = $"Current version {candidate.CurrentVersion} identified, successor unknown";
            factors["Current Major Version"] = currentVersion.Major;

            if (currentVersion.Major < 2)
            {
                actions.Add("Early version detected - monitor for updates");
            }
        }
        else if (newVersion != null)
        {
            // Only new version found
            score = 40; // New version announced suggests current is outdated
            // A new version with no parsable current one gets a fixed 40.
            reasoning = $"New version {candidate.NewVersion} announced, current version unclear";
            factors["New Major Version"] = newVersion.Major;
            actions.Add($"Confirm current version and evaluate upgrade to {candidate.NewVersion}");
        }
        else
        {
            // Neither version could be parsed
            reasoning = "Version information could not be parsed";
            // Neither string parsed even though at least one was present, so a low fixed score is
            // returned and the result still counts as applicable.
            score = 20;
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

    private static Version? ParseVersion(string? versionString)
    {
        if (string.IsNullOrWhiteSpace(versionString))
            return null;

        // Clean up version string
        var cleaned = versionString
            .Replace("version", "", StringComparison.OrdinalIgnoreCase)
            .Replace("v", "", StringComparison.OrdinalIgnoreCase)
            .Trim();

        // By this point "version" and then every "v" have been stripped, so "Version 2.1" and
        // "v2.1" both reach here as "2.1". The order matters, because removing "v" first would
        // leave "ersion" behind.
        if (Version.TryParse(cleaned, out var version))
            return version;

        // Try parsing a bare major number
        if (int.TryParse(cleaned, out var majorOnly))
            return new Version(majorOnly, 0);

        // This is reached only when neither the dotted form nor a bare number parsed. A bare "7"
        // becomes 7.0 above, because Version.TryParse needs at least two parts.
        return null;
    }

    private static (double Score, string Reasoning) AnalyzeVersionTransition(Version current, Version newVer)
    {
        // Differences are new minus current, so a downgrade gives a negative major difference and
        // falls through to the final arm.
        var majorDiff = newVer.Major - current.Major;
        var minorDiff = newVer.Minor - current.Minor;

        // Arms are tried in order: 2.1 to 5.0 has a major difference of 3 and scores 85, a
        // difference of exactly 2 scores 75, and 3.2 to 3.8 has equal majors with a minor
        // difference of 6 and scores 50. The minor difference is only consulted when the majors
        // are equal.
        return majorDiff switch
        {
            > 2 => (85, $"&#9888; Significant major version jump (<strong>{majorDiff} versions</strong>) — likely breaking changes"),
            > 1 => (75, "&#9888; Two major versions behind — <strong>significant compatibility risk</strong>"),
            1 => (60, "&#128260; One major version transition — potential breaking changes"),
            0 when minorDiff >= 5 => (50, $"&#128202; Multiple minor versions behind (<strong>{minorDiff}</strong>) — accumulating changes"),
            0 when minorDiff >= 1 => (35, "&#8505; Minor version updates available"),
            _ => (25, "&#10004; Versions are close — routine update")
        };
    }

    /// <summary>
    /// Uses the major part alone: 0.9 scores 60, 1.x scores 50, majors 2 to 4 score 40, and 5 or
    /// above score 30.
    /// </summary>
    private static double EvaluateVersionAge(Version current)
    {
        // Older versions (lower major numbers) have higher score
        return current.Major switch
        {
            < 1 => 60,
            1 => 50,
            < 5 => 40,
            _ => 30
        };
    }
}
