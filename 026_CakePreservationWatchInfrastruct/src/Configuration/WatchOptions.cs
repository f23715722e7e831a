namespace Cake.PreservationWatch.Infrastructure.Configuration;

/// <summary>
/// Settings of the watch cycle (configuration section "Watch").
/// </summary>
public sealed class WatchOptions
{
    public const string SectionName = "Watch";

    /// <summary>
    /// Id of the watch profile whose scrapers, artifacts, strategies and notifications the cycle uses.
    /// </summary>
    public string ProfileId { get; set; } = string.Empty;

    /// <summary>
    /// Pause between two watch cycles.
    /// </summary>
    public int CycleIntervalSeconds { get; set; } = 3600;

    /// <summary>
    /// Number of cycles after which the worker stops; 0 runs until stopped.
    /// </summary>
    public int MaxCycles { get; set; }
}
