// A band of scores and its category.
namespace Llm.Contracts.Dtos.RequirementsMetricsScoring
{
    public class ScoringRange
    {
        public int MinScore { get; set; }
        public int MaxScore { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
    }
}
