using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Infrastructure;

/// <summary>
/// Runs the watch cycle of one profile: its scraper plug-ins collect, the candidate generators analyse,
/// the analyzer scores and prioritises, the repository stores, the notification service sends and the
/// ontology service exports every stored alert as Turtle.
/// </summary>
public sealed class PreservationWatchOrchestrator : IPreservationWatchOrchestrator
{
    private readonly IWatchProfileRepository _profileRepository;
    private readonly ICrawlerManager _crawlerManager;
    private readonly IAiAnalysisService _analysisService;
    private readonly IAlertAnalyzerProcessor _analyzer;
    private readonly IAlertRepository _alertRepository;
    private readonly INotificationService _notificationService;
    private readonly IOntologyAlertService _ontologyService;
    private readonly WatchOptions _options;
    private readonly ILogger<PreservationWatchOrchestrator> _logger;
    private WatchProfile? _profile;

    public PreservationWatchOrchestrator(
        IWatchProfileRepository profileRepository,
        ICrawlerManager crawlerManager,
        IAiAnalysisService analysisService,
        IAlertAnalyzerProcessor analyzer,
        IAlertRepository alertRepository,
        INotificationService notificationService,
        IOntologyAlertService ontologyService,
        IOptions<WatchOptions> options,
        ILogger<PreservationWatchOrchestrator> logger)
    {
        _profileRepository = profileRepository ?? throw new ArgumentNullException(nameof(profileRepository));
        _crawlerManager = crawlerManager ?? throw new ArgumentNullException(nameof(crawlerManager));
        _analysisService = analysisService ?? throw new ArgumentNullException(nameof(analysisService));
        _analyzer = analyzer ?? throw new ArgumentNullException(nameof(analyzer));
        _alertRepository = alertRepository ?? throw new ArgumentNullException(nameof(alertRepository));
        _notificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
        _ontologyService = ontologyService ?? throw new ArgumentNullException(nameof(ontologyService));
        _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// The profile loaded by <see cref="InitializeAsync"/>.
    /// </summary>
    public WatchProfile? Profile => _profile;

    /// <inheritdoc />
    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        _profile = await _profileRepository.GetByIdAsync(_options.ProfileId, cancellationToken)
            ?? throw new InvalidOperationException($"Watch profile '{_options.ProfileId}' not found.");

        _logger.LogInformation("Watching with profile {Profile}", _profile);

        // A generator that cannot start is logged by the analysis service; the cycle still runs with the others.
        if (!await _analysisService.InitializeAsync(cancellationToken))
        {
            _logger.LogWarning("No candidate generator of {Service} is ready", _analysisService.ServiceName);
        }

        _crawlerManager.SetArtifactsToSearch(_profile.TechnologicalArtifacts);
        int loaded = await _crawlerManager.LoadPluginsAsync(_profile.ScraperPluginIds, cancellationToken);
        _logger.LogInformation("{Count} scraper plug-ins loaded for profile {Profile}", loaded, _profile.Name);
    }

    /// <inheritdoc />
    public async Task<WatchCycleResult> ExecuteWatchCycleAsync(CancellationToken cancellationToken = default)
    {
        var startedAt = DateTimeOffset.UtcNow;
        if (_profile is null)
        {
            return WatchCycleResult.Failure("The orchestrator is not initialized.", startedAt);
        }

        try
        {
            var scraped = await _crawlerManager.ExecuteAllScrapersAsync(cancellationToken);
            var candidates = await _analysisService.AnalyzeBatchAsync(scraped, cancellationToken);

            // A profile without artifacts is scored against the artifacts of the preservation-formats service.
            var alerts = _profile.TechnologicalArtifacts.Count > 0
                ? await _analyzer.ProcessBatchAsync(candidates, _profile.TechnologicalArtifacts, _profile.StrategyConfigs, cancellationToken)
                : await _analyzer.ProcessBatchAsync(candidates, cancellationToken);

            var stored = alerts.Count > 0
                ? await _alertRepository.SaveBatchAsync(alerts, cancellationToken)
                : alerts;

            if (stored.Count > 0)
            {
                await _notificationService.NotifyAsync(
                    new NotificationPayload { Profile = _profile, Alerts = stored, CompletedAt = DateTimeOffset.UtcNow },
                    cancellationToken);
                ExportAlerts(stored);
            }

            var result = WatchCycleResult.Success(_crawlerManager.LoadedPlugins.Count, scraped.Count, candidates.Count, stored, startedAt, DateTimeOffset.UtcNow);
            _logger.LogInformation(
                "Watch cycle done: {Scraped} entries, {Candidates} candidates, {Alerts} alerts stored",
                result.TotalScrapedEntries, result.CandidatesGenerated, result.AlertsCreated);
            return result;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.LogError(ex, "Watch cycle failed for profile {Profile}", _profile.Name);
            return WatchCycleResult.Failure(ex.Message, startedAt);
        }
    }

    /// <inheritdoc />
    public Task ShutdownAsync(CancellationToken cancellationToken = default)
    {
        _crawlerManager.UnloadPlugins();
        _profile = null;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Writes each alert's Turtle to the ontology directory, one file per alert named after the configured
    /// file name and the alert id. Without an ontology directory nothing is written.
    /// </summary>
    private void ExportAlerts(IReadOnlyList<PreservationAlert> alerts)
    {
        if (string.IsNullOrWhiteSpace(_ontologyService.OntologyDirectory))
        {
            return;
        }

        Directory.CreateDirectory(_ontologyService.OntologyDirectory);
        var fileName = string.IsNullOrWhiteSpace(_ontologyService.AlertFileName) ? "alert.ttl" : _ontologyService.AlertFileName;
        foreach (var alert in alerts)
        {
            var path = Path.Combine(
                _ontologyService.OntologyDirectory,
                $"{Path.GetFileNameWithoutExtension(fileName)}_{alert.Id}{Path.GetExtension(fileName)}");
            File.WriteAllText(path, _ontologyService.GenerateAlertRdf(alert));
            _logger.LogInformation("Alert {Id} exported to {Path}", alert.Id, path);
        }
    }
}
