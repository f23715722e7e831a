namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of modules: a module of the repository and its code in the source it was read from.
/// </summary>
public class ModuleEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? CodeInSource { get; set; }

    /// <summary>
    /// The rich-text capabilities of the module's source, serialized with their type name.
    /// </summary>
    public string? SerializedCapabilities { get; set; }

    /// <summary>
    /// The attribute definitions of the module's source (JSON by attribute name).
    /// </summary>
    public string? OtherAttributeDefinitions { get; set; }
}
