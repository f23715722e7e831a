namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Represents a technological artifact (format) that should be monitored
/// </summary>
public class TechnologicalArtifactDto
{
    /// <summary>
    /// Gets or sets the name of the format/artifact
    /// </summary>
    public required string Name { get; set; }

    /// <summary>
    /// Gets or sets the full name of the format/artifact
    /// </summary>
    public string? FullName { get; set; }

    /// <summary>
    /// Gets or sets the version to match (e.g., "1.0", "2.3")
    /// </summary>
    public required string Version { get; set; }

    /// <summary>
    /// Gets or sets the metadata type of the technological artifact
    /// </summary>
    public string? MetadataType { get; set; }
}
