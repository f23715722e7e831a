namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Contains aggregated statistics and analytics about watcher profiles
/// </summary>
public class WatcherProfileStatistics
{
    /// <summary>
    /// Gets or sets the total number of watcher configurations in the system
    /// </summary>
    public int TotalConfigs { get; set; }

    /// <summary>
    /// Gets or sets the total number of unique URLs being monitored across all profiles
    /// </summary>
    public int TotalMonitoredUrls { get; set; }

    /// <summary>
    /// Gets or sets the distribution of profiles by metadata type (element type)
    /// </summary>
    public Dictionary<string, int>? ConfigsByElementType { get; set; }

    /// <summary>
    /// Gets or sets the average number of scrapers per profile
    /// </summary>
    public double AverageScrapersPerConfig { get; set; }

    /// <summary>
    /// Gets or sets the distribution of profiles by metadata type
    /// </summary>
    public Dictionary<string, int>? FormatsByMetadataType { get; set; } = new();

    /// <summary>
    /// Gets or sets the complete list of unique formats (in "Name-Version" format) being monitored across all profiles
    /// </summary>
    public List<string>? UniqueFormats { get; set; }

    /// <summary>
    /// Gets or sets the number of profiles without any scrapers configured
    /// </summary>
    public int ConfigsWithoutScrapers { get; set; }

    /// <summary>
    /// Gets or sets the most frequently monitored format across all profiles
    /// </summary>
    public string? MostUsedFormat { get; set; }
}
