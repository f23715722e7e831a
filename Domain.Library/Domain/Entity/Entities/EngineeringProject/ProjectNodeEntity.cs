namespace Domain.Entity.Entities.EngineeringProject;

/// <summary>
/// Row of engineering_project_nodes: a folder or a connection of a project's tree (ParentId null at the root).
/// </summary>
public class ProjectNodeEntity
{
    public const string Folder = "Folder";
    public const string Connection = "Connection";

    public int Id { get; set; }
    public int ProjectId { get; set; }
    public int? ParentId { get; set; }
    public string NodeType { get; set; } = Folder;
    public string Name { get; set; } = string.Empty;
    public string? Color { get; set; }
}
