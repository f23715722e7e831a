namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of modules: a module of the repository and its code in the source it was read from.
/// </summary>
public class ModuleEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? CodeInSource { get; set; }
}
