using Quasator.Next.Domain.Services.Properties;
using SRL.Mappings.Core;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Infrastructure.Services;

public class PropertyGroupConfigurationService : IPropertyGroupConfigurationService
{
    private readonly Quasator.Next.Infrastructure.Managers.PropertyGroupConfigurationManager _propertyGroupConfigManager;
    private readonly ILogger<PropertyGroupConfigurationService> _logger;

    /// <summary>
    /// Initializes a new instance of the PropertyGroupConfigurationService class with the specified dependencies.
    /// </summary>
    /// <param name="propertyGroupConfigManager">The property group configuration manager for handling configuration operations.</param>
    /// <param name="logger">The logger instance for this service.</param>
    public PropertyGroupConfigurationService(Quasator.Next.Infrastructure.Managers.PropertyGroupConfigurationManager propertyGroupConfigManager, ILogger<PropertyGroupConfigurationService> logger)
    {
        // The manager is not null-checked; the logger is required and throws when null.
        _propertyGroupConfigManager = propertyGroupConfigManager;
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Retrieves all property group configurations for a specific artifact.
    /// </summary>
    /// <param name="artifactJC">The artifact's ItemJC identifier.</param>
    /// <returns>A list of property group configurations for the specified artifact.</returns>
    public List<PropertyGroupConfig> GetPropertyGroupConfigurationsByArtifactJC(int artifactJC)
    {
        // Calls go straight to the manager with no validation of the artifact identifier.
        return _propertyGroupConfigManager.GetPropertyGroupConfigurationsByArtifactJC(artifactJC);
    }

    /// <summary>
    /// Retrieves all native properties available for an artifact type.
    /// </summary>
    /// <param name="artifactJC">The artifact's ItemJC identifier.</param>
    /// <returns>A list of native property names for the artifact type.</returns>
    public List<string> GetNativePropertiesByArtifactJC(int artifactJC)
    {
        // Any filtering or empty-result handling is left to the manager.
        return _propertyGroupConfigManager.GetNativePropertiesByArtifactJC(artifactJC);
    }
}
