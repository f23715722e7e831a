using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines operations for managing Scraper Plugin aggregate root entities within a repository.
/// </summary>
public interface IScraperRepository
{
  /// <summary>
  /// Retrieves a scraper by its unique identifier.
  /// </summary>
  /// <param name="id">The scraper ID to search for.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The scraper if found; otherwise, null.</returns>
  Task<ScraperPlugin?> GetScraperByIdAsync(string id, CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets all registered scrapers.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A list of all scrapers.</returns>
  Task<IReadOnlyList<ScraperPlugin>> GetAllAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Retrieves multiple scrapers by their identifiers.
  /// </summary>
  /// <param name="ids">The collection of scraper IDs to retrieve.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A list of scrapers that match the provided IDs.</returns>
  Task<IReadOnlyList<ScraperPlugin>> GetScrapersByIdsAsync(IEnumerable<string> ids, CancellationToken cancellationToken = default);

  /// <summary>
  /// Deletes a scraper by its identifier.
  /// </summary>
  /// <param name="id">The scraper's identifier.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  Task<bool> DeleteScraper(string id, CancellationToken cancellationToken = default);

  /// <summary>
  /// Saves the specified scraper asynchronously.
  /// </summary>
  /// <param name="scraper">The scraper entity to save.</param>
  /// <param name="save">Whether to immediately persist changes to storage.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The saved scraper entity.</returns>
  Task<ScraperPlugin> SaveScraperAsync(ScraperPlugin scraper, bool save = true, CancellationToken cancellationToken = default);

  /// <summary>
  /// Saves multiple scrapers asynchronously.
  /// </summary>
  /// <param name="scrapers">The collection of scrapers to save.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of saved scrapers.</returns>
  Task<IReadOnlyList<ScraperPlugin>> SaveBatchAsync(IEnumerable<ScraperPlugin> scrapers, CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets the total count of all scrapers.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The total number of scrapers in the repository.</returns>
  Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets paginated scrapers.
  /// </summary>
  /// <param name="pageNumber">The page number (1-based).</param>
  /// <param name="pageSize">The number of items per page.</param>
  /// <param name="sortBy">The property name to sort by.</param>
  /// <param name="sortDescending">Whether to sort in descending order.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A list of scrapers for the specified page.</returns>
  Task<List<ScraperPlugin>> GetPagedScrapersAsync(int pageNumber, int pageSize, string sortBy = "CreatedAt", bool sortDescending = true, CancellationToken cancellationToken = default);
}
