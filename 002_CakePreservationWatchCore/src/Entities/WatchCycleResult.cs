namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents the result of a complete watch cycle execution.
/// </summary>
public sealed class WatchCycleResult
{
  /// <summary>
  /// Gets whether the watch cycle completed successfully.
  /// </summary>
  public bool IsSuccess { get; init; }

  /// <summary>
  /// Gets the error message if the cycle failed.
  /// </summary>
  public string ErrorMessage { get; init; }

  /// <summary>
  /// Gets the number of scrapers that were executed.
  /// </summary>
  public int ScrapersExecuted { get; init; }

  /// <summary>
  /// Gets the total number of scraped data entries.
  /// </summary>
  public int TotalScrapedEntries { get; init; }

  /// <summary>
  /// Gets the number of obsolescence alert candidates generated.
  /// </summary>
  public int CandidatesGenerated { get; init; }

  /// <summary>
  /// Gets the number of preservation alerts created.
  /// </summary>
  public int AlertsCreated { get; init; }

  /// <summary>
  /// Gets the generated preservation alerts.
  /// </summary>
  public IReadOnlyList<PreservationAlert> Alerts { get; init; } = Array.Empty<PreservationAlert>();

  /// <summary>
  /// Gets the duration of the watch cycle.
  /// </summary>
  public TimeSpan Duration { get; init; }

  /// <summary>
  /// Gets the timestamp when the cycle started.
  /// </summary>
  public DateTimeOffset StartedAt { get; init; }

  /// <summary>
  /// Gets the timestamp when the cycle completed.
  /// </summary>
  public DateTimeOffset CompletedAt { get; init; }

  /// <summary>
  /// Factory method to create a successful result.
  /// </summary>
  public static WatchCycleResult Success(
      int scrapersExecuted,
      int totalScraped,
      int candidatesGenerated,
      IReadOnlyList<PreservationAlert> alerts,
      DateTimeOffset startedAt,
      DateTimeOffset completedAt)
  {
    // The alert count is taken from the list, so it cannot disagree with Alerts. A null alerts
    // list throws here.
    return new WatchCycleResult
    {
      IsSuccess = true,
      ScrapersExecuted = scrapersExecuted,
      TotalScrapedEntries = totalScraped,
      CandidatesGenerated = candidatesGenerated,
      AlertsCreated = alerts.Count,
      Alerts = alerts,
      Duration = completedAt - startedAt,
      StartedAt = startedAt,
      CompletedAt = completedAt
    };
  }

  /// <summary>
  /// Factory method to create a failure result.
  /// </summary>
  public static WatchCycleResult Failure(string errorMessage, DateTimeOffset startedAt)
  {
    // UtcNow is read twice, so Duration can differ slightly from CompletedAt - StartedAt. The
    // counters stay at zero on failure.
    return new WatchCycleResult
    {
      IsSuccess = false,
      ErrorMessage = errorMessage,
      StartedAt = startedAt,
      CompletedAt = DateTimeOffset.UtcNow,
      Duration = DateTimeOffset.UtcNow - startedAt
    };
  }
}
