// Stand-in for the IIS / xsp4 request loop: runs in the ASP.NET application's domain, takes the
// requests of an HttpListener and hands each to HttpRuntime.
using System;
using System.Net;
using System.Threading;
using System.Web;

namespace AspNetHost
{
    public class ApplicationDomainHost : MarshalByRefObject
    {
        private HttpListener listener;

        public void Start(string prefix)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Listen()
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

                ThreadPool.QueueUserWorkItem(state => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)));
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
