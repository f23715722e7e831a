using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract that a scraper plugin must implement to be monitored by the preservation watch system.
/// Each plugin represents a specific source that the system monitors.
/// </summary>
public interface IScraperPlugin
{
  /// <summary>
  /// Gets the unique identifier for the plugin.
  /// </summary>
  string Id { get; }

  /// <summary>
  /// Gets the name of the plugin (e.g., "World Wide Web Consortium (W3C)").
  /// </summary>
  string Name { get; }

  /// <summary>
  /// Gets a brief description of what this plugin scrapes.
  /// </summary>
  string Description { get; }

  /// <summary>
  /// Gets the version of the plugin.
  /// </summary>
  string Version { get; }

  /// <summary>
  /// Gets the target URL that this plugin scrapes.
  /// </summary>
  string TargetUrl { get; }

  /// <summary>
  /// Executes the scraping operation and returns the scraped data.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of scraped data items.</returns>
  Task<IReadOnlyList<ScrapedData>> ScrapeAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Validates the plugin configuration.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the configuration is valid; otherwise, false.</returns>
  Task<bool> ValidateConfigurationAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets whether the plugin is currently enabled.
  /// </summary>
  bool IsEnabled { get; }

  /// <summary>
  /// Initializes the plugin with the necessary configuration.
  /// </summary>
  /// <param name="artifactsToSearch">The technological artifacts to monitor.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A task that completes when initialization is done.</returns>
  Task InitializeAsync(IReadOnlyCollection<TechnologicalArtifact> artifactsToSearch, CancellationToken cancellationToken = default);
}
