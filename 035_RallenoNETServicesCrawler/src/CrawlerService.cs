/*
 * Wraps a crawler for WCF clients. Init stores and starts it, Stop stops it, and GetSnapShot
 * copies its per-thread state and connection settings into a RallenoCrawler returned through the
 * contract. Init must run before the other methods, because they dereference the stored crawler.
 */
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
            // Any previously stored crawler is replaced without being stopped.
            this.crawler = crawler;
            this.crawler.Start();
        }


        /// <summary>
        ///     Stops the crawler.
        /// </summary>
        public void Stop()
        {
            // Throws a NullReferenceException if Init has not been called.
            crawler.Stop();
        }


        /// <summary>
        ///     Gets the current snapshot.
        /// </summary>
        public RallenoCrawler GetSnapShot()
        {
            var snapshot = new RallenoCrawler();
            var threads = new System.Collections.Generic.List<RallenoThread>();
            // Each thread is copied into a new RallenoThread, so the snapshot holds its own list;
            // Name comes from the type of the current URI, not from a thread name.
            foreach (var thread in crawler.Threads)
            {
                var rallenoThread = new RallenoThread();
                rallenoThread.CurrentUri = thread.CurrentUri;
                rallenoThread.Name = thread.CurrentUriType.Name;
                rallenoThread.ProcessorStatus = thread.ProcessorStatus;
                rallenoThread.ThreadStatus = thread.ThreadStatus;
                threads.Add(rallenoThread);
            }
            snapshot.Threads = threads;
            // Only these settings fields are copied into the snapshot.
            snapshot.CrawlerSourceHostname = crawler.CrawlerSettings.CrawlerSourceHostname;
            snapshot.DatabaseHost = crawler.CrawlerSettings.DatabaseHost;
            snapshot.DatabaseName = crawler.CrawlerSettings.DatabaseName;
            snapshot.DatabaseType = crawler.CrawlerSettings.DatabaseType;
            snapshot.DatabaseUser = crawler.CrawlerSettings.DatabaseUser;

            return snapshot;
        }
    }
}
