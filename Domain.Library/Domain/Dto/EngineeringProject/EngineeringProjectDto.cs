namespace Domain.Dto.EngineeringProject;

public class EngineeringProjectDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
}
