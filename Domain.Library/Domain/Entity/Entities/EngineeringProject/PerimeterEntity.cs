namespace Domain.Entity.Entities.EngineeringProject;

/// <summary>
/// Row of engineering_perimeters: a named selection of a project's modules.
/// </summary>
public class PerimeterEntity
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    public string Name { get; set; } = string.Empty;
}
