namespace Domain.Model.Cake;

/// <summary>
/// The type of an artifact (table artifact_types).
/// </summary>
public class ArtifactType
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int JC { get; set; }
}
