namespace Domain.Dto.Measures;

public class ModuleMeasuresDto
{
    public string ModuleName { get; set; } = string.Empty;
    public List<MeasureDto> Measures { get; set; } = new();
}
