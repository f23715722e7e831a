// Stand-in for the Quarinor (SES) server: listens on 127.0.0.1 and answers each request line a
// client sends with the lines configured for that request, until the client closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace QuarinorServer
{
    public class QuarinorServerHost : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Dictionary<string, List<string>> answers;

        /// <summary>
        /// Starts answering on 127.0.0.1:port (0 takes a free port) with the answers of the file.
        /// </summary>
        public QuarinorServerHost(int port, string configurationFile)
        {
            answers = Read(configurationFile);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// The configuration: "> REQUEST" lines (with the id asked for), each followed by the lines
        /// answered to it. Lines starting with "#" are comments.
        /// </summary>
        private static Dictionary<string, List<string>> Read(string configurationFile)
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            List<string> current = null;

            foreach (string line in File.ReadAllLines(configurationFile))
            {
                if (line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith(">"))
                {
                    current = new List<string>();
                    result[line.Substring(1).Trim()] = current;
                }
                else if (current != null)
                {
                    current.Add(line);
                }
            }

            return result;
        }

        /// <summary>
        /// The lines configured for the request; a request (or an id) the file doesn't hold is refused.
        /// </summary>
        private List<string> Answer(string request)
        {
            return answers.TryGetValue(request.Trim(), out List<string> answer) ? answer : new List<string> { "ERROR" };
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream))
                using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                {
                    string request;
                    while ((request = reader.ReadLine()) != null)
                    {
                        Console.WriteLine("request: " + request);
                        foreach (string line in Answer(request))
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
