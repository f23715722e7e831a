using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents an obsolescence alert candidate detected by an AI analysis service.
/// This is the raw AI output before being processed by priority calculation.
/// </summary>
public sealed class ObsolescenceAlertCandidate
{
  /// <summary>
  /// Human-readable name for this candidate (e.g., "pdfcpu v0.11.1 Unsupported").
  /// </summary>
  public required string Name { get; init; }

  /// <summary>
  /// Gets the unique identifier for this alert candidate.
  /// </summary>
  public string Id { get; init; } = $"AlertCandidate-{Guid.NewGuid()}";

  /// <summary>
  /// Gets the ID of the scraped data that triggered this alert.
  /// </summary>
  public string ScrapedDataId { get; init; }

  /// <summary>
  /// Gets the source URL where the vulnerability/obsolescence was detected.
  /// </summary>
  public required string SourceOrigin { get; init; }

  /// <summary>
  /// Gets the detected vulnerability/obsolescence text from the source.
  /// </summary>
  public required string DetectedText { get; init; }

  /// <summary>
  /// Gets the extracted keywords that triggered the detection.
  /// </summary>
  public IReadOnlyList<string> TriggerKeywords { get; init; } = Array.Empty<string>();

  /// <summary>
  /// Gets the type of metadata affected by this vulnerability.
  /// </summary>
  public MetadataType AffectedMetadataType { get; init; }

  /// <summary>
  /// Gets the specific element identifier affected (e.g., "pdf", "png", "doc").
  /// </summary>
  public required string AffectedElement { get; init; }

  /// <summary>
  /// Gets the current/known version of the affected element (if identified).
  /// </summary>
  public string CurrentVersion { get; init; }

  /// <summary>
  /// Gets the recommended replacement/upgrade version (if identified).
  /// </summary>
  public string NewVersion { get; init; }

  /// <summary>
  /// Gets the date when vendor support may end for this element.
  /// </summary>
  public DateTime? SupportedUntil { get; init; }

  /// <summary>
  /// Gets the AI's justification for why this is a potential obsolescence alert.
  /// </summary>
  public required string AiJustification { get; init; }

  /// <summary>
  /// Gets the AI model used for this analysis.
  /// </summary>
  public string AiModelUsed { get; init; }

  /// <summary>
  /// Gets the timestamp when this candidate was analyzed.
  /// </summary>
  public DateTimeOffset AnalyzedAt { get; init; } = DateTimeOffset.UtcNow;
  /// <summary>
  /// Shows "?" when no replacement version is known. A null current version prints as empty text.
  /// </summary>
  public override string ToString()
  {
    // The closing parenthesis has no matching opening one, so the output always ends with ")".
    return $"[{AffectedMetadataType}] {AffectedElement}: {CurrentVersion} -> {NewVersion ?? "?"})";
  }
}
