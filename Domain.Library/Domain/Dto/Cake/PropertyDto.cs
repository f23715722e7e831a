namespace Domain.Dto.Cake;

public class PropertyDto
{
    public int ArtifactId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Value { get; set; }
    public string? History { get; set; }
}
