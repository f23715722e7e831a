/*
 * Controls a worker process over a local named pipe. Each status read or Pause/Resume call opens a
 * new connection, writes one command line and reads one reply line. IsPaused is true only when
 * that reply is exactly "Paused". Any failure, including a connect timeout after 5000 ms, becomes
 * an empty reply, so IsPaused reads false and Pause/Resume return without raising an error.
 */
using Cake.PreservationWatch.Core.Abstractions;
using System.IO.Pipes;

namespace Cake.PreservationWatch.Infrastructure.IPC
{
    public class NamedPipeWorkerExecutionControllerClient : IWorkerExecutionController
    {
        private const string PipeName = "Cake.PreservationWatch.Pipe";

        public bool IsPaused =>
            SendCommand("GetStatus") == "Paused";

        public void Pause()
            => SendCommand("Pause");

        public void Resume()
            => SendCommand("Resume");

        private static string SendCommand(string command)
        {
            try
            {
                using var pipe = new NamedPipeClientStream(
                    ".", PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);

                pipe.Connect(timeout: 5000);

                using var writer = new StreamWriter(pipe) { AutoFlush = true };
                using var reader = new StreamReader(pipe);

                writer.WriteLine(command);
                // If the server closes the pipe before replying, ReadLine gives null, which is
                // turned into the same empty reply as the failure paths.
                return reader.ReadLine() ?? string.Empty;
            }
            catch (TimeoutException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
