using Ralleno.NET.Core.Configuration;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Services.Core;

namespace Ralleno.NET.Services.Crawler
{
    /// <summary>
    ///     Crawler Service
    /// </summary>
    public class CrawlerService : ICrawlerService
    {
        private Ralleno.NET.Core.CrawlerOLD.Crawler crawler;

        /// <summary>
        ///     Inits the CrawlerService class
        /// </summary>
        public void Init(Ralleno.NET.Core.CrawlerOLD.Crawler crawler)
        {
            this.crawler = crawler;
            this.crawler.Start();
        }


        /// <summary>
        ///     Stops the crawler.
        /// </summary>
        public void Stop()
        {
            crawler.Stop();
        }


        /// <summary>
        ///     Gets the current snapshot.
        /// </summary>
        public RallenoCrawler GetSnapShot()
        {
            var s = new RallenoCrawler();
            var l = new System.Collections.Generic.List<RallenoThread>();
            foreach (var t in crawler.Threads)
            {
                var st = new RallenoThread();
                st.CurrentUri = t.CurrentUri;
                st.Name = t.CurrentUriType.Name;
                st.ProcessorStatus = t.ProcessorStatus;
                st.ThreadStatus = t.ThreadStatus;
                l.Add(st);
            }
            s.Threads = l;
            s.CrawlerSourceHostname = crawler.CrawlerSettings.CrawlerSourceHostname;
            s.DatabaseHost = crawler.CrawlerSettings.DatabaseHost;
            s.DatabaseName = crawler.CrawlerSettings.DatabaseName;
            s.DatabaseType = crawler.CrawlerSettings.DatabaseType;
            s.DatabaseUser = crawler.CrawlerSettings.DatabaseUser;

            return s;
        }
    }
}
