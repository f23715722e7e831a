// One measure with its last value and history.
namespace Llm.Contracts.Dtos.Context
{
    /// <summary>
    /// LastMeasure and MeasureHistory are set separately. Nothing here keeps LastMeasure equal to
    /// the last entry of the history, and both start as null.
    /// </summary>
    public class SesAiMeasureDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public object MeasureIndicator { get; set; }
        public object MeasurementUnit { get; set; }
        public SesAiMeasureHistoryEntryDto LastMeasure { get; set; }
        public List<SesAiMeasureHistoryEntryDto> MeasureHistory { get; set; }
    }
}
