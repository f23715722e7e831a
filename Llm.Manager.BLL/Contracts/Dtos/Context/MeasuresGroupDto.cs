// A report of measures as context.
namespace Llm.Contracts.Dtos.Context
{
    public class MeasuresGroupDto : IContextDto
    {
        public List<SesAiMeasureDto> Measures { get; set; } = new List<SesAiMeasureDto>();
    }
}
