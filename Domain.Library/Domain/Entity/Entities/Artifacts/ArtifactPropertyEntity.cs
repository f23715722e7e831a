namespace Domain.Entity.Entities.Artifacts;

/// <summary>
/// Row of artifact_properties: a named property value of an artifact, with the log of its changes.
/// </summary>
public class ArtifactPropertyEntity
{
    public int ArtifactId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Value { get; set; }
    public string? History { get; set; }
}
