// Stand-in for the worker request of IIS / xsp4: one HttpListener request as ASP.NET sees it. The
// request body is read whole; the response is kept until the end of the request, then sent with
// its length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    public class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly byte[] body;
        private readonly MemoryStream response = new MemoryStream();
        private readonly string filePath;
        private readonly string pathInfo;

        public ListenerWorkerRequest(HttpListenerContext context)
        {
            this.context = context;

            using (MemoryStream input = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(input);
                body = input.ToArray();
            }

            // "/PrivaraAPI.asmx/Connect": the file is the first part of the path that is a file,
            // the rest is the path info.
            string path = context.Request.Url.AbsolutePath;
            filePath = path;
            pathInfo = string.Empty;
            int slash = 0;

            while ((slash = path.IndexOf('/', slash + 1)) > 0)
            {
                if (File.Exists(MapPath(path.Substring(0, slash))))
                {
                    filePath = path.Substring(0, slash);
                    pathInfo = path.Substring(slash);
                    break;
                }
            }
        }

        public override string GetUriPath() => context.Request.Url.AbsolutePath;

        public override string GetQueryString() => context.Request.Url.Query.TrimStart('?');

        public override string GetRawUrl() => context.Request.RawUrl;

        public override string GetHttpVerbName() => context.Request.HttpMethod;

        public override string GetHttpVersion() => "HTTP/" + context.Request.ProtocolVersion;

        public override string GetRemoteAddress() => context.Request.RemoteEndPoint.Address.ToString();

        public override int GetRemotePort() => context.Request.RemoteEndPoint.Port;

        public override string GetLocalAddress() => context.Request.LocalEndPoint.Address.ToString();

        public override int GetLocalPort() => context.Request.LocalEndPoint.Port;

        public override string GetServerName() => context.Request.Url.Host;

        public override string GetAppPath() => HttpRuntime.AppDomainAppVirtualPath;

        public override string GetAppPathTranslated() => HttpRuntime.AppDomainAppPath;

        public override string GetFilePath() => filePath;

        public override string GetFilePathTranslated() => MapPath(filePath);

        public override string GetPathInfo() => pathInfo;

        public override string MapPath(string virtualPath)
        {
            string appPath = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string relative = virtualPath.StartsWith(appPath, StringComparison.OrdinalIgnoreCase) ? virtualPath.Substring(appPath.Length) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        // IIS's value: the response is framed by the host (kept whole and sent with its length), not by ASP.NET.
        public override string GetServerVariable(string name) => name == "GATEWAY_INTERFACE" ? "CGI/1.1" : base.GetServerVariable(name);

        public override string GetKnownRequestHeader(int index) => context.Request.Headers[GetKnownRequestHeaderName(index)];

        public override string GetUnknownRequestHeader(string name) => context.Request.Headers[name];

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();

            foreach (string name in context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0)
                {
                    headers.Add(new[] { name, context.Request.Headers[name] });
                }
            }

            return headers.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() => body;

        public override bool IsEntireEntityBodyIsPreloaded() => true;

        public override int ReadEntityBody(byte[] buffer, int size) => 0;

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // This stub drops both headers, because EndOfRequest always sends the whole buffered
            // body with its own Content-Length; IIS uses the framing that ASP.NET sets.
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
            {
                context.Response.ContentType = value;
                return;
            }

            try
            {
                context.Response.AddHeader(name, value);
            }
            catch (ArgumentException)
            {
                // A header HttpListener sets itself.
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            response.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Position = offset;
                byte[] data = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(data, 0, data.Length);
                response.Write(data, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This stub does nothing here, so all output waits in the buffer until EndOfRequest,
        /// whereas IIS sends buffered output to the client each time ASP.NET flushes.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            try
            {
                context.Response.ContentLength64 = response.Length;
                response.WriteTo(context.Response.OutputStream);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }
    }
}
