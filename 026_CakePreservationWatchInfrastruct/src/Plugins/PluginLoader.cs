/*
 * Loads scraper plugins, either by id from the repository or one per subdirectory of a folder, and
 * keeps those whose InitializeAsync returns true in an owned list. Both load methods append to the
 * same list and return only the count added by that call, so repeated calls accumulate plugins. A
 * plugin that fails initialization is disposed at once, and one that throws is logged and left
 * out. The rest stay until UnloadAll or Dispose disposes each one and clears the list.
 */
namespace Cake.PreservationWatch.Infrastructure.Plugins;

using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

/// <summary>
/// Service for loading and managing scraper plugins
/// </summary>
public sealed class PluginLoader(
    ILogger<PluginLoader> logger,
    IScraperRepository scraperRepository,
    IOptions<PluginOptions> options) : IDisposable
{
    private readonly ILogger<PluginLoader> _logger = logger;
    private readonly IScraperRepository _scraperRepository = scraperRepository
        ?? throw new ArgumentNullException(nameof(scraperRepository));
    private bool _disposed;
    /// <summary>
    /// A null PluginsFolder makes construction throw, with the error reported under the options
    /// parameter name.
    /// </summary>
    private readonly string _pluginsFolder = options.Value.PluginsFolder
        ?? throw new ArgumentNullException(nameof(options));
    private readonly List<ScraperPlugin> _loadedPlugins = [];

    /// <summary>
    /// A read-only view over the live list, so it reflects later loads and the clear done by
    /// UnloadAll.
    /// </summary>
    public IReadOnlyList<ScraperPlugin> LoadedPlugins => _loadedPlugins.AsReadOnly();

    /// <summary>
    /// Loads specific scraper plugins by their IDs from the database.
    /// </summary>
    public async Task<int> LoadPluginsByIdsAsync(
        IReadOnlyCollection<TechnologicalArtifact> artifactsToSearch,
        IReadOnlyList<string> pluginIds,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Loading plugins by id: {Ids}", string.Join(", ", pluginIds));

        IReadOnlyList<ScraperPlugin> scrapers =
            await _scraperRepository.GetScrapersByIdsAsync(pluginIds, cancellationToken);

        // An empty result returns 0 before any plugin is initialized.
        if (scrapers.Count == 0)
        {
            _logger.LogWarning("No matching plugins found in database");
            return 0;
        }

        _logger.LogInformation("Found {Count} matching plugins in database", scrapers.Count);

        int loadedCount = 0;

        foreach (var scraper in scrapers)
        {
            // Checked before each plugin; a cancellation thrown inside InitializeAsync is instead
            // caught below and logged as a load failure, and this check then ends the loop on the
            // next pass.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // Scrapers from the repository are initialized against the configured plugins
                // folder; a null artifact collection is replaced by an empty one, and warnings
                // from the plugin go to this logger.
                if (await scraper.InitializeAsync(
                    artifactsToSearch ?? [],
                    msg => _logger.LogWarning(msg),
                    _pluginsFolder,
                    cancellationToken))
                {
                    _loadedPlugins.Add(scraper);
                    loadedCount++;
                    _logger.LogInformation("Loaded scraper plugin: {Name} v{Version}",
                        scraper.Name, scraper.Version);
                }
                else
                {
                    _logger.LogWarning("Plugin {Name} failed validation and was not loaded", scraper.Name);
                    scraper.Dispose();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to load plugin: {Name}", scraper.Name);
            }
        }

        if (loadedCount == 0)
        {
            _logger.LogWarning("No valid plugins were loaded from database");
        }
        else
        {
            _logger.LogInformation("Successfully loaded {Count} scraper plugins for profile", loadedCount);
        }

        return loadedCount;
    }

    /// <summary>
    /// Loads scraper plugins from subdirectories in a specified directory
    /// </summary>
    public async Task<int> LoadPluginsFromDirectoryAsync(
        IReadOnlyCollection<TechnologicalArtifact> artifactsToSearch,
        string directoryPath,
        CancellationToken cancellationToken = default)
    {
        _logger.LogInformation("Loading plugins from directory: {Directory}", directoryPath);

        if (!Directory.Exists(directoryPath))
        {
            _logger.LogWarning("Plugin directory does not exist: {Directory}", directoryPath);
            return 0;
        }

        var directories = Directory.GetDirectories(directoryPath);
        _logger.LogInformation("Found {Count} plugin subdirectories in directory", directories.Length);

        int loadedCount = 0;

        foreach (var pluginDir in directories)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var pluginName = Path.GetFileName(pluginDir);

                // Each subdirectory yields a fresh plugin named after the folder, with a fixed
                // description, version 1.0.0, an empty target URL and IsEnabled set.
                var plugin = new ScraperPlugin
                {
                    Name = pluginName,
                    Description = "Plugin loaded from directory: " + pluginName,
                    Version = "1.0.0",
                    TargetUrl = string.Empty,
                    IsEnabled = true
                };

                // Initialization receives the parent directoryPath, not the subdirectory; unlike
                // the id path, artifactsToSearch is passed through without a null fallback.
                bool configured =
                    await plugin.InitializeAsync(
                        artifactsToSearch,
                        msg => _logger.LogWarning(msg),
                        directoryPath,
                        cancellationToken);

                if (configured)
                {
                    _loadedPlugins.Add(plugin);
                    loadedCount++;
                    _logger.LogInformation(
                        "Loaded scraper plugin from directory: {DirName}",
                        pluginName);
                }
                else
                {
                    _logger.LogWarning(
                        "Plugin {Name} from directory failed validation and was not loaded",
                        pluginName);
                    plugin.Dispose();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to load plugin from directory: {DirName}", Path.GetFileName(pluginDir));
            }
        }

        _logger.LogInformation("Successfully loaded {Count} scraper plugins from directory", loadedCount);
        return loadedCount;
    }

    /// <summary>
    /// Unloads all plugins and cleans up resources
    /// </summary>
    public void UnloadAll()
    {
        _logger.LogInformation("Unloading {Count} plugins", _loadedPlugins.Count);

        foreach (var plugin in _loadedPlugins)
        {
            plugin.Dispose();
        }

        // Clearing after disposal keeps the list from handing out disposed plugins.
        _loadedPlugins.Clear();
    }

    public void Dispose()
    {
        // Makes repeated Dispose calls a no-op; UnloadAll can still be called directly any number
        // of times.
        if (_disposed)
        {
            return;
        }

        UnloadAll();
        _disposed = true;
    }
}
