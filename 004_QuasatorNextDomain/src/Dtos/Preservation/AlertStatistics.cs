namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Contains aggregated statistics and analytics about preservation alerts
/// </summary>
public class AlertStatistics
{
    /// <summary>
    /// Gets or sets the total number of alerts
    /// </summary>
    public int TotalAlerts { get; set; }

    /// <summary>
    /// Gets or sets the number of pending alerts
    /// </summary>
    public int PendingAlerts { get; set; }

    /// <summary>
    /// Gets or sets the number of acknowledged alerts
    /// </summary>
    public int AcknowledgedAlerts { get; set; }

    /// <summary>
    /// Gets or sets the number of discarded alerts
    /// </summary>
    public int DiscardedAlerts { get; set; }

    /// <summary>
    /// Gets or sets the distribution of alerts by priority
    /// </summary>
    public Dictionary<string, int> AlertsByPriority { get; set; }

    /// <summary>
    /// Gets or sets the distribution of alerts by format
    /// </summary>
    public Dictionary<string, int> AlertsByFormat { get; set; }

    /// <summary>
    /// Gets or sets the average resolution time in milliseconds
    /// </summary>
    public double? AverageResolutionTimeMs { get; set; }
}
