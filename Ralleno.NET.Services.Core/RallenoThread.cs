namespace Ralleno.NET.Services.Core
{
    /// <summary>
    /// Snapshot of one crawler thread.
    /// </summary>
    public class RallenoThread
    {
        public string ThreadStatus { get; set; }

        public string ProcessorStatus { get; set; }

        /// <summary>
        /// Name of the URI type being worked on.
        /// </summary>
        public string Name { get; set; }

        public string CurrentUri { get; set; }
    }
}
