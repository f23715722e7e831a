// One value of a measure at a milestone.
namespace Llm.Contracts.Dtos.Context
{
    public class SesAiMeasureHistoryEntryDto
    {
        public string Date { get; set; }
        public string ValueString { get; set; }
        public object ValueDictionary { get; set; }
        public string MilestoneName { get; set; }
        public string ThresholdMax { get; set; }
        public string ThresholdMin { get; set; }
    }
}
