namespace Domain.Dto.Module;

public class ModuleDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? CodeInSource { get; set; }
}
