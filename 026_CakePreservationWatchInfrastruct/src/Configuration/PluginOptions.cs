namespace Cake.PreservationWatch.Infrastructure.Configuration;

/// <summary>
/// Configuration options for scraper plugin system.
/// </summary>
public sealed class PluginOptions
{
    /// <summary>
    /// Configuration section name in appsettings.json.
    /// </summary>
    public const string SectionName = "PluginOptions";

    /// <summary>
    /// Enables hot-reload of scraper plugins (file system watcher).
    /// Should be true in Development, false in Production.
    /// </summary>
    public bool EnableHotReload { get; set; } = false;

    /// <summary>
    /// Enables plugin execution isolation (sandboxed execution).
    /// When enabled, scrapers run with timeout protection and resource limits.
    /// Default: true (recommended for security)
    /// </summary>
    public bool EnableIsolation { get; set; } = true;

    /// <summary>
    /// Path to scraper plugins folder.
    /// Default: "plugins/" in application base directory.
    /// </summary>
    public string? PluginsFolder { get; set; } = null;

    /// <summary>
    /// Enables simulated scraper execution.
    /// Default: false
    /// </summary>
    public bool UseSimulation { get; set; }

    /// <summary>
    /// Timeout in seconds for a single scraper execution.
    /// Default: 120
    /// </summary>
    public int ScraperTimeoutSeconds { get; set; } = 120;
}
