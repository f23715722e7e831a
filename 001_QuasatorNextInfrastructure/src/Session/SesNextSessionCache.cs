/*
 * Keeps one connected SesNextSession per (username, device id) pair, limits how many sessions a
 * user may hold, and disconnects and disposes sessions when they are removed, evicted, idle or
 * cleared. Two maps hold the state: _byKey gives a flat lookup for Get, and _byUser holds each
 * user's entries with creation order and last-use time. Every change to either map runs under a
 * per-user SemaphoreSlim, so different users proceed in parallel. Usernames and device ids are
 * trimmed and compared case-insensitively throughout.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session.Configuration;

namespace Quasator.Next.Infrastructure.Session;

public sealed class SesNextSessionCache
{
    /// <summary>
    /// Hard upper bound on the per-user session cap. Even if a configuration switch
    /// or future format expansion attempts a higher value, <see cref="SesNextSessionCache"/>
    /// clamps to this value to protect the server against a single misbehaving client.
    /// </summary>
    public const int MaxSessionsHardCap = 10;

    /// <summary>
    /// Key separator in the flat <c>"{username}{SEP}{deviceId}"</c> dictionary.
    /// A control-character separator (<c>U+0001</c>) cannot be confused with
    /// a legitimate username containing an ordinary substring.
    /// </summary>
    private const string KeySeparator = "\u0001";

    private readonly int _maxSessionsPerUser;
    private readonly CakeSettings _cakeSettings;
    private readonly AiServiceOptions _aiServiceOptions;
    private readonly ILogger<SesNextSessionCache> _logger;

    /// <summary>
    /// Keyed by the BuildKey output; because comparison ignores case, "Alice" and "alice" on the
    /// same device share one session.
    /// </summary>
    private readonly ConcurrentDictionary<string, SesNextSession> _byKey = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Per-user map from trimmed device id to the entry carrying creation order and last-use time;
    /// it must stay in step with _byKey.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, SessionEntry>> _byUser =
        new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Wrapping the semaphore in Lazy means that even if GetOrAdd runs its factory twice in a race,
    /// only the stored instance ever creates a SemaphoreSlim.
    /// </summary>
    private readonly ConcurrentDictionary<string, Lazy<SemaphoreSlim>> _userLocks = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Incremented with Interlocked, so orders are unique across all users and show creation order
    /// for eviction.
    /// </summary>
    private long _orderCounter;

    public SesNextSessionCache(
        CakeSettings cakeSettings,
        AiServiceOptions aiServiceOptions,
        ILogger<SesNextSessionCache> logger,
        int maxSessionsPerUser = MaxSessionsHardCap)
    {
        _cakeSettings = cakeSettings;
        _aiServiceOptions = aiServiceOptions;
        _logger = logger;
        // A non-positive cap falls back to the hard cap, and larger values are clamped: 0 or -3
        // give 10, 25 gives 10, and 4 stays 4.
        _maxSessionsPerUser = maxSessionsPerUser <= 0 ? MaxSessionsHardCap : Math.Min(maxSessionsPerUser, MaxSessionsHardCap);
    }

    public async Task<SesNextSession> GetOrCreateAsync(string username, string deviceId, CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(username))
            throw new ArgumentException("Username must be provided.", nameof(username));

        var userKey = username.Trim();
        // A null or blank device id becomes the empty string, so all such calls for one user share
        // a single session.
        var deviceKey = (deviceId ?? string.Empty).Trim();
        var key = BuildKey(userKey, deviceKey);

        var userLock = _userLocks.GetOrAdd(userKey, _ => new Lazy<SemaphoreSlim>(() => new SemaphoreSlim(1, 1)));
        await userLock.Value.WaitAsync(ct);
        try
        {
            // A cache hit only refreshes LastUsedUtc through Touch; Order is left unchanged, so a
            // frequently used session can still be evicted first.
            if (_byKey.TryGetValue(key, out var existing))
            {
                Touch(userKey, deviceKey);
                return existing;
            }

            var userSessions = _byUser.GetOrAdd(userKey, _ => new ConcurrentDictionary<string, SessionEntry>(StringComparer.OrdinalIgnoreCase));

            // Loop-evict while the cap is exceeded.
            while (userSessions.Count >= _maxSessionsPerUser)
            {
                // Each pass drops the entry with the lowest Order. With a cap of 3 and three
                // sessions, one eviction leaves two and the loop ends. The break on null stops an
                // endless loop if nothing could be removed.
                var evicted = EvictOldest(userKey, userSessions);
                if (evicted is null)
                    break;
                _logger.LogWarning("Per-user session cap ({Cap}) reached for {User}; evicted device {Device}",
                    _maxSessionsPerUser, userKey, evicted.Value.DeviceId);
            }

            // Construction of a SesNextSession can block; run it on the thread pool.
            var session = await Task.Run(() => CreateSession(username), CancellationToken.None);

            // Re-check cancellation after the off-thread construction completed - if the caller
            // was cancelled while we ran the constructor we must not register the session.
            if (ct.IsCancellationRequested)
            {
                // The token was not passed to Task.Run, so the constructor always finishes; the
                // new session is disconnected here so that a cancelled call leaves no connected
                // session behind.
                SafeDispose(session);
                ct.ThrowIfCancellationRequested();
            }

            // Both maps are written while the user lock is still held, so other methods see the
            // two maps together.
            _byKey[key] = session;
            var order = Interlocked.Increment(ref _orderCounter);
            userSessions[deviceKey] = new SessionEntry(session, order);

            return session;
        }
        finally
        {
            // Released in finally so that a failed construction or a cancellation does not leave
            // the user locked out.
            userLock.Value.Release();
        }
    }

    /// <summary>
    /// Lock-free lookup that does not refresh LastUsedUtc, so sessions reached only through Get can
    /// still expire as idle.
    /// </summary>
    public SesNextSession? Get(string username, string deviceId)
    {
    if (string.IsNullOrWhiteSpace(username))
      return null;

    // Uses the same trimming and null handling as GetOrCreateAsync so the same pair resolves to
    // the same key.
    return _byKey.TryGetValue(BuildKey(username.Trim(), (deviceId ?? string.Empty).Trim()), out var session) ? session : null;
    }

    public async Task RemoveAsync(string username, string deviceId)
    {
        if (string.IsNullOrWhiteSpace(username))
            return;

        var userKey = username.Trim();
        var deviceKey = (deviceId ?? string.Empty).Trim();
        var key = BuildKey(userKey, deviceKey);

        var userLock = _userLocks.GetOrAdd(userKey, _ => new Lazy<SemaphoreSlim>(() => new SemaphoreSlim(1, 1)));
        await userLock.Value.WaitAsync();
        try
        {
            // Removing a pair that is not cached does nothing.
            if (_byKey.TryRemove(key, out var removed))
                SafeDispose(removed);

            if (_byUser.TryGetValue(userKey, out var sessions))
                sessions.TryRemove(deviceKey, out _);
        }
        finally
        {
            userLock.Value.Release();
        }
    }

    /// <summary>
    /// Evicts sessions whose <see cref="SessionEntry.LastUsedUtc"/> is older than
    /// the supplied idle timeout. Intended to be called periodically to release
    /// the sessions of devices that went away without an explicit logout.
    ///
    /// Eviction takes the per-user lock so it cannot race with concurrent
    /// GetOrCreateAsync / RemoveAsync calls. Returns the number of sessions
    /// released so the caller can log progress.
    /// </summary>
    public async Task<int> RemoveIdleSessionsAsync(TimeSpan idleTimeout)
    {
        // A zero or negative timeout releases nothing.
        if (idleTimeout <= TimeSpan.Zero)
            return 0;

        var cutoff = DateTime.UtcNow - idleTimeout;
        var released = 0;

        // Only one user lock is held at a time, so this loop cannot wait on two locks at once.
        foreach (var userKvp in _byUser)
        {
            var userLock = _userLocks.GetOrAdd(userKvp.Key, _ => new Lazy<SemaphoreSlim>(() => new SemaphoreSlim(1, 1)));
            await userLock.Value.WaitAsync();
            try
            {
                foreach (var deviceKvp in userKvp.Value)
                {
                    // With a 30-minute timeout at 12:00 the cutoff is 11:30: an entry last used at
                    // 11:29 is released, and one used at 11:31 is kept.
                    if (deviceKvp.Value.LastUsedUtc > cutoff)
                        continue;

                    var fullKey = BuildKey(userKvp.Key, deviceKvp.Key);
                    if (_byKey.TryRemove(fullKey, out var stale))
                    {
                        // ConcurrentDictionary allows removal while it is being enumerated, so the
                        // inner map is pruned in place.
                        userKvp.Value.TryRemove(deviceKvp.Key, out _);
                        SafeDispose(stale);
                        // Only sessions actually removed from _byKey are counted and disposed.
                        released++;
                        _logger.LogInformation(
                            "Released idle SesNextSession for {User} (device {Device}, idle for more than {IdleTimeout})",
                            userKvp.Key, ShortDevice(deviceKvp.Key), idleTimeout);
                    }
                }
            }
            finally
            {
                userLock.Value.Release();
            }
        }

        return released;
    }

    public async Task ClearAsync()
    {
        foreach (var userKvp in _byUser)
        {
            var userLock = _userLocks.GetOrAdd(userKvp.Key, _ => new Lazy<SemaphoreSlim>(() => new SemaphoreSlim(1, 1)));
            await userLock.Value.WaitAsync();
            try
            {
                foreach (var deviceKvp in userKvp.Value)
                {
                    var fullKey = BuildKey(userKvp.Key, deviceKvp.Key);
                    if (_byKey.TryRemove(fullKey, out var session))
                        SafeDispose(session);
                }
                // The user's inner map is emptied, but the user's key stays in _byUser.
                userKvp.Value.Clear();
            }
            finally
            {
                userLock.Value.Release();
            }
        }
    }

    /// <summary>
    /// Counts sessions across all users.
    /// </summary>
    public int Count => _byKey.Count;

    /// <summary>
    /// Effective per-user cap after the hard-cap clamp. Exposed for tests
    /// and observability; equals <see cref="MaxSessionsHardCap"/> when the
    /// constructor received a non-positive cap.
    /// </summary>
    public int EffectiveMaxSessionsPerUser => _maxSessionsPerUser;

  /// <summary>
  /// Builds a point-in-time list with shortened device ids, suitable for logging or diagnostics.
  /// </summary>
  public IReadOnlyList<SessionInfo> GetStats()
    {
        var stats = new List<SessionInfo>();
        foreach (var userKvp in _byUser)
        {
            foreach (var deviceKvp in userKvp.Value)
                stats.Add(new SessionInfo(userKvp.Key, ShortDevice(deviceKvp.Key), deviceKvp.Value.Order, deviceKvp.Value.LastUsedUtc));
        }
    return stats;
    }

    /// <summary>
    /// Called while the user lock is held; it does nothing if the entry is missing.
    /// </summary>
    private void Touch(string userKey, string deviceKey)
    {
        if (_byUser.TryGetValue(userKey, out var userSessions) &&
            userSessions.TryGetValue(deviceKey, out var entry))
        {
            entry.LastUsedUtc = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// Builds the flat dictionary key from a (username, deviceId) pair using an
    /// unambiguous control-character separator.
    /// </summary>
    private static string BuildKey(string username, string deviceId)
    {
        var safeName = username.Replace(KeySeparator, "_");
        var safeDevice = deviceId.Replace(KeySeparator, "_");
        return safeName + KeySeparator + safeDevice;
    }

    /// <summary>
    /// A linear scan finds the lowest Order and then removes that entry from both maps and disposes
    /// its session. It returns null when the map is empty or the removal fails.
    /// </summary>
    private (string DeviceId, SessionEntry Entry)? EvictOldest(string userKey, ConcurrentDictionary<string, SessionEntry> userSessions)
    {
        SessionEntry? oldest = null;
        string? oldestDevice = null;
        foreach (var kvp in userSessions)
        {
            if (oldest is null || kvp.Value.Order < oldest.Order)
            {
                oldest = kvp.Value;
                oldestDevice = kvp.Key;
            }
        }

        if (oldestDevice is null || oldest is null)
            return null;

        if (userSessions.TryRemove(oldestDevice, out var removedEntry) && removedEntry is not null)
        {
            var key = BuildKey(userKey, oldestDevice);
            _byKey.TryRemove(key, out _);
            SafeDispose(removedEntry.Session);
            return (oldestDevice, removedEntry);
        }

        return null;
    }

    /// <summary>
    /// Receives the untrimmed username. If Connect fails it logs, disposes the session, and throws
    /// InvalidOperationException; session is already null by then, so the catch block does not
    /// dispose it a second time.
    /// </summary>
    private SesNextSession CreateSession(string username)
    {
        SesNextSession? session = null;
        try
        {
            var options = new SesSessionOptions
            {
                LanguageJC = 0,
                Id         = null
            };

            session = new SesNextSession(_cakeSettings, options, _aiServiceOptions);

            if (!session.Connect(out _, out var error))
            {
                _logger.LogError("Failed to create SesNextSession for {User}: {Error}", username, error);
                SafeDispose(session);
                session = null;
                throw new InvalidOperationException($"Could not create SesNextSession for user '{username}': {error}");
            }

            if (!string.IsNullOrWhiteSpace(username))
                session.SetCakeUser(username, false);

            _logger.LogInformation("Created SesNextSession for {User} (cache size: {Count})", username, _byKey.Count);
            return session;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception while creating SesNextSession for {User}", username);
            if (session is not null)
                SafeDispose(session);
            throw;
        }
    }

    /// <summary>
    /// Exceptions are logged and swallowed so that eviction, removal and clearing continue with the
    /// remaining sessions.
    /// </summary>
    private void SafeDispose(SesNextSession session)
    {
        try
        {
            session.Disconnect();
            session.Dispose();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error while disposing SesNextSession");
        }
    }

    private static string ShortDevice(string deviceId)
    {
        if (string.IsNullOrEmpty(deviceId))
            return "<none>";
        return deviceId.Length > 8 ? deviceId[..8] : deviceId;
    }

    /// <summary>
    /// Order is fixed when the entry is created and decides eviction, while LastUsedUtc can change
    /// and decides idle release.
    /// </summary>
    private sealed class SessionEntry
    {
        public SessionEntry(SesNextSession session, long order)
        {
            Session = session;
            Order = order;
            LastUsedUtc = DateTime.UtcNow;
        }

        public SesNextSession Session { get; }
        public long Order { get; }
        public DateTime LastUsedUtc { get; set; }
    }
}

/// <summary>
/// One row of GetStats output; DeviceId holds the shortened form from ShortDevice.
/// </summary>
public sealed record SessionInfo(string UserName, string DeviceId, long Order, DateTime LastUsedUtc);
