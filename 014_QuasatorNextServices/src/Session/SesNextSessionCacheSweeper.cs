/*
 * Runs a background loop that, once per sweep interval, asks the shared session cache to drop
 * sessions idle longer than the configured timeout. Both settings are read from the options value
 * captured in the constructor. A timeout of zero or less turns the loop off before it starts. A
 * failure in one sweep is logged and the next tick still runs. Cancelling the host's stopping
 * token ends the wait and the loop.
 */
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Quasator.Next.Services.Session;

/// <summary>
/// Periodically evicts cached sessions that have been idle for longer than
/// <see cref="AuthenticationOptions.SessionIdleTimeoutMinutes"/>.
/// Keeps the process' managed memory bounded by the number of concurrently active sessions
/// rather than by the total number of sessions the process has ever seen.
/// </summary>
public sealed class SesNextSessionCacheSweeper : BackgroundService
{
    private readonly SesNextSessionCache _sessionCache;
    private readonly AuthenticationOptions _options;
    private readonly ILogger<SesNextSessionCacheSweeper> _logger;

    public SesNextSessionCacheSweeper(
        SesNextSessionCache sessionCache,
        IOptions<AuthenticationOptions> options,
        ILogger<SesNextSessionCacheSweeper> logger)
    {
        _sessionCache = sessionCache;
        _options = options.Value;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        var idleTimeoutMinutes = _options.SessionIdleTimeoutMinutes;
        // Zero or a negative timeout both count as disabled, and the method returns at once. The
        // log text names only the zero case.
        if (idleTimeoutMinutes <= 0)
        {
            _logger.LogInformation(
                "Session cache sweeper disabled (Authentication:SessionIdleTimeoutMinutes = 0)");
            return;
        }

        var idleTimeout = TimeSpan.FromMinutes(idleTimeoutMinutes);
        // The interval is clamped to at least 30 seconds. For example, a configured 10 gives 30 s,
        // and 120 gives 120 s.
        var sweepInterval = TimeSpan.FromSeconds(
            Math.Max(30, _options.SessionSweepIntervalSeconds));

        _logger.LogInformation(
            "Session cache sweeper started: idle timeout {IdleTimeout}, interval {Interval}",
            idleTimeout,
            sweepInterval);

        // PeriodicTimer first ticks one full interval after creation, so no sweep runs at startup.
        using var timer = new PeriodicTimer(sweepInterval);

        while (!stoppingToken.IsCancellationRequested)
        {
            try
            {
                // When the stopping token is cancelled while waiting, WaitForNextTickAsync throws
                // OperationCanceledException, and the catch below turns it into a clean exit.
                await timer.WaitForNextTickAsync(stoppingToken);
            }
            catch (OperationCanceledException)
            {
                // Host is shutting down.
                break;
            }

            try
            {
                // Returns the number of sessions evicted. A log line is written only when at least
                // one was released, so idle sweeps stay quiet.
                var removed = await _sessionCache.RemoveIdleSessionsAsync(idleTimeout);
                if (removed > 0)
                {
                    _logger.LogInformation(
                        "Session cache sweeper released {Count} idle session(s) (cache size now {CacheSize})",
                        removed,
                        _sessionCache.Count);
                }
            }
            catch (Exception ex)
            {
                // Catching every exception here keeps the sweeper alive for the next tick.
                _logger.LogError(ex, "Session cache sweeper failed");
            }
        }

        _logger.LogInformation("Session cache sweeper stopped");
    }
}
