// How the LLM scores requirements on a metric.
using Llm.Contracts.Dtos.Context;

namespace Llm.Contracts.Dtos.RequirementsMetricsScoring
{
    public class RequirementsMetricsScoringConfigDto : IContextDto
    {
        public int ChunkSize { get; set; }
        public string MetricName { get; set; }
        public string MetricInstructions { get; set; }
        /// <summary>
        /// ScoringRanges starts as an empty list, so it is not null unless set to null. ChunkSize
        /// starts at 0 and the strings start as null.
        /// </summary>
        public List<ScoringRange> ScoringRanges { get; set; } = new List<ScoringRange>();
    }
}
