namespace Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;

/// <summary>
/// Configuration options for Cake ontology property names.
/// </summary>
/// <remarks>
/// <para>
/// <b>Purpose:</b> Allows customization of ontology property names used for lookup
/// and pattern group identification when different ontologies use different naming conventions.
/// </para>
/// </remarks>
public sealed class CakeAnalysisOptions
{
    /// <summary>
    /// Gets or sets the pattern group name for index patterns.
    /// </summary>
    public string? PatternGroupForIndex { get; set; }

    /// <summary>
    /// Gets or sets the property name for current version.
    /// </summary>
    public string? CurrentVersionPropertyName { get; set; }

    /// <summary>
    /// Gets or sets the property name for new version.
    /// </summary>
    public string? NewVersionPropertyName { get; set; }

    /// <summary>
    /// Gets or sets the property name for format.
    /// </summary>
    public string? FormatPropertyName { get; set; }

    /// <summary>
    /// Gets or sets the property name for support end date.
    /// </summary>
    public string? SupportEndDatePropertyName { get; set; }
}
