namespace Domain.Dto.Traceability;

public class TraceabilityProjectDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
}
