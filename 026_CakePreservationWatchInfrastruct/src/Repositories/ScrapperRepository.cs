/*
 * Stores scraper plugins as Artifact rows in the shared AppDbContext and tells them apart from
 * other artifacts by the artifact type name SCRAPER_ARTIFACT_TYPE_NAME. Writes take a string Id,
 * parse it to a positive int and look up a tracked artifact through FindScraperArtifactAsync. A
 * match is updated in place; anything else becomes a new artifact with the "EN" language and the
 * scraper artifact type, which is fetched or created through the artifact type repository. Reads
 * use AsNoTracking, include Metadatas, filter on the type name and convert rows with
 * ScraperPluginMapper. SaveScraperAsync with save set to false leaves its change pending in the
 * context until a later SaveChangesAsync on it.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.Mappers;
using Domain.Model.Cake;
using Domain.Repository.Artifact;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.Repositories;

public class ScrapperRepository : IScraperRepository
{
    private readonly ILogger<ScrapperRepository> _logger;
    private readonly AppDbContext _appDbContext;
    private readonly IArtifactTypeRepository _artifactTypeRepository;
    private const string SCRAPER_ARTIFACT_TYPE_NAME = "ScraperDll";
    private const string DEFAULT_LANGUAGE = "EN";
    /// <summary>
    /// Passed together with the type name when the artifact type repository has to create a missing
    /// scraper type.
    /// </summary>
    private readonly int SCRAPER_ARTIFACT_TYPE_JC = 9506;
    /// <summary>
    /// Metadata tag read for the target-URL sort, and the default sortBy of GetPagedScrapersAsync.
    /// </summary>
    private const string TagTargetUrl = "TargetUrl";

    /// <summary>
    /// Every dependency is required; a null argument throws ArgumentNullException when the
    /// repository is built.
    /// </summary>
    public ScrapperRepository(AppDbContext appDbContext, IArtifactTypeRepository artifactTypeRepository, ILogger<ScrapperRepository> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _appDbContext = appDbContext ?? throw new ArgumentNullException(nameof(appDbContext));
        _artifactTypeRepository = artifactTypeRepository ?? throw new ArgumentNullException(nameof(artifactTypeRepository));
    }

    /// <summary>
    /// Loads the scraper artifact with the given id, tracked, with its metadata and artifact type;
    /// null when there is none.
    /// </summary>
    private Task<Artifact?> FindScraperArtifactAsync(int scraperId, CancellationToken cancellationToken)
    {
        // The match needs both the id and the scraper type name, so an artifact of another type
        // with the same id is not found. Tracking lets SaveChangesAsync persist edits or removals
        // made on the returned entity.
        return _appDbContext.Artifacts
            .Include(a => a.Metadatas)
            .Include(a => a.ArtifactType)
            .FirstOrDefaultAsync(a => a.Cod_artifact == scraperId && a.ArtifactType != null && a.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME, cancellationToken);
    }

    /// <summary>
    /// Upserts one scraper and returns it mapped back from the artifact.
    /// </summary>
    public async Task<ScraperPlugin> SaveScraperAsync(ScraperPlugin scraper, bool save = true, CancellationToken cancellationToken = default)
    {
        Artifact? existingScraper = null;
        // An Id such as "42" triggers a lookup. Null, empty, "abc", "0" or "-5" skip it and take
        // the create path, and so does a positive id with no matching scraper.
        if (!string.IsNullOrEmpty(scraper.Id) && int.TryParse(scraper.Id, out int scraperId) && scraperId > 0)
        {
            existingScraper = await FindScraperArtifactAsync(scraperId, cancellationToken);
        }

        Artifact artifact;
        if (existingScraper is not null)
        {
            // The artifact is already tracked, so copying the new values onto it is enough for
            // SaveChangesAsync to write them; no Add is needed.
            ScraperPluginMapper.UpdateArtifactFromScraper(existingScraper, scraper);
            artifact = existingScraper;
        }
        else
        {
            artifact = ScraperPluginMapper.MapToArtifact(scraper);

            // The language is looked up only for new artifacts; if "EN" is missing the method
            // throws before anything is added.
            var defaultLanguage = await _appDbContext.Languages.FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);
            if (defaultLanguage is not null)
            {
                artifact.LanguageId = defaultLanguage.LanguageId;
                artifact.Language = defaultLanguage;
            }
            else
            {
                _logger.LogError("No valid language found in database. Cannot create scraper artifact without a language.");
                throw new InvalidOperationException("No valid language found in database.");
            }

            var artifactTypeResult = await _artifactTypeRepository.GetArtifactTypeByName(SCRAPER_ARTIFACT_TYPE_NAME);
            ArtifactType? scraperArtifactType = null;
            
            if (artifactTypeResult.IsSuccess)
            {
                scraperArtifactType = artifactTypeResult.Value;
            }
            else
            {
                // Reached when the type lookup does not succeed; the type is then created under
                // the same name.
                artifactTypeResult = await _artifactTypeRepository.CreateArtifactType(SCRAPER_ARTIFACT_TYPE_NAME, SCRAPER_ARTIFACT_TYPE_JC);
                if (artifactTypeResult.IsSuccess)
                {
                    scraperArtifactType = artifactTypeResult.Value;
                }
                else
                {
                    // On failure this is only logged, and the artifact below is still added with
                    // ArtifactType left null.
                    _logger.LogError("Failed to create artifact type for scrapers: {Error}", artifactTypeResult?.Error?.Details);
                }
            }
            
            artifact.ArtifactType = scraperArtifactType;

            _appDbContext.Artifacts.Add(artifact);
            _logger.LogInformation("Created scraper: {Id} - {Name}", artifact.Cod_artifact, scraper.Name);
        }

        // With save false the result reflects unsaved state, and the caller persists it through
        // the same context later.
        if (save)
        {
            await _appDbContext.SaveChangesAsync(cancellationToken);
        }

        return artifact.MapToScraperPlugin();
    }

     /// <summary>
     /// Language and artifact type are resolved once for the whole batch. A missing "EN" language
     /// therefore throws even when every item would be an update. All adds and updates go out in a
     /// single SaveChangesAsync call.
     /// </summary>
     public async Task<IReadOnlyList<ScraperPlugin>> SaveBatchAsync(IEnumerable<ScraperPlugin> scrapers, CancellationToken cancellationToken = default)
    {
        var artifactsToAdd = new List<Artifact>();
        var artifactsToUpdate = new List<Artifact>();

        var defaultLanguage = await _appDbContext.Languages.FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);
        if (defaultLanguage is null)
        {
            _logger.LogError("No valid language found in database. Cannot create scraper artifacts without a language.");
            throw new InvalidOperationException("No valid language found in database.");
        }
        var artifactTypeResult = await _artifactTypeRepository.GetArtifactTypeByName(SCRAPER_ARTIFACT_TYPE_NAME);
        
        ArtifactType? scraperArtifactType = null;
        
        if (artifactTypeResult.IsSuccess)
        {
            scraperArtifactType = artifactTypeResult.Value;
        }
        else
        {
            artifactTypeResult = await _artifactTypeRepository.CreateArtifactType(SCRAPER_ARTIFACT_TYPE_NAME, SCRAPER_ARTIFACT_TYPE_JC);
            if (artifactTypeResult.IsSuccess)
            {
                scraperArtifactType = artifactTypeResult.Value;
            }
            else
            {
                _logger.LogError("Failed to create artifact type for scrapers: {Error}", artifactTypeResult?.Error?.Details);
            }
        }

        foreach (var scraper in scrapers)
        {
            // Checked per item; cancelling inside the loop throws before SaveChangesAsync, so this
            // method writes nothing.
            cancellationToken.ThrowIfCancellationRequested();
            Artifact? existingScraper = null;

            // Same id rule as SaveScraperAsync. Each item that has a usable id costs one lookup
            // query.
            if (!string.IsNullOrEmpty(scraper.Id) && int.TryParse(scraper.Id, out int scraperId) && scraperId > 0)
            {
                existingScraper = await FindScraperArtifactAsync(scraperId, cancellationToken);
            }

            if (existingScraper is not null)
            {
                ScraperPluginMapper.UpdateArtifactFromScraper(existingScraper, scraper);
                artifactsToUpdate.Add(existingScraper);
            }
            else
            {
                var newArtifact = ScraperPluginMapper.MapToArtifact(scraper);
                newArtifact.LanguageId = defaultLanguage.LanguageId;
                newArtifact.Language = defaultLanguage;
                newArtifact.ArtifactType = scraperArtifactType;

                artifactsToAdd.Add(newArtifact);
            }
        }

        // AddRange is skipped when the batch holds only updates.
        if (artifactsToAdd.Count > 0)
        {
            _appDbContext.Artifacts.AddRange(artifactsToAdd);
        }

        await _appDbContext.SaveChangesAsync(cancellationToken);

        // New artifacts come first, then updates, regardless of input order: input [update A, new
        // B] returns [B, A].
        var result = artifactsToAdd.Concat(artifactsToUpdate).Select(a => ScraperPluginMapper.MapToScraperPlugin(a)).ToList();

        _logger.LogInformation("Saved {Count} scrapers in batch", result.Count);
        return result.AsReadOnly();
    }

    /// <summary>
    /// Returns true only when id parses to a positive int and a scraper-type artifact has it.
    /// Non-numeric, empty or unknown ids log a warning and return false.
    /// </summary>
    public async Task<bool> DeleteScraper(string id, CancellationToken cancellationToken = default)
    {
        Artifact? artifact = null;
        if (!string.IsNullOrEmpty(id) && int.TryParse(id, out int scraperId) && scraperId > 0)
        {
            artifact = await FindScraperArtifactAsync(scraperId, cancellationToken);
        }

        if (artifact is not null)
        {
            _appDbContext.Artifacts.Remove(artifact);
            await _appDbContext.SaveChangesAsync(cancellationToken);
            
            _logger.LogInformation("Deleted scraper with id {Id}", id);
            return true;
        }

        _logger.LogWarning("Attempted to delete non-existent scraper with id {Id}", id);
        return false;
    }

    public async Task<IReadOnlyList<ScraperPlugin>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        var scrapers = new List<ScraperPlugin>();
        // Read-only listing: untracked, metadata included, all scraper-type artifacts.
        var artifacts = await _appDbContext.Artifacts.AsNoTracking().Include(a => a.Metadatas).Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME).ToListAsync(cancellationToken);

        // An empty result is logged and an empty read-only list is returned.
        if (artifacts?.Count > 0)
        {
            foreach (var artifact in artifacts)
            {
                var scraper = ScraperPluginMapper.MapToScraperPlugin(artifact);
                // Rows the mapper returns as null are left out, so the list can be shorter than
                // the row count.
                if (scraper != null)
                {
                    scrapers.Add(scraper);
                }
            }
        }
        else
        {
            _logger.LogInformation("No scrapers found in database.");
        }

        return scrapers.AsReadOnly();
        
    }

    /// <summary>
    /// Retrieves a specific scraper by its unique identifier.
    /// </summary>
    /// <param name="id">The unique identifier of the scraper to retrieve.</param>
    /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
    /// <returns>The scraper with the specified identifier, or null if not found.</returns>
    public async Task<ScraperPlugin?> GetScraperByIdAsync(string id, CancellationToken cancellationToken = default)
    {
        ScraperPlugin? scraper = null;
    
        // The numeric id is compared as text instead of being parsed, so a zero-padded id like
        // "007" does not match artifact 7.
        var artifact = await _appDbContext.Artifacts.AsNoTracking().Include(a => a.Metadatas).Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME && string.Equals(artifact.Cod_artifact.ToString(), id)).FirstOrDefaultAsync(cancellationToken);

        if (artifact != null)
        {
            scraper = ScraperPluginMapper.MapToScraperPlugin(artifact);
        } else
        {
            _logger.LogInformation("No scraper with id {Id} found in database.", id);
        }

        return scraper;
    }

    /// <summary>
    /// Loads every scraper artifact, then sorts and pages in memory. sortBy "Name" sorts by name,
    /// TagTargetUrl by that metadata value, and any other string by LastModificationDate.
    /// </summary>
    public async Task<List<ScraperPlugin>> GetPagedScrapersAsync(int pageNumber, int pageSize, string sortBy = TagTargetUrl, bool sortDescending = true, CancellationToken cancellationToken = default)
    {
        var artifacts = await _appDbContext.Artifacts.AsNoTracking().Include(a => a.Metadatas).Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME).ToListAsync(cancellationToken);

        IOrderedEnumerable<Artifact> orderedList = sortBy switch
        {
            "Name" => sortDescending
                ? artifacts.OrderByDescending(a => a.Name)
                : artifacts.OrderBy(a => a.Name),
            TagTargetUrl => sortDescending
                ? artifacts.OrderByDescending(a => a.Metadatas.FirstOrDefault(m => m.Tag == TagTargetUrl)?.Value)
                : artifacts.OrderBy(a => a.Metadatas.FirstOrDefault(m => m.Tag == TagTargetUrl)?.Value),
            _ => sortDescending
                ? artifacts.OrderByDescending(a => a.LastModificationDate)
                : artifacts.OrderBy(a => a.LastModificationDate)
        };

        // pageNumber is 1-based: page 3 with pageSize 20 skips 40 items and takes the next 20.
        var pagedArtifacts = orderedList.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();

        var scrapers = new List<ScraperPlugin>();

        foreach (var artifact in pagedArtifacts)
        {
            var scraper = ScraperPluginMapper.MapToScraperPlugin(artifact);
            if (scraper != null)
            {
                scrapers.Add(scraper);
            }
        }

        return scrapers;
    }

    /// <summary>
    /// Returns scrapers for those ids that parse as ints. A null or unusable input gives an empty
    /// result rather than an error.
    /// </summary>
    public async Task<IReadOnlyList<ScraperPlugin>> GetScrapersByIdsAsync(IEnumerable<string>? ids, CancellationToken cancellationToken = default)
    {
        if (ids is null)
        {
            _logger.LogInformation("No ids provided to {MethodName}.", nameof(GetScrapersByIdsAsync));
            return Array.Empty<ScraperPlugin>();
        }

        cancellationToken.ThrowIfCancellationRequested();

        // Convert incoming string ids to ints, filter out non-numeric entries
        var idList = ids
            .Where(id => !string.IsNullOrWhiteSpace(id))
            .Select(id => int.TryParse(id, out int parsed) ? parsed : (int?)null)
            .Where(parsed => parsed.HasValue)
            .Select(parsed => parsed!.Value)
            .ToList();

        if (idList.Count == 0)
        {
            // Logs the raw input so the rejected strings are visible.
            _logger.LogInformation("No valid numeric ids provided to {MethodName}. Incoming ids: {Ids}", nameof(GetScrapersByIdsAsync), string.Join(',', ids));
            return Array.Empty<ScraperPlugin>();
        }

        // Each matching row is returned once, whatever the duplicates in idList, in the order the
        // database gives, not the input order.
        var artifacts = await _appDbContext.Artifacts.AsNoTracking().Include(a => a.Metadatas).Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME && idList.Contains(artifact.Cod_artifact)).ToListAsync(cancellationToken);
        
        if (artifacts == null || artifacts.Count == 0)
        {
            _logger.LogInformation("No scrapers found for ids {Ids}.", string.Join(',', idList));
            return Array.Empty<ScraperPlugin>();
        }

        // Null mapping results are dropped, as in GetAllAsync.
        return artifacts.Select(a => a.MapToScraperPlugin()).Where(s => s != null).ToList().AsReadOnly();
    }

    public async Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default)
    {
        // Counted in the database with the same type filter as GetAllAsync. Rows that map to null
        // are still counted.
        return await _appDbContext.Artifacts.AsNoTracking().Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == SCRAPER_ARTIFACT_TYPE_NAME).CountAsync(cancellationToken);
    }
}
