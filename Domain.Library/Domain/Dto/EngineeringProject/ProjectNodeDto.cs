namespace Domain.Dto.EngineeringProject;

/// <summary>
/// A folder or a connection of a project's tree; a connection lists the repository modules it holds.
/// </summary>
public class ProjectNodeDto
{
    public int Id { get; set; }
    public int? ParentId { get; set; }
    public string NodeType { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string? Color { get; set; }
    public List<int> ModuleIds { get; set; } = new();
    public List<ProjectNodeDto> Children { get; set; } = new();
}
