namespace Domain.Dto.EngineeringProject;

/// <summary>
/// A project with its tree of folders and connections (from the root nodes down) and its perimeters.
/// </summary>
public class EngineeringProjectHierarchyDto : EngineeringProjectDto
{
    public List<ProjectNodeDto> Nodes { get; set; } = new();
    public List<PerimeterDto> Perimeters { get; set; } = new();
}
