namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Represents a complete watcher configuration profile with formats and scrapers
/// </summary>
public class WatcherProfileDto
{
    /// <summary>
    /// Gets or sets the unique identifier of the profile
    /// </summary>
    public string? Id { get; set; }

    /// <summary>
    /// Gets or sets the name of the profile
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Gets or sets the description of the profile
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Gets or sets the list of technological artifacts (formats) that should be monitored
    /// </summary>
    public List<TechnologicalArtifactDto>? FormatsMonitorized { get; set; }

    /// <summary>
    /// Gets or sets the list of scrapers that should be used for monitoring
    /// </summary>
    public List<ScraperDto>? Scrapers { get; set; }
}
