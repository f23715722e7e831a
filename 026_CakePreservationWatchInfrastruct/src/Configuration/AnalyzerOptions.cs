namespace Cake.PreservationWatch.Infrastructure.Configuration;

/// <summary>
/// Configuration options for the 3-Level Analyzer (Big Data Analysis).
/// </summary>
public sealed class AnalyzerOptions
{
    /// <summary>
    /// Configuration section name in appsettings.json.
    /// </summary>
    public const string SectionName = "Analyzer";

    /// <summary>
    /// Critical severity threshold. Scores >= this value trigger immediate action.
    /// Default: 80.0 (80%)
    /// </summary>
    public double CriticalThreshold { get; set; } = 80.0;

    /// <summary>
    /// High severity threshold. Scores >= this value indicate high risk.
    /// Default: 60.0 (60%)
    /// </summary>
    public double HighThreshold { get; set; } = 60.0;

    /// <summary>
    /// Medium severity threshold. Scores >= this value indicate moderate risk.
    /// Default: 40.0 (40%)
    /// </summary>
    public double MediumThreshold { get; set; } = 40.0;

    /// <summary>
    /// Minimum threshold to generate alerts. Risks below this are considered Low.
    /// Default: 20.0 (20%)
    /// </summary>
    public double MinimumAlertThreshold { get; set; } = 20.0;

    /// <summary>
    /// Whether to include preservation strategy details in risk assessments.
    /// Default: true
    /// </summary>
    public bool IncludeStrategyDetails { get; set; } = true;
}
