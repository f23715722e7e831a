// Stand-in for the knowledge crawler's processor settings (KnowledgeCrawler.Process): the names of the crawler's
// processors, which tag the tasks each one runs.
namespace KnowledgeCrawler.Process
{
    public static class ProcessorSettings
    {
        public const string DiscoveryProcessorName = "Discovery";
        public const string IndexingProcessorName = "Indexing";
        public const string ClusteringProcessorName = "Clustering";
        public const string PatternsSummaryProcessorName = "PatternsSummary";
        public const string AiSummaryProcessorName = "AiSummary";
    }
}
