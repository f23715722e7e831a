using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Represents an interface for identifying possible alerts from scraped data.
/// </summary>
public interface IAlertCandidateGenerator
{
  /// <summary>
  /// Gets the name of the generator.
  /// </summary>
  string Name { get; }

  /// <summary>
  /// Initializes the generator asynchronously.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the generator was successfully initialized; otherwise, false.</returns>
  Task<bool> InitializeAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Identifies possible alerts from the provided batch of scraped data.
  /// </summary>
  /// <param name="scrapedDataBatch">The collection of scraped data to analyze.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of generated alert candidates.</returns>
  Task<IReadOnlyList<ObsolescenceAlertCandidate>> GenerateCandidatesAsync(
      IEnumerable<ScrapedData> scrapedDataBatch,
      CancellationToken cancellationToken = default);
}
