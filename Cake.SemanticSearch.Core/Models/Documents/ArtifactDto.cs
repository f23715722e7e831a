namespace Cake.SemanticSearch.Core.Models.Documents;

/// <summary>
/// An artifact as the artifacts index holds it.
/// </summary>
public class ArtifactDto
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? CodeInSource { get; set; }
    public string? TypeInSource { get; set; }
    public int? ArtifactTypeJC { get; set; }
    public string? Description { get; set; }
    public int? ModuleId { get; set; }
    public string? ModuleName { get; set; }
    public DateTime? ModificationDate { get; set; }
}
