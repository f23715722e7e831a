using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract for managing the lifecycle and execution of scraper plugins.
/// </summary>
public interface ICrawlerManager
{
  /// <summary>
  /// Gets the currently loaded scraper plugins.
  /// </summary>
  IReadOnlyList<ScraperPlugin> LoadedPlugins { get; }

  /// <summary>
  /// Loads all scraper plugins asynchronously from the configured plugins folder.
  /// </summary>
  /// <param name="scraperPluginIds">The identifiers of the scraper plugins to load. If null, all plugins are loaded.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The number of plugins successfully loaded.</returns>
  Task<int> LoadPluginsAsync(IReadOnlyList<string> scraperPluginIds, CancellationToken cancellationToken = default);

  /// <summary>
  /// Executes all loaded scraper plugins asynchronously.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of scraped data from all plugins.</returns>
  Task<IReadOnlyList<ScrapedData>> ExecuteAllScrapersAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Executes a specific scraper plugin by its identifier.
  /// </summary>
  /// <param name="scraperName">The name of the scraper to execute.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of scraped data from the plugin.</returns>
  Task<IReadOnlyList<ScrapedData>> ExecuteScraperAsync(string scraperName, CancellationToken cancellationToken = default);

  /// <summary>
  /// Sets the technological artifacts to search for in all plugins.
  /// </summary>
  /// <param name="artifactsToSearch">The collection of artifacts to search for.</param>
  void SetArtifactsToSearch(IReadOnlyCollection<TechnologicalArtifact> artifactsToSearch);

  /// <summary>
  /// Unloads all loaded scraper plugins.
  /// </summary>
  void UnloadPlugins();
}
