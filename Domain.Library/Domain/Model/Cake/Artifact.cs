namespace Domain.Model.Cake;

/// <summary>
/// An element of the repository (table artifacts); its properties are Metadata rows.
/// </summary>
public class Artifact
{
    public int Cod_artifact { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? CodeInSource { get; set; }
    public string? VisualCode { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public int? ArtifactTypeId { get; set; }
    public ArtifactType? ArtifactType { get; set; }
    public int LanguageId { get; set; }
    public Language? Language { get; set; }
    public ICollection<Metadata> Metadatas { get; set; } = new List<Metadata>();
}
