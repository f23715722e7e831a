/*
 * Holds one process-wide copy of the SES roles and rules, loaded through the security repository,
 * and hands it to every session. Readers go through GetAsync, which returns the in-memory snapshot
 * without locking when it is fresh. It serves stale data while a single background reload runs,
 * and it blocks only when no snapshot exists. All database reads go through ReloadAsync behind a
 * one-slot semaphore. Each successful load gets the next version number, which sessions compare to
 * decide whether to rebuild their access levels; failed loads leave the cached snapshot in place.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Security;
using Domain.Repository.Security;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quasator.Next.Domain.Configuration;

namespace Quasator.Next.Services.Session;

/// <summary>
/// An immutable, point-in-time view of the SES security structure — the role
/// tree and every rule attached to it — as loaded from the database.
/// <para>
/// The snapshot is shared by every session, so a single cached read replaces one
/// read per user.
/// </para>
/// </summary>
public sealed class SesSecuritySnapshot
{
    public SesSecuritySnapshot(IReadOnlyList<RoleRule> roles, long version, DateTime loadedAtUtc, string? error = null)
    {
        // A null role list becomes an empty one, so Roles is never null.
        Roles = roles ?? new List<RoleRule>();
        Version = version;
        LoadedAtUtc = loadedAtUtc;
        Error = error;
    }

    /// <summary>Entries of the role tree.</summary>
    public IReadOnlyList<RoleRule> Roles { get; }

    /// <summary>Strictly increasing identifier of the snapshot generation.</summary>
    public long Version { get; }

    public DateTime LoadedAtUtc { get; }

    public string? Error { get; }

    /// <summary>
    /// Error being null means success. Empty carries a message, so it always counts as failed and
    /// therefore expired.
    /// </summary>
    public bool IsSuccess => Error is null;

    /// <summary>An empty, failed snapshot used as a placeholder.</summary>
    public static readonly SesSecuritySnapshot Empty = new(
        new List<RoleRule>(),
        0,
        DateTime.MinValue,
        "The security snapshot has not been loaded yet.");

    /// <summary>Whether the snapshot is older than <paramref name="ttl"/> (or failed).</summary>
    public bool IsExpired(TimeSpan ttl)
    {
        if (!IsSuccess)
        {
            return true;
        }

        // A zero TTL means a successful snapshot never expires by age; Ttl clamps negative
        // settings to zero.
        if (ttl <= TimeSpan.Zero)
        {
            return false;
        }

        // Example: with a 300-second TTL, a snapshot loaded 301 seconds ago is expired, and one
        // loaded 299 seconds ago is not.
        return DateTime.UtcNow - LoadedAtUtc > ttl;
    }
}

/// <summary>
/// Outcome of a read or reload attempt against the <see cref="SesSecuritySnapshotCache"/>.
/// </summary>
public sealed class SesSecuritySnapshotResult
{
    public SesSecuritySnapshotResult(SesSecuritySnapshot snapshot, bool reloaded, string? error = null)
    {
        Snapshot = snapshot;
        Reloaded = reloaded;
        Error = error;
    }

    public SesSecuritySnapshot Snapshot { get; }

    /// <summary>True when this call actually performed a database read; false when it returned the cached snapshot.</summary>
    public bool Reloaded { get; }

    public string? Error { get; }
}

/// <summary>
/// Process-wide, read-mostly cache for the SES security snapshot.
///
/// <para>
/// The cache is built lazily on the first hit, kept for a configurable TTL,
/// reloadable on demand and versioned, so a rights change propagates to every
/// connected client without restarting the application.
/// </para>
/// </summary>
public sealed class SesSecuritySnapshotCache
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly SecurityOptions _options;
    private readonly ILogger<SesSecuritySnapshotCache> _logger;
    /// <summary>
    /// Allows one reload at a time, so concurrent callers queue up and then find the freshly loaded
    /// snapshot instead of reading the database again.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);

    /// <summary>
    /// Written only through Volatile.Write or Interlocked.Exchange, so readers outside the gate see
    /// either null or a fully built snapshot.
    /// </summary>
    private SesSecuritySnapshot? _current;
    private long _version;
    /// <summary>
    /// Set before every database read, successful or not; this drives the cooldown for non-forced
    /// reloads.
    /// </summary>
    private DateTime _lastReadAttemptUtc = DateTime.MinValue;
    private DateTime _lastSuccessfulReadUtc = DateTime.MinValue;
    /// <summary>
    /// Holds 1 while a background reload is queued or running, and 0 otherwise.
    /// </summary>
    private int _backgroundReloadScheduled;

    public SesSecuritySnapshotCache(
        IServiceScopeFactory scopeFactory,
        IOptions<SecurityOptions> options,
        ILogger<SesSecuritySnapshotCache> logger)
    {
        _scopeFactory = scopeFactory;
        // Missing options fall back to the SecurityOptions defaults.
        _options = options?.Value ?? new SecurityOptions();
        _logger = logger;
    }

    /// <summary>The snapshot currently in memory, or null before the first load or after invalidation.</summary>
    public SesSecuritySnapshot? Current => Volatile.Read(ref _current);

    /// <summary>UTC timestamp of the last successful read.</summary>
    public DateTime LastSuccessfulReadUtc => _lastSuccessfulReadUtc;

    private TimeSpan Ttl => TimeSpan.FromSeconds(Math.Max(0, _options.AccessLevelSnapshotTtlSeconds));

    private TimeSpan MinRefreshInterval => TimeSpan.FromSeconds(Math.Max(0, _options.AccessLevelMinRefreshIntervalSeconds));

    /// <summary>
    /// Returns the current snapshot.
    ///
    /// <para>
    /// <list type="bullet">
    ///   <item><description><c>force = true</c>: always reloads from the database.</description></item>
    ///   <item><description><c>force = false</c> and the cached value is fresh: returns the in-memory snapshot without any DB I/O.</description></item>
    ///   <item><description><c>force = false</c> and the cached value is stale: when background auto-refresh is enabled, detaches a background reload and returns the stale snapshot immediately.</description></item>
    ///   <item><description><c>force = false</c> and there is no cached value yet: blocks once for the first load.</description></item>
    /// </list>
    /// </para>
    /// </summary>
    public async Task<SesSecuritySnapshotResult> GetAsync(bool force = false, CancellationToken ct = default)
    {
        if (force)
        {
            return await ReloadAsync(force: true, ct).ConfigureAwait(false);
        }

        var current = Current;

        if (current is not null && !current.IsExpired(Ttl))
        {
            return new SesSecuritySnapshotResult(current, false);
        }

        // A stale snapshot is returned at once even when auto-refresh is off. In that case it
        // stays in use until a forced reload or Invalidate.
        if (current is not null)
        {
            if (_options.AccessLevelAutoRefreshEnabled)
            {
                ScheduleBackgroundReload();
            }

            return new SesSecuritySnapshotResult(current, false);
        }

        // No snapshot exists yet, either on the first call or after Invalidate. Callers wait on
        // the gate, and the first one through reads the database.
        return await ReloadAsync(force: false, ct).ConfigureAwait(false);
    }

    /// <summary>
    /// Reloads from the database.
    ///
    /// Without <paramref name="force"/>, a fresh cached snapshot is returned as is.
    /// The read is skipped when <see cref="SecurityOptions.AccessLevelMinRefreshIntervalSeconds"/>
    /// is greater than zero and not enough time has elapsed since the last read.
    /// </summary>
    public async Task<SesSecuritySnapshotResult> ReloadAsync(bool force, CancellationToken ct = default)
    {
        await _gate.WaitAsync(ct).ConfigureAwait(false);

        try
        {
            var current = Current;

            // Re-checked inside the gate, so a caller that waited behind another reload sees that
            // result and returns without a second read.
            if (!force && current is not null && !current.IsExpired(Ttl))
            {
                return new SesSecuritySnapshotResult(current, false);
            }

            if (ShouldSkipRead(force, current))
            {
                // If the read is skipped before any successful load, the result is Empty with its
                // error. Otherwise the current snapshot is returned with no error.
                var snapshot = current ?? SesSecuritySnapshot.Empty;
                return new SesSecuritySnapshotResult(snapshot, false, snapshot.Error);
            }

            // Recorded before the read, so a failing read still starts the cooldown.
            _lastReadAttemptUtc = DateTime.UtcNow;

            var result = await LoadRolesAsync(ct).ConfigureAwait(false);

            if (!result.IsSuccess || result.Value is null)
            {
                var error = result.Error?.Details ?? "Unknown error.";
                _logger.LogError("Could not reload the SES security snapshot: {Error}", error);

                // A failure never replaces the cached snapshot. When none exists, a failed
                // snapshot with version 0 is returned but not stored, so a later call reads again
                // once the cooldown allows.
                var failed = current ?? new SesSecuritySnapshot(new List<RoleRule>(), 0, DateTime.MinValue, error);
                return new SesSecuritySnapshotResult(failed, false, error);
            }

            var roles = result.Value.ToList();
            // The version increases only on success, starting at 1 for the first load, so version
            // 0 marks a snapshot that was never loaded.
            var version = Interlocked.Increment(ref _version);

            var loaded = new SesSecuritySnapshot(roles, version, DateTime.UtcNow);
            Volatile.Write(ref _current, loaded);
            _lastSuccessfulReadUtc = loaded.LoadedAtUtc;

            _logger.LogInformation(
                "SES security snapshot reloaded (version {Version}, {RoleCount} roles).",
                version,
                roles.Count);

            return new SesSecuritySnapshotResult(loaded, true);
        }
        finally
        {
            _gate.Release();
        }
    }

    /// <summary>Removes the cached snapshot so the next read reloads from the database.</summary>
    public void Invalidate()
    {
        // Does not take the gate; a reload already in progress still publishes its result after
        // this.
        Interlocked.Exchange(ref _current, null!);
    }

    /// <summary>
    /// Skips the next database read when called more often than the configured
    /// minimum refresh interval.
    /// <para>
    /// <c>force = false</c> only inspects the most recent read attempt, regardless
    /// of success, so a database failure does not let background reloads slip
    /// past the cooldown.
    /// <c>force = true</c> compares against the last <em>successful</em> read so a
    /// forced refresh after a failure is never silently swallowed.
    /// </para>
    /// </summary>
    private bool ShouldSkipRead(bool force, SesSecuritySnapshot? current)
    {
        // Example with a 30-second interval: a non-forced read 10 seconds after any attempt is
        // skipped. A forced read is skipped only if a snapshot exists and the last success was
        // under 30 seconds ago.
        if (MinRefreshInterval <= TimeSpan.Zero)
        {
            return false;
        }

        if (force)
        {
            return current is not null
                && DateTime.UtcNow - _lastSuccessfulReadUtc < MinRefreshInterval;
        }

        return DateTime.UtcNow - _lastReadAttemptUtc < MinRefreshInterval;
    }

    private void ScheduleBackgroundReload()
    {
        // Only the first stale reader starts a task; every other caller returns at once while the
        // flag is 1.
        if (Interlocked.Exchange(ref _backgroundReloadScheduled, 1) == 1)
        {
            return;
        }

        _ = Task.Run(async () =>
        {
            try
            {
                // The reload is not forced, so it still honours the cooldown and returns early if
                // another caller has already refreshed.
                await ReloadAsync(force: false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Background reload of the SES security snapshot failed.");
            }
            finally
            {
                // Cleared in finally, so a failed or skipped reload does not block future
                // background reloads.
                Interlocked.Exchange(ref _backgroundReloadScheduled, 0);
            }
        });
    }

    /// <summary>
    /// Reads the role tree from the database using a fresh scope,
    /// so the read does not depend on any request-scoped service lifetime.
    /// </summary>
    private async Task<Result<IEnumerable<RoleRule>, Cake.Next.Domain.Core.AppError>> LoadRolesAsync(CancellationToken ct)
    {
        try
        {
            // The scope, and the repository resolved from it, is disposed when the method returns.
            using var scope = _scopeFactory.CreateScope();
            var repository = scope.ServiceProvider.GetRequiredService<ISecurityRepository>();
            return await repository.GetSESRolesAndRules().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error reading the SES roles and rules.");
            // Exceptions are turned into a failed Result, so ReloadAsync handles thrown errors and
            // reported errors the same way.
            return Result<IEnumerable<RoleRule>, Cake.Next.Domain.Core.AppError>.Failure(
                new Cake.Next.Domain.Core.AppError("DatabaseError", ex.Message));
        }
    }
}
