namespace Domain.Entity.Entities.Traceability;

/// <summary>
/// Row of traceability_projects.
/// </summary>
public class TraceabilityProjectEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
}
