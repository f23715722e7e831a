namespace Domain.Model.Cake;

/// <summary>
/// A tag/value property of an artifact (table metadata).
/// </summary>
public class Metadata
{
    public int Id { get; set; }
    public int? ArtifactId { get; set; }
    public Artifact? Artifact { get; set; }
    public string? Tag { get; set; }
    public string? Value { get; set; }
    public MetaTagValueType ValueType { get; set; }
    public MetaTagValueType TagType { get; set; }
}
