namespace Domain.Dto.Measures;

/// <summary>
/// A template's measure in one module of a perimeter, placed in the project tree (folders, then the connection).
/// </summary>
public class HierarchicalMeasureDto
{
    public List<string> Path { get; set; } = new();
    public int ModuleId { get; set; }
    public string ModuleName { get; set; } = string.Empty;
    public MeasureDto Measure { get; set; } = new();
}
