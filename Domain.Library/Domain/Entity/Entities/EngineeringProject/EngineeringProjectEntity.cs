namespace Domain.Entity.Entities.EngineeringProject;

/// <summary>
/// Row of engineering_projects.
/// </summary>
public class EngineeringProjectEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
}
