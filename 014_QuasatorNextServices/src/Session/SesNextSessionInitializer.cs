/*
 * Runs the one-time setup of a connected session and keeps its per-module access levels in step
 * with the shared security snapshot. Initialization runs once per session object, logs and skips
 * any failing setup step, then applies the cached snapshot. The forced path reloads the snapshot
 * first. Access levels are rewritten only when the snapshot version differs from the one the
 * session last applied, and only under the session's own lock.
 */
using Cake.Engine;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Utilities;

namespace Quasator.Next.Services.Session;

/// <summary>
/// Completes the post-connect initialization of a <see cref="SesNextSession"/>:
/// the indexer pattern tree, the traceability repository and the access-level
/// dictionary of the active user.
/// </summary>
public sealed class SesNextSessionInitializer
{
    private readonly SesSecuritySnapshotCache _snapshotCache;
    private readonly ILogger<SesNextSessionInitializer> _logger;

    public SesNextSessionInitializer(
        SesSecuritySnapshotCache snapshotCache,
        ILogger<SesNextSessionInitializer> logger)
    {
        _snapshotCache = snapshotCache;
        _logger = logger;
    }

    /// <summary>
    /// Completes the one-shot post-connect step (indexer + access level) for a
    /// session whose core engine is already connected.
    /// </summary>
    public async Task InitializeAsync(SesNextSession session, string username)
    {
        if (session is null)
            return;

        // Only the first connection for a given session object does the work; any
        // extra tabs/reconnects sharing the cached session skip it entirely.
        if (Interlocked.CompareExchange(ref session.PostConnectInitialized, 1, 0) != 0)
            return;

        try
        {
            // Each setup step is wrapped separately, so a failure in one is logged as a warning
            // and does not stop the following steps or the access-level population.
            session.DataStore?.Indexer?.RefreshPatternsTreeWithAllIndexablePatterns();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to refresh indexer pattern tree for {User}", username);
        }

        try
        {
            session.DataBaseManager?.TraceabilityRepository?.Init(
                session.DataStore.Engine, session.DataStore, username);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to initialize TraceabilityRepository for {User}", username);
        }

        // Because force is false, the cached snapshot is used when fresh, and the access level is
        // rewritten only when its version changed.
        await PopulateAccessLevelAsync(session, username, force: false).ConfigureAwait(false);
    }

    /// <summary>
    /// Forces the shared security snapshot to be reloaded and re-applies the
    /// access level to the session.
    ///
    /// <para>
    /// The snapshot is a single cache shared by ALL sessions, so this reload is
    /// what picks up a rights change made by another user (or an admin)
    /// without restarting the backend.
    /// </para>
    /// </summary>
    public async Task<SesSecuritySnapshotResult> ForceRefreshAccessLevelAsync(SesNextSession? session, string username)
    {
        if (session is null)
        {
            return new SesSecuritySnapshotResult(SesSecuritySnapshot.Empty, false, "No active session found.");
        }

        // Even when forced, the cache may hand back the previous snapshot if the minimum refresh
        // interval has not passed since the last successful read. The access level is then
        // re-applied from that snapshot.
        var snapshotResult = await _snapshotCache.ReloadAsync(force: true).ConfigureAwait(false);
        await ApplyAccessLevelAsync(session, username, snapshotResult.Snapshot, force: true).ConfigureAwait(false);
        return snapshotResult;
    }

    /// <summary>
    /// Reads the shared snapshot and applies the access level to the session.
    /// Keeps the previous access level when the snapshot is unavailable.
    /// </summary>
    private async Task PopulateAccessLevelAsync(SesNextSession session, string username, bool force)
    {
        // If no snapshot exists yet, this waits for the first load. Otherwise it may return a
        // stale snapshot while a background reload runs, and a later call picks up the new
        // version.
        var snapshotResult = await _snapshotCache.GetAsync(force).ConfigureAwait(false);
        await ApplyAccessLevelAsync(session, username, snapshotResult.Snapshot, force).ConfigureAwait(false);
    }

    private Task ApplyAccessLevelAsync(
        SesNextSession session,
        string username,
        SesSecuritySnapshot snapshot,
        bool force)
    {
        // A failed snapshot leaves the dictionary, the loaded flag and the version untouched, so
        // the session keeps whatever rights it had before.
        if (!snapshot.IsSuccess)
        {
            _logger.LogWarning(
                "Could not populate the access level for {User}: {Error}. Keeping the previous access level.",
                username, snapshot.Error);
            return Task.CompletedTask;
        }

        if (!force && !NeedsRefresh(session, snapshot))
        {
            return Task.CompletedTask;
        }

        lock (session.AccessLevelSyncRoot)
        {
            // Re-check after acquiring the lock: another thread may have just
            // refreshed it while this one was waiting.
            if (!force && !NeedsRefresh(session, snapshot))
            {
                return Task.CompletedTask;
            }

            // Returning here leaves the loaded flag and version unchanged, so the next call with
            // the same snapshot tries again.
            var activeUser = session.Engine?.ActiveUser;
            if (activeUser is null)
            {
                _logger.LogWarning(
                    "Could not populate the access level for {User}: the CAKE engine has no active user. The module-scoped endpoints will answer 200 with empty data.",
                    username);
                return Task.CompletedTask;
            }

            var accessDictionary = AccessLevelUtilities.BuildModuleAccessDictionaryForQUASATORUser(
                activeUser.InternalCode,
                snapshot.Roles);

            // A null dictionary from the utility becomes an empty one, so readers never see null.
            // The loaded flag, time and version are all written together inside the lock.
            session.AccessLevelForCurrentUser = accessDictionary ?? new Dictionary<int, Cake.Enums.AccessLevelType>();
            session.AccessLevelLoaded = true;
            session.AccessLevelLoadedAtUtc = DateTime.UtcNow;
            session.AccessLevelSnapshotVersion = snapshot.Version;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Example: a session that applied version 3 needs a refresh for a version 4 snapshot, but not
    /// for version 3 unless it was never loaded.
    /// </summary>
    private static bool NeedsRefresh(SesNextSession session, SesSecuritySnapshot snapshot)
        => !session.AccessLevelLoaded
           || snapshot.Version != session.AccessLevelSnapshotVersion;
}
