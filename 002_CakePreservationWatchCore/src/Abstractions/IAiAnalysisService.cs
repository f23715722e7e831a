using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract for an AI service that analyzes scraped data
/// and generates obsolescence alert candidates.
/// </summary>
/// <remarks>
/// This is a Port in the Hexagonal Architecture. The application's domain depends on this
/// abstraction, while the actual implementation (LLM provider, rules engine, mock, etc.)
/// lives in the Infrastructure layer.
/// </remarks>
public interface IAiAnalysisService
{
  /// <summary>
  /// Gets the name of the AI service implementation.
  /// </summary>
  string ServiceName { get; }

  /// <summary>
  /// Analyzes scraped data and generates obsolescence alert candidates.
  /// </summary>
  /// <param name="scrapedData">The scraped data to analyze.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of obsolescence alert candidates identified by the AI.</returns>
  Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeAsync(
      ScrapedData scrapedData,
      CancellationToken cancellationToken = default);

  /// <summary>
  /// Analyzes multiple scraped data items and generates obsolescence alert candidates.
  /// </summary>
  /// <param name="scrapedDataBatch">The collection of scraped data items to analyze.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of obsolescence alert candidates identified by the AI.</returns>
  Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeBatchAsync(
      IEnumerable<ScrapedData> scrapedDataBatch,
      CancellationToken cancellationToken = default);

  /// <summary>
  /// Initializes the AI service with necessary configuration.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if initialization was successful.</returns>
  Task<bool> InitializeAsync(CancellationToken cancellationToken = default);
}
