namespace Domain.Dto.Traceability;

/// <summary>
/// The orphans of one module.
/// </summary>
public class ModuleOrphansDto
{
    public int ModuleId { get; set; }
    public string? ModuleName { get; set; }
    public List<OrphanDto> Orphans { get; set; } = new();
}
