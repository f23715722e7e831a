using System.ServiceProcess;

namespace Ralleno.NET.Services.Core
{
    /// <summary>
    /// A crawler machine as the client agent reports it.
    /// </summary>
    public class RallenoMachine
    {
        public int id { get; set; }

        public string name { get; set; }

        public string domain { get; set; }

        public string ip { get; set; }

        public string description { get; set; }

        public string cover_image { get; set; }

        public string operative_system { get; set; }

        /// <summary>
        /// State of the crawler service.
        /// </summary>
        public ServiceControllerStatus status { get; set; }

        public string cpu_usage { get; set; }

        public string memory_usage { get; set; }

        public string start_at { get; set; }
    }
}
