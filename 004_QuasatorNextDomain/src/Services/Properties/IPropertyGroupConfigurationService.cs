using SRL.Mappings.Core;

namespace Quasator.Next.Domain.Services.Properties;

/// <summary>
/// The property groups and native properties configured for an artifact type, by its JC.
/// </summary>
public interface IPropertyGroupConfigurationService
{
    List<PropertyGroupConfig> GetPropertyGroupConfigurationsByArtifactJC(int artifactJC);

    List<string> GetNativePropertiesByArtifactJC(int artifactJC);
}
