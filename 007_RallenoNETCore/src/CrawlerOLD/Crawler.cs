using System;
using System.Collections.Generic;
using System.Linq;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.IConnectionFactory;
using Ralleno.NET.Core.Drivers;

namespace Ralleno.NET.Core.CrawlerOLD
{
    /// <summary>
    /// A pool of crawler threads that take the pending tasks of the URI types from the task
    /// database and give them to the types' processors.
    /// </summary>
    public class Crawler
    {
        private readonly ICakeConnections taskDatabase;

        public CrawlerSettings CrawlerSettings { get; private set; }

        public List<UriTypeSettings> UriTypes { get; private set; }

        /// <summary>
        /// The threads, made with the crawler; their number does not change.
        /// </summary>
        public List<CrawlerThread> Threads { get; private set; }

        /// <summary>
        /// DatabaseType must name a CAKEDBConnectionType; Enum.Parse throws otherwise.
        /// </summary>
        public Crawler(CrawlerSettings crawlerSettings, List<UriTypeSettings> uriTypes)
        {
            CrawlerSettings = crawlerSettings;
            UriTypes = uriTypes;

            string error = string.Empty;
            CAKEDBConnectionType databaseType = (CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), crawlerSettings.DatabaseType);
            taskDatabase = Factory.CreateFactory(databaseType, crawlerSettings.DatabaseHost, crawlerSettings.DatabaseName,
                crawlerSettings.DatabaseUser, crawlerSettings.DatabasePassword, false, string.Empty, ref error);

            Threads = new List<CrawlerThread>();
            for (int i = 0; i < crawlerSettings.Threads; i++)
            {
                Threads.Add(new CrawlerThread(this, i));
            }
        }

        /// <summary>
        /// Starts every thread.
        /// </summary>
        public void Start()
        {
            foreach (CrawlerThread thread in Threads)
            {
                thread.Start();
            }
        }

        /// <summary>
        /// Asks every thread to stop and waits for them; the task a thread is processing is
        /// finished first. Calling it again does nothing more.
        /// </summary>
        public void Stop()
        {
            foreach (CrawlerThread thread in Threads)
            {
                thread.RequestStop();
            }

            foreach (CrawlerThread thread in Threads)
            {
                thread.Join();
            }
        }

        /// <summary>
        /// A task driver of its own for a thread.
        /// </summary>
        internal IRallenoTaskDriver CreateTaskDriver()
        {
            return new RallenoTaskDriver(taskDatabase, UriTypes.Select(uriType => uriType.Name));
        }
    }
}
