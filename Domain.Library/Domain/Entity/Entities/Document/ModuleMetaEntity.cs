namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of module_metas: a tag/value property of a module (e.g. its ConnectionIdentifier).
/// </summary>
public class ModuleMetaEntity
{
    public int ModuleId { get; set; }
    public string Tag { get; set; } = string.Empty;
    public string? Value { get; set; }
}
