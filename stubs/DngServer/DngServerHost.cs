// Stand-in for the requirements server: answers GET requests with the JSON document described for
// the request's path; "{server}" in a document becomes the server's base URL. A request in a
// configuration (oslc_config.context, a stream or baseline) gets the document as that configuration
// describes it, else the shared one. Requests must carry the described user and password (basic);
// others get 401, unknown paths and configurations 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace DngServer
{
    public class DngServerHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject documents;
        private readonly JObject configurations;
        private readonly string credentials;
        private readonly Thread worker;

        /// <summary>
        /// Starts answering on 127.0.0.1:port (0 takes a free port) from the description file.
        /// </summary>
        public DngServerHost(int port, string configurationFile)
        {
            JObject configuration = JObject.Parse(File.ReadAllText(configurationFile));
            documents = (JObject)configuration["documents"];
            configurations = (JObject)configuration["configurations"] ?? new JObject();
            credentials = (string)configuration["user"] + ":" + (string)configuration["password"];

            Port = port > 0 ? port : FreePort();
            BaseUrl = "http://127.0.0.1:" + Port;
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public int Port { get; }

        public string BaseUrl { get; }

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

                try
                {
                    Answer(context);
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
            string given = authorization.StartsWith("Basic ")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)))
                : string.Empty;
            if (given != credentials)
            {
                context.Response.StatusCode = 401;
                return;
            }

            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string configurationUri = context.Request.QueryString["oslc_config.context"];
            JObject inConfiguration = string.IsNullOrEmpty(configurationUri) ? new JObject() : configurations[new Uri(configurationUri).AbsolutePath] as JObject;
            JToken document = inConfiguration == null ? null : inConfiguration[path] ?? documents[path];
            if (document == null)
            {
                context.Response.StatusCode = 404;
                return;
            }

            byte[] body = Encoding.UTF8.GetBytes(document.ToString().Replace("{server}", BaseUrl));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
