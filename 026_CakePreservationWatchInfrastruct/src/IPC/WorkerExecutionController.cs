using Cake.PreservationWatch.Core.Abstractions;

namespace Cake.PreservationWatch.Infrastructure.IPC;

/// <summary>
/// The worker side of pause/resume: the pipe server sets it, the watch loop reads it before each cycle.
/// </summary>
public sealed class WorkerExecutionController : IWorkerExecutionController
{
    private volatile bool _isPaused;

    /// <inheritdoc />
    public bool IsPaused => _isPaused;

    /// <inheritdoc />
    public void Pause() => _isPaused = true;

    /// <inheritdoc />
    public void Resume() => _isPaused = false;
}
