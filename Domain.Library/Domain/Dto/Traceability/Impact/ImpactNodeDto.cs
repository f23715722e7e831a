namespace Domain.Dto.Traceability.Impact;

/// <summary>
/// A workproduct in an impact tree: what its outgoing traces reach, level by level (Via: the trace type that
/// reached it).
/// </summary>
public class ImpactNodeDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public int ModuleId { get; set; }
    public string? Via { get; set; }
    public int Level { get; set; }
    public List<ImpactNodeDto> Children { get; set; } = new();
}
