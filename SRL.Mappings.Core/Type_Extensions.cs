namespace SRL.Mappings.Core;

/// <summary>
/// The property mappings of the artifact types, by the type's JC.
/// </summary>
public static class Type_Extensions
{
    /// <summary>
    /// The property groups configured per artifact type JC.
    /// </summary>
    public static readonly Dictionary<int, List<PropertyGroupConfig>> PropertyGroupConfigurations = new();

    /// <summary>
    /// The native properties (those the artifact type itself defines) per artifact type JC.
    /// </summary>
    public static readonly Dictionary<int, List<string>> NativeProperties = new();

    /// <summary>
    /// The groups configured for the JC; an empty list when the type has none.
    /// </summary>
    public static List<PropertyGroupConfig> GetPropertyGroupConfigurationFromJc(this int jc)
        => PropertyGroupConfigurations.TryGetValue(jc, out var groups) ? groups.ToList() : new List<PropertyGroupConfig>();

    /// <summary>
    /// The native properties of the JC; an empty list when the type has none.
    /// </summary>
    public static List<string> GetNativePropertiesFromJc(this int jc)
        => NativeProperties.TryGetValue(jc, out var properties) ? properties.ToList() : new List<string>();
}
