/*
 * Declares scraper create/update, delete, lookup and statistics; scrapers are keyed by string ids,
 * and deletes report success as a bool.
 */
using Cake.Enums;
using Quasator.Next.Domain.Dtos.Preservation;

namespace Quasator.Next.Domain.Services.Preservation;

/// <summary>
/// The scrapers of the preservation watch.
/// </summary>
public interface IScraperManagerService
{
    Task<bool> DeleteScraper(string scraperId);

    Task<bool> DeleteScrapers(List<string> scraperIds);

    Task<List<ScraperDto>> GetAllScrapers();

    /// <summary>
    /// Unlike GetAllScrapers, takes a moduleAccessLevel map, which has no default here.
    /// </summary>
    Task<ScraperDto> GetScraperById(string scraperId, Dictionary<int, AccessLevelType> moduleAccessLevel);

    Task<ScraperDto> SaveScraper(ScraperDto request);

    Task<ScraperStatistics> GetScraperStatistics();
}
