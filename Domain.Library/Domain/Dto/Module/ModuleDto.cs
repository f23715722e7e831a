using Domain.Dto.Cake;

namespace Domain.Dto.Module;

public class ModuleDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? CodeInSource { get; set; }

    /// <summary>
    /// The module's code in the repository (its id there).
    /// </summary>
    public int CodeInSas { get; set; }

    /// <summary>
    /// The module's own properties (e.g. ConnectionIdentifier); loaded by the lookup of one module.
    /// </summary>
    public List<MetadataDto>? Metas { get; set; }
}
