/*
 * Runs as a hosted background service that takes one-line text commands over a local named pipe to
 * pause, resume or query the worker controller. Each pass of the loop creates a new pipe instance
 * with an access list, serves one client with one request and one reply, and disposes the
 * instance. Failures are logged and followed by a five-second wait.
 */
using System.IO.Pipes;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Cake.PreservationWatch.Core.Abstractions;

namespace Cake.PreservationWatch.Infrastructure.IPC;

public class WorkerExecutionNamedPipeServer : BackgroundService
{
    private const string PipeName = "Cake.PreservationWatch.Pipe";
    private readonly IWorkerExecutionController _controller;
    private readonly ILogger<WorkerExecutionNamedPipeServer> _logger;

    public WorkerExecutionNamedPipeServer(
        IWorkerExecutionController controller,
        ILogger<WorkerExecutionNamedPipeServer> logger)
    {
        _controller = controller;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogInformation("NamedPipe server background service starting...");

        while (!stoppingToken.IsCancellationRequested)
        {
            try
            {
                // Create a new pipe instance for each connection.
                
                var pipeSecurity = new System.IO.Pipes.PipeSecurity();
                // Gives the account running the service full control of the pipe. The
                // null-forgiving operator assumes the current Windows identity has a user SID.
                pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(
                    System.Security.Principal.WindowsIdentity.GetCurrent().User!,
                    System.IO.Pipes.PipeAccessRights.FullControl,
                    System.Security.AccessControl.AccessControlType.Allow));
                // Local Administrators may read and write data and attributes and read
                // permissions, but cannot change permissions or take ownership. Accounts with no
                // rule here are denied access.
                pipeSecurity.AddAccessRule(new System.IO.Pipes.PipeAccessRule(
                    new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid, null),
                    System.IO.Pipes.PipeAccessRights.ReadData | System.IO.Pipes.PipeAccessRights.WriteData | System.IO.Pipes.PipeAccessRights.ReadExtendedAttributes | System.IO.Pipes.PipeAccessRights.WriteExtendedAttributes | System.IO.Pipes.PipeAccessRights.ReadAttributes | System.IO.Pipes.PipeAccessRights.WriteAttributes | System.IO.Pipes.PipeAccessRights.ReadPermissions,
                    System.Security.AccessControl.AccessControlType.Allow));

                _logger.LogDebug("Creating NamedPipe server instance...");
                // MaxAllowedServerInstances allows other instances with the same name to exist.
                // The two zeros leave the in and out buffer sizes to the system. The `using`
                // disposes the instance at the end of each pass.
                using var pipeServer = System.IO.Pipes.NamedPipeServerStreamAcl.Create(
                     PipeName,
                     System.IO.Pipes.PipeDirection.InOut,
                     System.IO.Pipes.NamedPipeServerStream.MaxAllowedServerInstances,
                     System.IO.Pipes.PipeTransmissionMode.Byte,
                     System.IO.Pipes.PipeOptions.Asynchronous,
                     0, 0,
                     pipeSecurity);

                _logger.LogInformation("NamedPipe server listening on {PipeName}. Waiting for connection...", PipeName);

                // Cancelling the stopping token while waiting throws OperationCanceledException,
                // which the first catch turns into leaving the loop.
                await pipeServer.WaitForConnectionAsync(stoppingToken);
                _logger.LogInformation("NamedPipe client connected.");

                using var reader = new StreamReader(pipeServer);
                using var writer = new StreamWriter(pipeServer) { AutoFlush = true };

                // Only the first line is read. A client that disconnects without sending a line
                // gives null, and then no reply is written.
                string? command = await reader.ReadLineAsync(stoppingToken);
                if (command != null)
                {
                    _logger.LogInformation("Received NamedPipe command: {Command}", command);
                    
                    string response = "OK";
                    // Matching is exact and case-sensitive. For example, "pause" goes to the
                    // default case and gets "Unknown command" without calling the controller.
                    switch (command)
                    {
                        case "Pause":
                            _controller.Pause();
                            break;
                        case "Resume":
                            _controller.Resume();
                            break;
                        case "GetStatus":
                            response = _controller.IsPaused ? "Paused" : "Running";
                            break;
                        default:
                            response = "Unknown command";
                            break;
                    }

                    await writer.WriteLineAsync(response);
                    _logger.LogDebug("Sent response: {Response}", response);
                }
                
                // Let the client read the response before the instance is disposed
                if (pipeServer.IsConnected)
                {
                    // Blocks until the client has read the reply. Any error, such as the client
                    // having already gone, is ignored.
                    try { pipeServer.WaitForPipeDrain(); } catch {}
                }
            }
            catch (OperationCanceledException)
            {
                break; // Cancellation requested
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error in NamedPipe server: {Message}", ex.Message);
                // The delay uses the stopping token, so a stop during the wait throws out of
                // ExecuteAsync rather than going back to the loop check.
                await Task.Delay(5000, stoppingToken); // Wait 5s before creating new instance
            }
        }
        
        _logger.LogInformation("NamedPipe server stopped.");
    }
}
