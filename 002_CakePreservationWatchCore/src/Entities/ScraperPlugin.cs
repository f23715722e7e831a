using Cake.PreservationWatch.Core.Abstractions;
using System.Reflection;
using System.Runtime.Loader;

namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents a configured scraper instances within the system.
/// This aggregate root encapsulates all configuration for a particular data collection routine.
/// </summary>
public sealed class ScraperPlugin : IDisposable
{
  /// <summary>
  /// Set only once a type in the plugin assembly is instantiated; it stays null when loading fails,
  /// and the scrape and validate calls then return their empty results.
  /// </summary>
  private IScraperPlugin _innerPlugin;
  /// <summary>
  /// Starts true so the wrapper counts as failed until InitializeAsync resets it. The resolving
  /// handler sets it again when any dependency cannot be found, even during plugin initialization.
  /// </summary>
  private bool _assemblyResolutionFailed = true;
  private AssemblyLoadContext? _loadContext;
  private string _scraperCodeDirectory;

  /// <summary>
  /// Gets the unique identifier for this scraper instance.
  /// </summary>
  public string Id { get; init; }

  /// <summary>
  /// Gets the name of the scraper.
  /// </summary>
  public required string Name { get; init; }

  /// <summary>
  /// Gets a description of what this scraper does.
  /// </summary>
  public required string Description { get; init; }

  /// <summary>
  /// Gets the version of the scraper.
  /// </summary>
  public string Version { get; init; } = string.Empty;

  /// <summary>
  /// Gets the target URL that the scraper monitors.
  /// </summary>
  public string TargetUrl { get; init; } = string.Empty;

  /// <summary>
  /// Gets whether this scraper instance is enabled.
  /// </summary>
  public bool IsEnabled { get; init; }

  /// <summary>
  /// Gets the action to log warnings from the plugin.
  /// </summary>
  private Action<string>? _logWarning;

  /// <summary>
  /// Shadow-loads a plugin from the scraper's plugins folder.
  /// </summary>
  /// <param name="logWarning">Action to log warnings during load.</param>
  /// <param name="pluginsFolder">The root folder containing all scraper plugin folders.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the plugin loaded successfully.</returns>
  public async Task<bool> InitializeAsync(IReadOnlyCollection<TechnologicalArtifact> artifactsToMonitorize,
    Action<string>? logWarning = null,
    string pluginsFolder = "",
    CancellationToken cancellationToken = default)
  {
    // The flag is reset before any early return, so a missing folder or DLL returns false without
    // leaving a stale resolution failure behind.
    _logWarning = logWarning;
    _assemblyResolutionFailed = false;

    // With no plugins folder nothing can be loaded, so this returns false without logging.
    if (string.IsNullOrWhiteSpace(pluginsFolder))
    {
      return false;
    }

    // Use the folder path directly from the ScraperPlugin configuration
    _scraperCodeDirectory = Path.Combine(pluginsFolder, Name);

    // The plugin lives in a subfolder named after the scraper, for example "<plugins>/W3C" for
    // Name "W3C".
    if (!Directory.Exists(_scraperCodeDirectory))
    {
      return false;
    }

    // Create a collectible AssemblyLoadContext for this scraper
    _loadContext = new AssemblyLoadContext($"ScraperPlugin_{Name}", isCollectible: true);

    // Subscribe to the Resolving event to handle dependency resolution
    _loadContext.Resolving += OnAssemblyResolving;

    // Find DLL in the specific scraper directory
    var pluginDlls = Directory.GetFiles(_scraperCodeDirectory, "*.Plugin*.dll");
    // Only files whose names match "*.Plugin*.dll" are considered, and only the first match is
    // loaded. If several match, which one is loaded depends on the order the file system returns.
    if (pluginDlls.Length == 0)
    {
      _logWarning?.Invoke($"No plugin DLL matching '*.Plugin*.dll' found in directory '{_scraperCodeDirectory}' for scraper '{Name}'.");
      return false;
    }

    // A load failure is logged and reported as false, not thrown, so one broken plugin does not
    // stop the others from loading.
    Assembly assembly = null;
    try
    {
      // Load from the first found DLL
      assembly = _loadContext.LoadFromAssemblyPath(Path.GetFullPath(pluginDlls[0]));
    }
    catch (Exception ex)
    {
      _logWarning?.Invoke($"Failed to load assembly from '{pluginDlls[0]}' for scraper '{Name}': {ex.Message}");
      return false;
    }

    // Validate referenced assemblies can be resolved
    if (!ValidateReferencedAssemblies(assembly))
    {
      return false;
    }

    // Types are tried in order, and the first one that creates and initializes cleanly wins. A
    // type that throws is logged and skipped.
    bool isInitialized = false;
    Type[] types;
    try
    {
      types = assembly.GetTypes();
    }
    catch (ReflectionTypeLoadException ex)
    {
      _logWarning?.Invoke($"Failed to load types from '{pluginDlls[0]}' for scraper '{Name}': {ex.Message}");
      return false;
    }

    foreach (var type in types)
    {
      isInitialized = await ValidateTypeAndInitialize(type, artifactsToMonitorize, cancellationToken);
      if (isInitialized)
      {
        break;
      }
    }

    return isInitialized;
  }

  /// <summary>
  /// Validates the configuration of the loaded plugin.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the plugin configuration is valid.</returns>
  public async Task<bool> ValidateConfigurationAsync(CancellationToken cancellationToken = default)
  {
    // Without a loaded inner plugin the configuration counts as invalid.
    if (_innerPlugin == null)
    {
      return false;
    }

    return await _innerPlugin.ValidateConfigurationAsync(cancellationToken);
  }

  /// <summary>
  /// Executes the scrape operation for this plugin.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of scraped data items.</returns>
  public async Task<IReadOnlyList<ScrapedData>> ScrapeAsync(CancellationToken cancellationToken = default)
  {
    // An unloaded plugin yields an empty list rather than throwing, so a caller can iterate over
    // every configured scraper.
    if (_innerPlugin == null)
    {
      return Array.Empty<ScrapedData>();
    }

    return await _innerPlugin.ScrapeAsync(cancellationToken);
  }

  private async Task<bool> ValidateTypeAndInitialize(Type type,
    IReadOnlyCollection<TechnologicalArtifact> artifactsToMonitorize,
    CancellationToken cancellationToken = default)
  {
    bool isValid = false;
    // Only concrete implementations can be created; a parameterless constructor is needed, since
    // Activator.CreateInstance is called with no arguments.
    if (typeof(IScraperPlugin).IsAssignableFrom(type) && !type.IsInterface && !type.IsAbstract)
    {
      try
      {
        var instance = Activator.CreateInstance(type) as IScraperPlugin;
        if (instance != null)
        {
          // The instance is kept only when its initialization completes and every dependency
          // resolves; otherwise the method returns false and the instance is not kept.
          await instance.InitializeAsync(artifactsToMonitorize, cancellationToken);
          // A dependency that failed to resolve while the plugin initialized makes the load fail,
          // even though InitializeAsync itself completed.
          if (!_assemblyResolutionFailed)
          {
            _innerPlugin = instance;
            isValid = true;
          }
        }
      }
      catch (Exception ex)
      {
        _logWarning?.Invoke($"Failed to create instance of plugin type '{type.FullName}' for scraper '{Name}': {ex.Message}");
        isValid = false;
      }
    }

    return isValid;
  }

  /// <summary>
  /// Handles assembly resolution for dependencies within this AssemblyLoadContext only.
  /// Host-provided assemblies are resolved via AssemblyLoadContext.Default.
  /// </summary>
  private Assembly OnAssemblyResolving(AssemblyLoadContext context, AssemblyName assemblyName)
  {
    // First, try to resolve from AssemblyLoadContext.Default (host-provided assemblies)
    try
    {
      // Host assemblies such as the contract assembly are taken from the default context. This
      // keeps IScraperPlugin one shared type, so the "as IScraperPlugin" cast can succeed.
      var defaultContextAssembly = AssemblyLoadContext.Default.LoadFromAssemblyName(assemblyName);
      if (defaultContextAssembly != null)
      {
        return defaultContextAssembly; // found in default context, return it directly without loading into this context
      }
    }
    catch
    {
      // Ignore and fall through
    }

    // Second, try to locate the assembly inside the scraper code directory
    var dllPath = FindAssemblyInPluginDirectory(assemblyName.Name);
    if (dllPath != null)
    {
      // Private dependencies are loaded into this collectible context, so they are unloaded with
      // the plugin.
      return context.LoadFromAssemblyPath(dllPath);
    }

    _logWarning?.Invoke($"Failed to resolve assembly '{assemblyName.Name}' for scraper '{Name}' from plugin directory '{_scraperCodeDirectory ?? "<null>"}'.");
    // Returning null lets the runtime raise its load error. The flag also makes the type check
    // reject the plugin afterwards.
    _assemblyResolutionFailed = true;
    return null;
  }

  /// <summary>
  /// Searches for an assembly file in the scraper's code directory and subdirectories.
  /// </summary>
  private string FindAssemblyInPluginDirectory(string assemblyName)
  {
    if (string.IsNullOrWhiteSpace(_scraperCodeDirectory) || !Directory.Exists(_scraperCodeDirectory))
    {
      return null;
    }

    // The search covers all subfolders and takes the first match, so a duplicate DLL name in
    // another subfolder may be picked instead.
    var matchingFiles = Directory.GetFiles(_scraperCodeDirectory, $"{assemblyName}.dll", SearchOption.AllDirectories);
    if (matchingFiles.Length == 0)
    {
      return null;
    }

    return matchingFiles[0];
  }

  /// <summary>
  /// Validates that all referenced assemblies can be resolved.
  /// </summary>
  private bool ValidateReferencedAssemblies(Assembly assembly)
  {
    // Only direct references are checked up front. Transitive dependencies are left to the
    // Resolving handler.
    foreach (var referencedAssembly in assembly.GetReferencedAssemblies())
    {
      bool resolved = false;

      // First, check if it can be resolved from AssemblyLoadContext.Default
      try
      {
        AssemblyLoadContext.Default.LoadFromAssemblyName(referencedAssembly);
        resolved = true;
      }
      catch
      {
        // will try plugin directory next
      }

      if (!resolved)
      {
        // Try to find it in the plugin directory
        var pluginPath = FindAssemblyInPluginDirectory(referencedAssembly.Name);
        if (pluginPath == null)
        {
          _logWarning?.Invoke($"Failed to resolve assembly '{referencedAssembly.Name}' for scraper '{Name}': Assembly not found in plugin directory '{_scraperCodeDirectory}' or its subdirectories.");
          return false;
        }

        // Load it into the current context
        try
        {
          // Loading early lets a missing or corrupt private dependency fail here, before any
          // plugin type is instantiated.
          _loadContext.LoadFromAssemblyPath(pluginPath);
        }
        catch (Exception ex)
        {
          _logWarning?.Invoke($"Failed to load assembly '{pluginPath}' for scraper '{Name}': {ex.Message}");
          return false;
        }
      }
    }

    return true;
  }

  /// <summary>
  /// Disposes the plugin resources. The AssemblyLoadContext will be cleaned up,
  /// allowing the DLL files to be deleted.
  /// </summary>
  public void Dispose()
  {
    // Clear references to plugin objects first
    _innerPlugin = null;

    // Unsubscribe from the Resolving event
    if (_loadContext != null)
    {
      // Unsubscribing before Unload drops the context's reference back to this instance.
      _loadContext.Resolving -= OnAssemblyResolving;
    }

    // Unload the AssemblyLoadContext (works for collectible contexts)
    _loadContext?.Unload();

    // Clear the load context reference
    _loadContext = null;

    // Clear the directory reference
    _scraperCodeDirectory = null;
  }
}
