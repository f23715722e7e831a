using Cake.PreservationWatch.Infrastructure.IPC;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.Tests;

public class PauseResumePipeTests
{
    private sealed class ErrorLog : ILogger<WorkerExecutionNamedPipeServer>
    {
        public List<Exception?> Errors { get; } = [];
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (logLevel == LogLevel.Error) lock (Errors) Errors.Add(exception);
        }
    }

    [Fact]
    public async Task PauseAndResume_ThroughThePipe_WhereThePipeAclRuns()
    {
        var controller = new WorkerExecutionController();
        var log = new ErrorLog();
        using var server = new WorkerExecutionNamedPipeServer(controller, log);
        await server.StartAsync(CancellationToken.None);
        var client = new NamedPipeWorkerExecutionControllerClient();

        client.Pause();

        if (OperatingSystem.IsWindows())
        {
            Assert.True(controller.IsPaused);
            Assert.True(client.IsPaused);
            client.Resume();
            Assert.False(controller.IsPaused);
        }
        else
        {
            // The pipe's access-control list is Windows-only: the server logs the failure and retries, the
            // client gets no answer, and the worker keeps running.
            Assert.False(controller.IsPaused);
            lock (log.Errors) Assert.IsType<PlatformNotSupportedException>(log.Errors.First());
        }

        await server.StopAsync(CancellationToken.None);
    }
}
