using Ralleno.NET.Core.DataModel;

namespace Ralleno.NET.Core.CrawlerOLD
{
    /// <summary>
    /// An address to process: the task it comes from, the task type (its table) and, once
    /// processed, the result. Each processor names its own subclass.
    /// </summary>
    public class KUri
    {
        public RallenoTask Task { get; set; }

        public string TaskType { get; set; }

        public ProcessResult Result { get; set; }

        public override string ToString()
        {
            return Task != null ? Task.Uri : string.Empty;
        }
    }
}
