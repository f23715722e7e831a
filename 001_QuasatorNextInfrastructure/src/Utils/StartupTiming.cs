using System.Diagnostics;

namespace Quasator.Next.Infrastructure.Utils;

/// <summary>
/// One measured startup step: its name, how long it took and the running
/// total at the moment it finished.
/// </summary>
public sealed class StartupStepTiming
{
    public string Name { get; }

    public long ElapsedMilliseconds { get; }

    public long TotalMilliseconds { get; }

    /// <summary>
    /// Optional free-form annotation recorded with the step. Used for items
    /// that are not timed as their own step but still belong to the timing
    /// profile, such as the cached legacy-permission count built together
    /// with the access-level cache.
    /// </summary>
    public string Note { get; }

    internal StartupStepTiming(string name, long elapsedMilliseconds, long totalMilliseconds, string note)
    {
        Name = name;
        ElapsedMilliseconds = elapsedMilliseconds;
        TotalMilliseconds = totalMilliseconds;
        Note = note;
    }
}

/// <summary>
/// Collects the named milestones of application startup so that a single
/// consolidated profile can be emitted once the process is fully up.
/// <para>
/// Startup is spread over several methods and services, that is why the
/// profile has to be centralized: nothing is written to the log until the
/// end, so every step can be reported together instead of as isolated lines.
/// </para>
/// <para>
/// Thread-safe: the pre-engine loading steps run in parallel and record their
/// steps from several threads at once.
/// </para>
/// </summary>
public static class StartupTimer
{
    private static readonly object _sync = new();
    /// <summary>
    /// Steps are kept in the order they were recorded. Under parallel steps that is completion
    /// order, not start order.
    /// </summary>
    private static readonly List<StartupStepTiming> _steps = new();
    private static Stopwatch _totalWatch;
    private static Stopwatch _stepWatch;

    /// <summary>
    /// Starts (or restarts) the profile. Called once per process, at the
    /// beginning of the loading sequence that actually does the work.
    /// </summary>
    public static void Start()
    {
        // Restarting clears all earlier steps and resets both clocks, so a second call throws away
        // the profile built so far.
        lock (_sync)
        {
            _steps.Clear();
            _totalWatch = Stopwatch.StartNew();
            _stepWatch = Stopwatch.StartNew();
        }
    }

    /// <summary>
    /// Records a milestone: everything done since the previous milestone is
    /// attributed to <paramref name="name"/>, and the per-step clock is
    /// restarted. No-op when the profile has not been started.
    /// </summary>
    public static void Mark(string name)
    {
        lock (_sync)
        {
            // Before Start, marks are dropped silently, so early calls never throw.
            if (_stepWatch is null) return;
            // TotalMilliseconds is read at mark time, so it is the running total when this step
            // finished.
            _steps.Add(new StartupStepTiming(name, _stepWatch.ElapsedMilliseconds, _totalWatch.ElapsedMilliseconds, null));
            // The restart makes the next Mark measure only the time since this one.
            _stepWatch.Restart();
        }
    }

    /// <summary>
    /// Times one independently-loadable piece, for steps that may run in
    /// parallel: dispose the returned scope to record it.
    /// </summary>
    public static StartupStepScope Step(string name)
        => new StartupStepScope(name);

    /// <summary>
    /// Total time elapsed since the profile started.
    /// </summary>
    public static TimeSpan TotalElapsed => _totalWatch?.Elapsed ?? TimeSpan.Zero;

    /// <summary>
    /// A copy of the recorded steps, in the order they were recorded.
    /// </summary>
    public static IReadOnlyList<StartupStepTiming> GetSteps()
    {
        // Returns a snapshot copy, so callers can enumerate it while other threads keep recording.
        lock (_sync) return _steps.ToArray();
    }

    /// <summary>
    /// Adds a step that was timed elsewhere (see <see cref="StartupStepScope"/>)
    /// using the same total-so-far bookkeeping as <see cref="Mark"/>. No-op
    /// when the profile has not been started.
    /// </summary>
    internal static void Record(string name, long elapsedMilliseconds, string note)
    {
        // Scoped steps do not restart the shared step clock, so parallel steps never shorten each
        // other or a following Mark.
        lock (_sync)
        {
            // Scopes disposed before Start are dropped. A scope created before Start but disposed
            // after it is still recorded, with its full duration.
            if (_totalWatch is null) return;
            _steps.Add(new StartupStepTiming(name, elapsedMilliseconds, _totalWatch.ElapsedMilliseconds, note));
        }
    }
}

/// <summary>
/// Times one step of a profile and records it on disposal. Safe to use from
/// several threads at once: the shared stopwatch and step list belong to
/// <see cref="StartupTimer"/>, which already synchronizes concurrent callers.
/// </summary>
public sealed class StartupStepScope : IDisposable
{
    private readonly string _name;
    /// <summary>
    /// Each scope has its own stopwatch started at construction, so timing starts when Step is
    /// called.
    /// </summary>
    private readonly Stopwatch _watch = Stopwatch.StartNew();

    /// <summary>
    /// Optional annotation attached to the step when it is recorded on
    /// disposal, e.g. to report how much data the step produced.
    /// </summary>
    public string Note { get; set; }

    internal StartupStepScope(string name)
    {
        _name = name;
    }

    public void Dispose()
    {
        // Stopped before recording, so time spent waiting on the shared lock is not counted.
        // Disposing twice records the step twice.
        _watch.Stop();
        StartupTimer.Record(_name, _watch.ElapsedMilliseconds, Note);
    }
}
