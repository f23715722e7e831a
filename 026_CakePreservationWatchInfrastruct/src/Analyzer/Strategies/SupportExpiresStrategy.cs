/*
 * Rates urgency from how far the candidate's SupportedUntil date lies from the current UTC time,
 * mapping the gap in days onto fixed bands from 100 for already expired down to 25 for more than
 * two years away. Without a date the result is not applicable with score 0. Each band sets one
 * score, a reasoning line showing the date, a days factor and, except for the last band, one
 * action. The artifacts are not consulted.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;

/// <summary>
/// Strategy that evaluates the remaining time until a technology's support ends.
/// Uses the <see cref="ObsolescenceAlertCandidate.SupportedUntil"/> property.
/// </summary>
public sealed class SupportExpiresStrategy : IAlertPrioritizationStrategy
{
    /// <inheritdoc />
    public string StrategyName => "Support Expires Strategy";

    /// <inheritdoc />
    public string Description => "Evaluates the remaining time until the technology's support ends using the SupportedUntil property";

    /// <inheritdoc />
    public double Weight => 0.9;

    /// <inheritdoc />
    public Task<StrategyResult> EvaluateAsync(
        ObsolescenceAlertCandidate candidate,
        IEnumerable<TechnologicalArtifact> artifacts,
        CancellationToken cancellationToken = default)
    {
        var factors = new Dictionary<string, double>();
        var actions = new List<string>();

        // A missing date is treated as neither good nor bad news, so no score is claimed and the
        // result is flagged not applicable.
        if (!candidate.SupportedUntil.HasValue)
        {
            return Task.FromResult(new StrategyResult
            {
                StrategyName = StrategyName,
                Score = 0,
                Reasoning = "No support expiration date available",
                ContributingFactors = factors,
                RecommendedActions = actions,
                IsApplicable = false
            });
        }

        var supportEndDate = candidate.SupportedUntil.Value;
        var now = DateTime.UtcNow;
        // The stored date is subtracted from UtcNow, so the band depends on the moment of
        // evaluation: a date 100 days ahead falls into the under-180 band and scores 75.
        var timeUntilExpiration = supportEndDate - now;
        
        double score;
        string reasoning;

        // Bands are checked in rising order with strict less-than, so each boundary belongs to the
        // next band up: exactly 90 days left scores 75, not 90.
        if (timeUntilExpiration.TotalDays < 0)
        {
            // Support has already expired
            score = 100.0;
            reasoning = $"&#9888; Support <span class='badge-expired'>expired</span> on <strong>{supportEndDate:yyyy-MM-dd}</strong>";
            // Negative remaining time is stored as a positive count under its own factor name, so
            // 12.5 days past the end gives Days Expired 12.5.
            factors["Days Expired"] = Math.Abs(timeUntilExpiration.TotalDays);
            actions.Add("IMMEDIATE migration required: support has already ended");
        }
        else if (timeUntilExpiration.TotalDays < 90)
        {
            // Support ends in less than 3 months - critical
            score = 90.0;
            reasoning = $"&#9203; Support ends <strong>soon</strong> on <strong>{supportEndDate:yyyy-MM-dd}</strong> (less than 3 months)";
            factors["Days Remaining"] = timeUntilExpiration.TotalDays;
            actions.Add("High priority: initiate migration plan immediately");
        }
        else if (timeUntilExpiration.TotalDays < 180)
        {
            // Support ends in less than 6 months - high priority
            score = 75.0;
            reasoning = $"&#128197; Support ends on <strong>{supportEndDate:yyyy-MM-dd}</strong> (less than 6 months)";
            factors["Days Remaining"] = timeUntilExpiration.TotalDays;
            actions.Add("Planning required: start evaluating replacement options");
        }
        else if (timeUntilExpiration.TotalDays < 365)
        {
            // Support ends in less than 1 year - moderate priority
            score = 60.0;
            reasoning = $"&#128197; Support ends on <strong>{supportEndDate:yyyy-MM-dd}</strong> (within 1 year)";
            factors["Days Remaining"] = timeUntilExpiration.TotalDays;
            actions.Add("Monitor: include in next budget/planning cycle");
        }
        else if (timeUntilExpiration.TotalDays < 730)
        {
            // Support ends in less than 2 years - lower priority
            score = 40.0;
            reasoning = $"&#8505; Support ends on <strong>{supportEndDate:yyyy-MM-dd}</strong> (within 2 years)";
            factors["Days Remaining"] = timeUntilExpiration.TotalDays;
            actions.Add("Informational: support is still valid for over a year");
        }
        else
        {
            // Support is guaranteed for more than 2 years
            score = 25.0;
            // Beyond 730 days no action is added, so the actions list stays empty.
            reasoning = $"&#10004; Support is <span class='badge-active'>guaranteed</span> until <strong>{supportEndDate:yyyy-MM-dd}</strong> (over 2 years)";
            factors["Days Remaining"] = timeUntilExpiration.TotalDays;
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
}
