/*
 * Converts scraper plugins between repository entities and DTOs. It lists, fetches and saves
 * scrapers, deletes one or many, and counts enabled and disabled scrapers. Every mapping, in
 * either direction, copies the same six fields: Id, Name, Description, Version, TargetUrl and
 * IsEnabled.
 */
using Quasator.Next.Domain.Dtos.Preservation;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Quasator.Next.Domain.Services.Preservation;
using Microsoft.Extensions.Logging;
using Cake.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace Quasator.Next.Infrastructure.Services;
public class ScraperService : IScraperManagerService
{
    private readonly IScraperRepository _scraperRepository;
    private readonly ILogger<ScraperService> _logger;

    
    public ScraperService(IScraperRepository scraperRepository, ILogger<ScraperService> logger)
    {
        _scraperRepository = scraperRepository;
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<bool> DeleteScraper(string scraperId)
    {
        return await _scraperRepository.DeleteScraper(scraperId);
    }

    /// <summary>
    /// Deletes run one at a time in list order. The method returns false at the first id the
    /// repository reports as not deleted, and any ids before it stay deleted. An empty list returns
    /// true.
    /// </summary>
    public async Task<bool> DeleteScrapers(List<string> scraperIds)
    {
        foreach (var id in scraperIds)
        {
            var success = await _scraperRepository.DeleteScraper(id);
            if (!success)
                return false;
        }
        return true;
    }

    public async Task<List<ScraperDto>> GetAllScrapers()
    {
        var scrapers = await _scraperRepository.GetAllAsync();
        // Map domain entities to DTOs
        return scrapers.Select(sp => new ScraperDto
        {
            Id = sp.Id,
            Name = sp.Name,
            Description = sp.Description,
            Version = sp.Version,
            TargetUrl = sp.TargetUrl,
            IsEnabled = sp.IsEnabled
        }).ToList();
    }

    /// <summary>
    /// Returns null when the repository finds no scraper with this id. Otherwise the entity's six
    /// fields are copied into a new DTO.
    /// </summary>
    public async Task<ScraperDto> GetScraperById(string scraperId, Dictionary<int, AccessLevelType> moduleAccessLevel)
    {
        var scraper = await _scraperRepository.GetScraperByIdAsync(scraperId);
        if (scraper is null) return null;

        return new ScraperDto
        {
          Id = scraper.Id,
            Name = scraper.Name,
            Description = scraper.Description,
            Version = scraper.Version,
            TargetUrl = scraper.TargetUrl,
            IsEnabled = scraper.IsEnabled
        };
    }

    /// <summary>
    /// The entity is built only from the request's fields. The returned DTO is mapped from what the
    /// repository gives back, not from the request.
    /// </summary>
    public async Task<ScraperDto> SaveScraper(ScraperDto request)
    {
        var scraper = new ScraperPlugin
        {
            Id = request.Id,
            Name = request.Name,
            Description = request.Description,
            Version = request.Version,
            TargetUrl = request.TargetUrl,
            IsEnabled = request.IsEnabled
        };
        // save is passed as true, so every scraper is written at once; a null result is passed on to the
        // caller as null.
        var result = await _scraperRepository.SaveScraperAsync(scraper, save: true);
        if (result is null)
            return null;
        return new ScraperDto
        {
            Id = result.Id,
            Name = result.Name,
            Description = result.Description,
            Version = result.Version,
            TargetUrl = result.TargetUrl,
            IsEnabled = result.IsEnabled
        };
    }

    public async Task<ScraperStatistics> GetScraperStatistics()
    {
        // A null list counts as empty. Enabled and disabled always add up to the total; for
        // example, 5 scrapers with 3 enabled give 3 and 2.
        var data = await _scraperRepository.GetAllAsync() ?? new List<ScraperPlugin>();
        return new ScraperStatistics
        {
            TotalScrapers = data.Count,
            EnabledScrapers = data.Count(s => s.IsEnabled),
            DisabledScrapers = data.Count(s => !s.IsEnabled)
        };
    }
}
