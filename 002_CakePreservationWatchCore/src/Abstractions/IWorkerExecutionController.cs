/*
 * Lets callers pause and resume a worker and check whether it is paused.
 */
namespace Cake.PreservationWatch.Core.Abstractions
{
    public interface IWorkerExecutionController
    {
        void Pause();
        void Resume();
        bool IsPaused { get; }
    }
}
