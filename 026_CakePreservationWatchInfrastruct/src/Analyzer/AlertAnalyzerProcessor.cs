/*
 * Turns obsolescence candidates into scored preservation alerts. Each candidate runs through the
 * injected prioritization strategies, which a profile's strategy configs can filter and reweight.
 * Applicable results are combined into a weighted average, and candidates below the minimum
 * threshold are dropped. Survivors get a priority band and are matched against artifacts by name
 * to count affected items. The public entry points either load every artifact from the provider or
 * take a profile's artifacts directly, then share one per-candidate routine; batch output is
 * sorted by score, highest first, and each alert carries an HTML description.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text;

namespace Cake.PreservationWatch.Infrastructure.Analyzer
{
    /// <summary>
    /// Processes ObsolescenceAlertCandidate through prioritization strategies to generate PreservationAlerts
    /// </summary>
    public sealed class AlertAnalyzerProcessor : IAlertAnalyzerProcessor
    {
        /// <summary>
        /// Enumerated repeatedly: once in the constructor, once per candidate, and again in
        /// CalculateFinalScore, which keys a dictionary on StrategyName, so strategy names must be
        /// distinct under case-sensitive comparison.
        /// </summary>
        private readonly IEnumerable<IAlertPrioritizationStrategy> _strategies;
        private readonly ITechnologicalArtifactProvider _artifactProvider;
        /// <summary>
        /// Supplies the minimum alert threshold, the three priority thresholds and the
        /// strategy-details switch; every threshold is compared with &gt;=.
        /// </summary>
        private readonly AnalyzerOptions _options;
        private readonly ILogger<AlertAnalyzerProcessor> _logger;

        public AlertAnalyzerProcessor(
            IEnumerable<IAlertPrioritizationStrategy> strategies,
            ITechnologicalArtifactProvider artifactProvider,
            IOptions<AnalyzerOptions> options,
            ILogger<AlertAnalyzerProcessor> logger)
        {
            _strategies = strategies ?? throw new ArgumentNullException(nameof(strategies));
            _artifactProvider = artifactProvider ?? throw new ArgumentNullException(nameof(artifactProvider));
            // Throws both when options itself is null and when its Value is null.
            _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));

            _logger.LogInformation(
                "Analyzer initialized with {Count} strategies: {Names}",
                _strategies.Count(),
                string.Join(", ", _strategies.Select(s => s.StrategyName)));
        }

        /// <summary>
        /// Processes a single ObsolescenceAlertCandidate into a PreservationAlert
        /// </summary>
        public async Task<PreservationAlert?> ProcessCandidateAsync(
            ObsolescenceAlertCandidate candidate,
            CancellationToken cancellationToken = default)
        {
            // Loads the full artifact set on every call and passes no configs, so every strategy
            // runs with its default weight.
            var artifacts = await _artifactProvider.GetAllAsync(cancellationToken);
            return await ProcessCandidateWithArtifactsAsync(candidate, artifacts, null, cancellationToken);
        }

        /// <summary>
        /// Processes multiple candidates in batch
        /// </summary>
        public async Task<IReadOnlyList<PreservationAlert>> ProcessBatchAsync(
            IEnumerable<ObsolescenceAlertCandidate> candidates,
            CancellationToken cancellationToken = default)
        {
            // Artifacts are loaded once here and shared by every candidate in the batch.
            var artifacts = await _artifactProvider.GetAllAsync(cancellationToken);
            return await ProcessBatchWithArtifactsAsync(candidates, artifacts, null, cancellationToken);
        }

        /// <summary>
        /// Processes candidates with profile-specific artifacts and strategy configurations
        /// </summary>
        public async Task<IReadOnlyList<PreservationAlert>> ProcessBatchAsync(
            IEnumerable<ObsolescenceAlertCandidate> candidates,
            IEnumerable<TechnologicalArtifact> profileArtifacts,
            IEnumerable<StrategyConfig>? strategyConfigs = null,
            CancellationToken cancellationToken = default)
        {
            // Null and empty configs behave the same: no filtering happens and every strategy
            // keeps its default weight.
            return await ProcessBatchWithArtifactsAsync(candidates, profileArtifacts, strategyConfigs, cancellationToken);
        }

        private async Task<PreservationAlert?> ProcessCandidateWithArtifactsAsync(
            ObsolescenceAlertCandidate candidate,
            IEnumerable<TechnologicalArtifact> artifacts,
            IEnumerable<StrategyConfig>? strategyConfigs,
            CancellationToken cancellationToken)
        {
            // The candidate's Name serves as its identifier throughout, including as CandidateId
            // on the alert.
            _logger.LogDebug("Processing candidate: {Id}", candidate.Name);

            // Evaluate through all strategies, filtering by configuration if provided
            var results = new List<StrategyResult>();

            // Determine if we should use strict filtering
            bool useStrictFiltering = strategyConfigs != null && strategyConfigs.Any();

            // Strategies run one after another in injection order; cancellation is checked before
            // each.
            foreach (var strategy in _strategies)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // In strict mode a strategy runs only if a config with the same name
                // (case-insensitive) exists and is enabled; with duplicate configs the first match
                // wins.
                if (useStrictFiltering)
                {
                    var config = strategyConfigs!.FirstOrDefault(c =>
                        c.StrategyName.Equals(strategy.StrategyName, StringComparison.OrdinalIgnoreCase));

                    if (config == null || !config.IsEnabled)
                    {
                        _logger.LogDebug("Strategy {Name} skipped as it is not present or disabled in profile configuration", strategy.StrategyName);
                        continue;
                    }
                }
                else
                {
                    // If no configs provided at all, run all strategies with their default weight
                    _logger.LogDebug("No strategy configs provided, executing strategy {Name} with default weight {Weight}", strategy.StrategyName, strategy.Weight);
                }

                // A failing strategy is logged and left out, so it adds neither score nor weight,
                // and the remaining strategies still run.
                try
                {
                    var result = await strategy.EvaluateAsync(candidate, artifacts!, cancellationToken);
                    results.Add(result);

                    _logger.LogDebug(
                        "Strategy {Name}: Score={Score:F1}, Applicable={Applicable}",
                        strategy.StrategyName, result.Score, result.IsApplicable);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Strategy {Name} failed", strategy.StrategyName);
                }
            }

            // Reached when every strategy was skipped or failed; the null result is dropped by the
            // batch loop.
            if (results.Count == 0)
            {
                _logger.LogWarning("No strategy results for candidate {Id}", candidate.Name);
                return null;
            }

            // Calculate final score using weighted average
            var (finalScore, strategyScores) = CalculateFinalScore(results, strategyConfigs);

            // When all results are non-applicable the score is 0, so such a candidate yields an
            // alert only if the threshold is 0 or lower.
            if (finalScore < _options.MinimumAlertThreshold)
            {
                _logger.LogDebug(
                    "Candidate {Id} score {Score:F1} below threshold {Threshold}",
                    candidate.Name, finalScore, _options.MinimumAlertThreshold);
                return null;
            }

            // Determine priority level
            var priority = DeterminePriority(finalScore);

            // Find affected artifacts
            var affectedArtifacts = FindAffectedArtifacts(candidate, artifacts!);
            // Zero when no artifact name matches the affected element.
            var totalAffectedItems = affectedArtifacts.Sum(a => a.ItemCount);

            // Collect unique recommended actions
            var mergedActions = results
                .Where(r => r.IsApplicable)
                .SelectMany(r => r.RecommendedActions)
                .Distinct()
                .ToList();

            // Id is a fresh GUID, so reprocessing the same candidate yields a different id.
            // AffectedArtifactId is the first match in provider order, or null. StrategyScores
            // holds raw, unweighted scores of applicable results only.
            var alert = new PreservationAlert
            {
                Id = Guid.NewGuid().ToString(),
                CandidateId = candidate.Name,
                AffectedArtifactId = affectedArtifacts.FirstOrDefault()?.Name,
                Title = GenerateAlertTitle(candidate, priority),
                Description = GenerateAlertDescription(candidate, results),
                Priority = priority,
                PriorityScore = finalScore,
                AffectedFormat = candidate.AffectedElement,
                CurrentVersion = candidate.CurrentVersion,
                RecommendedVersion = candidate.NewVersion,
                SupportedUntil = candidate.SupportedUntil,
                SourceUrl = candidate.SourceOrigin,
                AffectedItemsCount = totalAffectedItems,
                AppliedStrategies = [.. results.Where(r => r.IsApplicable).Select(r => r.StrategyName)],
                StrategyScores = strategyScores,
                RecommendedActions = mergedActions,
                CreatedAt = DateTimeOffset.UtcNow
            };

            _logger.LogInformation(
                "Created alert: {Title} [Priority: {Priority}, Score: {Score:F1}]",
                alert.Title, alert.Priority, alert.PriorityScore);

            return alert;
        }

        /// <summary>
        /// Candidates are enumerated twice, once for processing and once for the count in the log
        /// message.
        /// </summary>
        private async Task<IReadOnlyList<PreservationAlert>> ProcessBatchWithArtifactsAsync(
            IEnumerable<ObsolescenceAlertCandidate> candidates,
            IEnumerable<TechnologicalArtifact> artifacts,
            IEnumerable<StrategyConfig>? strategyConfigs,
            CancellationToken cancellationToken)
        {
            var alerts = new List<PreservationAlert>();

            foreach (var candidate in candidates)
            {
                // Checked between candidates as well, so a cancelled batch stops before starting
                // the next one.
                cancellationToken.ThrowIfCancellationRequested();

                var alert = await ProcessCandidateWithArtifactsAsync(candidate, artifacts, strategyConfigs, cancellationToken);
                if (alert != null)
                {
                    alerts.Add(alert);
                }
            }

            _logger.LogInformation(
                "Processed {Input} candidates, generated {Output} alerts",
                candidates.Count(), alerts.Count);

            // OrderByDescending is stable, so alerts with equal scores keep the candidates' input
            // order.
            return alerts.OrderByDescending(a => a.PriorityScore).ToList().AsReadOnly();
        }

        /// <summary>
        /// Weighted mean over applicable results only. Each weight comes from the matching profile
        /// config if present, else the strategy's own Weight, else 1.0 when the name is not
        /// registered. Example: A scores 80 with config weight 2, B scores 50 with default weight
        /// 1, and C is not applicable; the sum is 160 + 50 = 210 over weight 3, giving 70.
        /// </summary>
        private (double Score, Dictionary<string, double> Scores) CalculateFinalScore(
            List<StrategyResult> results,
            IEnumerable<StrategyConfig>? strategyConfigs)
        {
            var applicableResults = results.Where(r => r.IsApplicable).ToList();

            // Yields a score of 0 and an empty score map; the threshold check then decides.
            if (applicableResults.Count == 0)
            {
                return (0, new Dictionary<string, double>());
            }

            // Get weights from strategies (as fallback) and configurations
            var strategyWeights = _strategies.ToDictionary(s => s.StrategyName, s => s.Weight);

            double totalWeight = 0;
            double weightedSum = 0;
            var scores = new Dictionary<string, double>();

            foreach (var result in applicableResults)
            {
                // Find specific weight from profile config if it exists, otherwise use strategy default
                var config = strategyConfigs?.FirstOrDefault(c =>
                    c.StrategyName.Equals(result.StrategyName, StringComparison.OrdinalIgnoreCase));

                double weight = config?.Weight ?? strategyWeights.GetValueOrDefault(result.StrategyName, 1.0);

                weightedSum += result.Score * weight;
                totalWeight += weight;
                scores[result.StrategyName] = result.Score;
            }

            // Guards against division by zero when the weights sum to zero.
            var finalScore = totalWeight > 0 ? weightedSum / totalWeight : 0;
            return (finalScore, scores);
        }

        /// <summary>
        /// Checked from highest to lowest and the first passing check wins. With thresholds of 80,
        /// 60 and 40, a score of 65 gives High and 39.9 gives Low.
        /// </summary>
        private AlertPriority DeterminePriority(double score)
        {
            if (score >= _options.CriticalThreshold)
                return AlertPriority.Critical;
            if (score >= _options.HighThreshold)
                return AlertPriority.High;
            if (score >= _options.MediumThreshold)
                return AlertPriority.Medium;
            return AlertPriority.Low;
        }

        /// <summary>
        /// Matches in both directions, ignoring case: element "PDF" matches artifact "PDF/A-1b",
        /// and artifact "PDF" matches element "PDF 1.4". An empty element or artifact name matches
        /// everything, since any string contains the empty string.
        /// </summary>
        private static List<TechnologicalArtifact> FindAffectedArtifacts(
            ObsolescenceAlertCandidate candidate,
            IEnumerable<TechnologicalArtifact> artifacts)
        {
            return artifacts
                .Where(a => a.Name.Contains(candidate.AffectedElement, StringComparison.OrdinalIgnoreCase) ||
                           candidate.AffectedElement.Contains(a.Name, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        private static string GenerateAlertTitle(ObsolescenceAlertCandidate candidate, AlertPriority priority)
        {
            // Any priority outside the three named values is titled LOW.
            var prefix = priority switch
            {
                AlertPriority.Critical => "CRITICAL",
                AlertPriority.High => "HIGH",
                AlertPriority.Medium => "MEDIUM",
                _ => "LOW"
            };

            // The title is plain text; unlike the description, the element is not HTML-encoded
            // here.
            return $"[{prefix}] Obsolescence detected: {candidate.AffectedElement}";
        }

        /// <summary>
        /// Builds an HTML fragment in which every candidate- and strategy-supplied string passes
        /// through HtmlEncode. The version table appears only when at least one of current version,
        /// new version or support date is present.
        /// </summary>
        private string GenerateAlertDescription(
            ObsolescenceAlertCandidate candidate,
            List<StrategyResult> results)
        {
            var sb = new StringBuilder();

            sb.Append("<div class='alert-description'>");
            sb.Append($"<h4>Potential obsolescence detected for <strong>{System.Net.WebUtility.HtmlEncode(candidate.AffectedElement)}</strong></h4>");

            if (candidate.CurrentVersion != null || candidate.NewVersion != null || candidate.SupportedUntil.HasValue)
            {
                sb.Append("<div class='version-info'>");
                sb.Append("<table>");
                if (candidate.CurrentVersion != null) sb.Append($"<tr><td><strong>Current version:</strong></td><td>{System.Net.WebUtility.HtmlEncode(candidate.CurrentVersion)}</td></tr>");
                if (candidate.NewVersion != null) sb.Append($"<tr><td><strong>New version available:</strong></td><td>{System.Net.WebUtility.HtmlEncode(candidate.NewVersion)}</td></tr>");
                if (candidate.SupportedUntil.HasValue)
                {
                    var untilDate = candidate.SupportedUntil.Value;
                    // A date earlier than now is shown as Expired; the date itself renders as
                    // yyyy-MM-dd.
                    bool expired = untilDate < DateTime.UtcNow;
                    string badgeClass = expired ? "badge-expired" : "badge-active";
                    string statusText = expired ? "Expired" : "Active";

                    sb.Append($"<tr><td><strong>Supported until:</strong></td><td>{untilDate:yyyy-MM-dd} <span class='{badgeClass}'>{statusText}</span></td></tr>");
                }
                sb.Append("</table>");
                sb.Append("</div>");
            }

            // The justification section is always emitted, even when the justification is empty.
            sb.Append("<div class='ai-analysis'>");
            sb.Append("<h5><strong>AI Analysis</strong></h5>");
            sb.Append($"<div>{System.Net.WebUtility.HtmlEncode(candidate.AiJustification)}</div>");
            sb.Append("</div>");

            if (_options.IncludeStrategyDetails)
            {
                // Only applicable results that carry reasoning appear; if none do, the whole
                // breakdown section is omitted.
                var details = results.Where(r => r.IsApplicable && r.Reasoning != null).ToList();

                if (details.Count > 0)
                {
                    sb.Append("<div class='strategy-details'>");
                    sb.Append("<h5>Evaluation Breakdown</h5>");
                    sb.Append("<table>");
                    sb.Append("<thead><tr><th>Strategy</th><th>Score</th><th>Detail</th></tr></thead>");
                    sb.Append("<tbody>");

                    foreach (var r in details)
                    {
                        // Bands on the unrounded score: 70 and above, then 40 and above, then the
                        // rest. For example, 69.6 displays as "70" through F0 but still gets
                        // badge-warning.
                        string scoreClass = r.Score >= 70 ? "badge-expired" : (r.Score >= 40 ? "badge-warning" : "badge-active");

                        sb.Append("<tr>");
                        sb.Append($"<td><strong>{System.Net.WebUtility.HtmlEncode(r.StrategyName)}</strong></td>");
                        sb.Append($"<td><span class='{scoreClass}'>{r.Score:F0}</span></td>");
                        sb.Append($"<td>{System.Net.WebUtility.HtmlEncode(r.Reasoning)}</td>");
                        sb.Append("</tr>");
                    }

                    sb.Append("</tbody>");
                    sb.Append("</table>");
                    sb.Append("</div>");
                }
            }

            // Closes the outer alert-description div opened at the start.
            sb.Append("</div>");
            return sb.ToString();
        }
    }
}
