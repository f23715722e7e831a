// Stand-in for the DOORS database server, the Integrity server and the IRQA server: GET /{tool}/{list} answers
// the described list, one item a line with tab-separated fields (doors/projects: location, code;
// integrity/projects: code, name; irqa/databases: data source name, description; irqa/projects: data source
// name, code, name, user groups "id:name,..."). Lists other than projects are open to all; the projects need a
// described user and password (basic), others get 401; unknown paths 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RmsToolServer
{
    public class RmsToolServerHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> credentials = new HashSet<string>();
        private readonly Dictionary<string, List<string>> projects = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Thread worker;

        /// <summary>
        /// Starts answering on 127.0.0.1:port (0 takes a free port) from the description file.
        /// </summary>
        public RmsToolServerHost(int port, string configurationFile)
        {
            foreach (string line in File.ReadAllLines(configurationFile).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                string[] fields = line.Split('\t');
                if (fields[0] == "user")
                {
                    credentials.Add(fields[1] + ":" + fields[2]);
                }
                else
                {
                    string list = fields[0].Contains("/") ? fields[0] : fields[0] + "/projects";
                    if (!projects.ContainsKey(list))
                    {
                        projects[list] = new List<string>();
                    }
                    projects[list].Add(string.Join("\t", fields.Skip(1)));
                }
            }

            Port = port > 0 ? port : FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public int Port { get; }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
            string user = authorization.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))) : null;
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            List<string> toolProjects;
            string body = null;
            if (path.Length == 2 && path[1] == "projects" && (user == null || !credentials.Contains(user)))
            {
                context.Response.StatusCode = 401;
            }
            else if (path.Length == 2 && projects.TryGetValue(path[0] + "/" + path[1], out toolProjects))
            {
                body = string.Join("\n", toolProjects) + "\n";
            }
            else
            {
                context.Response.StatusCode = 404;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
