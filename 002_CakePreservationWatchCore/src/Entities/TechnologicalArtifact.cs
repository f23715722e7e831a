using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents a technological format to be monitored for obsolescence within a watch profile.
/// This is a pure data entity without domain-specific logic.
/// </summary>
public sealed class TechnologicalArtifact
{
  /// <summary>
  /// Gets the name of the technological artifact to monitor (e.g., "pdf", matlab, java).
  /// </summary>
  public required string Name { get; init; }

  /// <summary>
  /// Version may be empty; FormatVersion trims the trailing space in that case.
  /// </summary>
  public required string Version { get; init; }

  /// <summary>
  /// Number of stored items in this format, used where an alert needs an affected-item count.
  /// </summary>
  public int ItemCount { get; init; }

  /// <summary>
  /// Gets the format version identifier (e.g., "pdf PDF/A-1b", "png 1.0").
  /// </summary>
  public string FormatVersion => $"{Name} {Version}".Trim();

  /// <summary>
  /// Gets the type of metadata being monitored.
  /// </summary>
  public MetadataType MetadataType { get; init; } = MetadataType.Format;

  /// <summary>
  /// Gets optional additional metadata about the artifact.
  /// </summary>
  public IReadOnlyDictionary<string, string> AdditionalMetadata { get; init; } = new Dictionary<string, string>();

  /// <summary>
  /// Returns a string representation of the technological artifact.
  /// </summary>
  public override string ToString()
  {
    // Name appears twice, for example "pdf (pdf 1.7)".
    return $"{Name} ({FormatVersion})";
  }
}
