// Stand-in for Llm.Contracts.Dtos.Context.MeasuresGroupDto (a report of measures as context).
namespace Llm.Contracts.Dtos.Context
{
    public class MeasuresGroupDto : IContextDto
    {
        public List<SesAiMeasureDto> Measures { get; set; } = new List<SesAiMeasureDto>();
    }
}
