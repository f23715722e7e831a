// Stand-in for an SMTP server (the mail host the preservation watch notifies through). It speaks the plain
// SMTP commands MailKit uses without TLS or authentication (EHLO/HELO, MAIL, RCPT, DATA, RSET, NOOP, QUIT)
// and writes every message it receives to a folder as an .eml file.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SmtpStandIn
{
    public sealed class SmtpServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _mailDirectory;
        private int _messageCount;

        public SmtpServer(int port, string mailDirectory)
        {
            _mailDirectory = mailDirectory;
            Directory.CreateDirectory(mailDirectory);
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// The port listened on (useful when 0 was asked for).
        /// </summary>
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// Raised with the file path of each stored message.
        /// </summary>
        public event Action<string>? MessageStored;

        public void Start() => _listener.Start();

        public async Task RunAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    break;
                }

                _ = Task.Run(() => HandleClientAsync(client, cancellationToken), cancellationToken);
            }
        }

        private async Task HandleClientAsync(TcpClient client, CancellationToken cancellationToken)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.Latin1))
            using (var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true })
            {
                await writer.WriteLineAsync("220 127.0.0.1 SMTP stand-in ready");
                string? from = null;
                var recipients = new List<string>();

                string? line;
                while ((line = await reader.ReadLineAsync(cancellationToken)) != null)
                {
                    var command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    switch (command)
                    {
                        case "EHLO":
                            await writer.WriteLineAsync("250-127.0.0.1");
                            await writer.WriteLineAsync("250 8BITMIME");
                            break;
                        case "HELO":
                            await writer.WriteLineAsync("250 127.0.0.1");
                            break;
                        case "MAIL":
                            from = AddressOf(line);
                            recipients.Clear();
                            await writer.WriteLineAsync("250 OK");
                            break;
                        case "RCPT":
                            recipients.Add(AddressOf(line));
                            await writer.WriteLineAsync("250 OK");
                            break;
                        case "DATA":
                            if (from == null || recipients.Count == 0)
                            {
                                await writer.WriteLineAsync("503 MAIL and RCPT first");
                                break;
                            }
                            await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                            var message = await ReadDataAsync(reader, cancellationToken);
                            var path = Store(from, recipients, message);
                            await writer.WriteLineAsync("250 OK stored");
                            MessageStored?.Invoke(path);
                            from = null;
                            recipients.Clear();
                            break;
                        case "RSET":
                            from = null;
                            recipients.Clear();
                            await writer.WriteLineAsync("250 OK");
                            break;
                        case "NOOP":
                            await writer.WriteLineAsync("250 OK");
                            break;
                        case "QUIT":
                            await writer.WriteLineAsync("221 Bye");
                            return;
                        default:
                            await writer.WriteLineAsync("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        private static async Task<string> ReadDataAsync(StreamReader reader, CancellationToken cancellationToken)
        {
            var data = new StringBuilder();
            string? line;
            while ((line = await reader.ReadLineAsync(cancellationToken)) != null && line != ".")
            {
                // Dot-stuffing: a leading dot of a data line was doubled by the client.
                data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
            }

            return data.ToString();
        }

        private string Store(string from, List<string> recipients, string message)
        {
            var number = Interlocked.Increment(ref _messageCount);
            var path = Path.Combine(_mailDirectory, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{number}.eml");
            var envelope = $"X-Envelope-From: {from}\r\nX-Envelope-To: {string.Join(", ", recipients)}\r\n";
            File.WriteAllText(path, envelope + message, Encoding.Latin1);
            return path;
        }

        private static string AddressOf(string line)
        {
            var start = line.IndexOf('<');
            var end = line.IndexOf('>', start + 1);
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose() => _listener.Stop();
    }
}
