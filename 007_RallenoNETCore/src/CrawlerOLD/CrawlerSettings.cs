using Newtonsoft.Json;
using Ralleno.NET.Core.CAKE;

namespace Ralleno.NET.Core.CrawlerOLD
{
    /// <summary>
    /// Crawler settings from the configuration file: the task database and the thread pool.
    /// </summary>
    public class CrawlerSettings
    {
        [JsonProperty("CrawlerSourceHostname")]
        public string CrawlerSourceHostname { get; set; }

        [JsonProperty("DatabaseHost")]
        public string DatabaseHost { get; set; }

        [JsonProperty("DatabaseName")]
        public string DatabaseName { get; set; }

        /// <summary>
        /// A CAKEDBConnectionType name, e.g. "MySQL".
        /// </summary>
        [JsonProperty("DatabaseType")]
        public string DatabaseType { get; set; }

        [JsonProperty("DatabaseUser")]
        public string DatabaseUser { get; set; }

        [JsonProperty("DatabasePassword")]
        public string DatabasePassword { get; set; }

        [JsonProperty("Threads")]
        public int Threads { get; set; } = 1;

        /// <summary>
        /// How many pending tasks a thread takes at a time.
        /// </summary>
        [JsonProperty("MaxTasks")]
        public int MaxTasks { get; set; } = 10;

        /// <summary>
        /// Milliseconds a thread waits when no task is pending.
        /// </summary>
        [JsonProperty("WaitTime")]
        public int WaitTime { get; set; } = 1000;

        /// <summary>
        /// Knowledge engine settings of the processors that build one (CakeDriver); may be absent.
        /// </summary>
        [JsonProperty("CakeConnector")]
        public CakeConnector CakeConnector { get; set; }
    }
}
