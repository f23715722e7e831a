using System.Collections.Generic;

namespace Ralleno.NET.Services.Core
{
    /// <summary>
    /// Snapshot of a running crawler: its threads and its task database.
    /// </summary>
    public class RallenoCrawler
    {
        public List<RallenoThread> Threads { get; set; }

        public string CrawlerSourceHostname { get; set; }

        public string DatabaseHost { get; set; }

        public string DatabaseName { get; set; }

        public string DatabaseType { get; set; }

        public string DatabaseUser { get; set; }
    }
}
