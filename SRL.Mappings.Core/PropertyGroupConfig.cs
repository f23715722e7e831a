namespace SRL.Mappings.Core;

/// <summary>
/// A named group of properties (meta tags) shown together for an artifact type.
/// </summary>
public class PropertyGroupConfig
{
    public string? GroupName { get; set; }

    public string[]? Properties { get; set; }
}
