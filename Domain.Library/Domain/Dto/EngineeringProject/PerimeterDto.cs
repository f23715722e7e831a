namespace Domain.Dto.EngineeringProject;

public class PerimeterDto
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    public string Name { get; set; } = string.Empty;
    public List<int> ModuleIds { get; set; } = new();
}
