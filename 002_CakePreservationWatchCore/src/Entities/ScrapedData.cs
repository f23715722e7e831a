namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents data extracted from a preservation information source by a scraper plugin.
/// </summary>
public sealed class ScrapedData
{

  /// <summary>
  /// Gets the unique identifier for this scraped data.
  /// </summary>
  public string Id { get; init; } = $"ScrapedData-{Guid.NewGuid()}";

  /// <summary>
  /// Gets the raw content text extracted by the scraper.
  /// </summary>
  public required string Content { get; init; }

  /// <summary>
  /// Gets the source URL from which the data was scraped.
  /// </summary>
  public required string SourceUrl { get; init; }

  /// <summary>
  /// Gets the timestamp when the data was scraped.
  /// </summary>
  public DateTimeOffset ScrapedAt { get; init; } = DateTimeOffset.UtcNow;

  /// <summary>
  /// Gets the name of the scraper that collected this data.
  /// </summary>
  public required string ScraperName { get; init; }

  /// <summary>
  /// Gets additional metadata produced by the scraper.
  /// Examples: content-type, author, publication-date, language.
  /// </summary>
  public IReadOnlyDictionary<string, string> Metadata { get; init; } = new Dictionary<string, string>();

  /// <summary>
  /// Gets the keywords or tags associated with the scraped content.
  /// </summary>
  public IReadOnlyList<string> Keywords { get; init; } = Array.Empty<string>();

  /// <summary>
  /// Gets the elements affected (ej: APIs obsoletas, modelos deprecados, tecnologías). from the scraped content.
  /// </summary>
  public string AffectedElements { get; init; } = string.Empty;

  /// <summary>
  /// Returns a string representation of the scraped data.
  /// </summary>
  public override string ToString()
  {
    // Shows at most the first 50 characters of the content. Content shorter than that is shown
    // whole, and "..." is always appended.
    return $"[{ScraperName}] {SourceUrl} - {Content.Substring(0, Math.Min(50, Content.Length))}...";
  }
}
