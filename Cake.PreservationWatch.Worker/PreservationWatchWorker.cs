/*
 * A hosted background service that drives the watch orchestrator for the life of the app. It
 * resolves the orchestrator from a single DI scope and initializes it, then runs cycles in a loop.
 * Each cycle's alerts or error are logged, the loop waits CycleIntervalSeconds between cycles, and
 * it polls every second while paused. ShutdownAsync always runs in finally. Once the loop ends by
 * cancellation or by the cycle limit, the whole application is asked to stop.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Worker;

/// <summary>
/// Runs the watch: initializes the orchestrator (profile and its scraper plug-ins), then one watch cycle per
/// interval while the controller is not paused. After "Watch:MaxCycles" cycles (0: no limit) the worker stops.
/// </summary>
public sealed class PreservationWatchWorker : BackgroundService
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly IWorkerExecutionController _controller;
    private readonly IHostApplicationLifetime _lifetime;
    private readonly WatchOptions _options;
    private readonly ILogger<PreservationWatchWorker> _logger;

    public PreservationWatchWorker(
        IServiceScopeFactory scopeFactory,
        IWorkerExecutionController controller,
        IHostApplicationLifetime lifetime,
        IOptions<WatchOptions> options,
        ILogger<PreservationWatchWorker> logger)
    {
        _scopeFactory = scopeFactory;
        _controller = controller;
        _lifetime = lifetime;
        _options = options.Value;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // One scope for the whole run: the loaded plug-ins live as long as the worker.
        using var scope = _scopeFactory.CreateScope();
        // Resolved from the scope rather than the root provider, so its scoped dependencies are
        // disposed with the scope when ExecuteAsync returns.
        var orchestrator = scope.ServiceProvider.GetRequiredService<IPreservationWatchOrchestrator>();
        // This runs before the try block, so if initialization throws, ShutdownAsync is not
        // called.
        await orchestrator.InitializeAsync(stoppingToken);

        int cycles = 0;
        try
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                // Paused time does not count as a cycle, and the one-second poll resumes work
                // within about a second of unpausing.
                if (_controller.IsPaused)
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), stoppingToken);
                    continue;
                }

                var result = await orchestrator.ExecuteWatchCycleAsync(stoppingToken);
                // Failed cycles count toward MaxCycles as well.
                cycles++;
                if (result.IsSuccess)
                {
                    foreach (var alert in result.Alerts)
                    {
                        _logger.LogInformation("Alert {Id}: {Title} [{Priority}, {Score:F1}]", alert.Id, alert.Title, alert.Priority, alert.PriorityScore);
                    }
                }
                else
                {
                    _logger.LogError("Watch cycle failed: {Error}", result.ErrorMessage);
                }

                // Example: with MaxCycles 3, the third cycle breaks out without a final delay. A
                // value of 0 or less never breaks.
                if (_options.MaxCycles > 0 && cycles >= _options.MaxCycles)
                {
                    break;
                }

                // The delay takes the stopping token, so a stop during the wait ends the loop
                // through the OperationCanceledException handler.
                await Task.Delay(TimeSpan.FromSeconds(_options.CycleIntervalSeconds), stoppingToken);
            }
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
        }
        finally
        {
            // CancellationToken.None lets shutdown run fully even after the stopping token has
            // fired.
            await orchestrator.ShutdownAsync(CancellationToken.None);
        }

        // With a cycle limit, this ends the host instead of leaving it idle once the worker
        // finishes.
        _lifetime.StopApplication();
    }
}
