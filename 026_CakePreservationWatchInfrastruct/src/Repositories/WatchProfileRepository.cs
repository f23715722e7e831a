/*
 * Stores watch profiles as rows in the shared Artifacts table and tells them apart only by an
 * artifact type named "WatchProfiler". WatchProfileMapper converts between profiles and artifacts
 * in both directions. The write paths (single save, batch save, delete) load tracked artifacts
 * through FindWatchProfileArtifactAsync, so that edits and removals are written by
 * SaveChangesAsync. The read paths use no-tracking queries that include metadata. New artifacts
 * get the language whose Initial is "EN" and the watch profile artifact type; that type is looked
 * up by name and created with code 9505 if the lookup fails. String ids must parse to positive
 * integers, or the profile is treated as new on save and as absent on delete.
 */
using System;
using System.Collections.Generic;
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

/// <summary>
/// Repository implementation for watch profiles using ArtifactType = "WatchProfiler"
/// </summary>
public sealed class WatchProfileRepository : IWatchProfileRepository
{
    /// <summary>
    /// Every query in this class filters on this type name, so changing it would hide all existing
    /// profiles from reads, counts and deletes.
    /// </summary>
    private const string WATCH_PROFILE_ARTIFACT_TYPE_NAME = "WatchProfiler";
    /// <summary>
    /// Matched against Language.Initial; both save paths throw InvalidOperationException when no
    /// language row has this value.
    /// </summary>
    private const string DEFAULT_LANGUAGE = "EN";
    private readonly ILogger<AlertRepository> _logger;
    private readonly AppDbContext _appDbContext;
    private readonly IArtifactTypeRepository _artifactTypeRepository;
    /// <summary>
    /// Passed to CreateArtifactType only when looking the type up by name does not succeed.
    /// </summary>
    private readonly int WATCH_PROFILE_ARTIFACT_TYPE_JC = 9505;

    public WatchProfileRepository(
        AppDbContext appDbContext,
        IArtifactTypeRepository artifactTypeRepository,
        ILogger<AlertRepository> logger)
    {
        // A null dependency fails here, at construction, rather than at first use.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _appDbContext = appDbContext ?? throw new ArgumentNullException(nameof(appDbContext));
        _artifactTypeRepository = artifactTypeRepository ?? throw new ArgumentNullException(nameof(artifactTypeRepository));
    }

    /// <summary>
    /// Loads the watch profile artifact with the given id, tracked, with its metadata and artifact
    /// type; null when there is none.
    /// </summary>
    private Task<Artifact?> FindWatchProfileArtifactAsync(int watchProfileId, CancellationToken cancellationToken)
    {
        // This query is tracked, unlike the read methods, so the caller's changes to the returned
        // artifact, or its removal, are written by the next SaveChangesAsync.
        return _appDbContext.Artifacts
            .Include(a => a.Metadatas)
            .Include(a => a.ArtifactType)
            .FirstOrDefaultAsync(a => a.Cod_artifact == watchProfileId &&
                a.ArtifactType != null &&
                a.ArtifactType.Name == WATCH_PROFILE_ARTIFACT_TYPE_NAME, cancellationToken);
    }

    /// <summary>
    /// save a single watch profiler
    /// </summary>
    public async Task<WatchProfile> SaveWatchProfileAsync(
       WatchProfile watchProfile,
       bool save = true,
       CancellationToken cancellationToken = default)
    {
        // Check if this is an update (has valid ID) or new watch profile (no ID)
        Domain.Model.Cake.Artifact? artifact = null;

        // For example, "12" looks up artifact 12, while null, "", "abc" or "0" skip the lookup. An
        // id that parses but matches no watch profile also falls through to creating a new
        // artifact.
        if (!string.IsNullOrEmpty(watchProfile.Id) &&
            int.TryParse(watchProfile.Id, out int watchProfileId) &&
            watchProfileId > 0)
        {
            // Update existing watch profile
            artifact = await FindWatchProfileArtifactAsync(watchProfileId, cancellationToken);
        }

        // An existing artifact keeps its loaded language and artifact type; only new artifacts get
        // them assigned below.
        if (artifact != null)
        {
            // Update existing artifact
            WatchProfileMapper.UpdateArtifactFromWatchProfile(artifact, watchProfile);
        }
        else
        {
            // Create new artifact
            artifact = WatchProfileMapper.MapToArtifact(watchProfile);

            // Get the default language
            Domain.Model.Cake.Language? defaultLanguage = await _appDbContext.Languages
                .FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);

            // Null validation for default language
            if (defaultLanguage != null)
            {
                // Both the foreign key and the navigation property are set to the same language.
                artifact.LanguageId = defaultLanguage.LanguageId;
                artifact.Language = defaultLanguage;
            }
            else
            {
                _logger.LogError("No valid language found in database. Cannot create alert artifact without a language.");
                throw new InvalidOperationException("No valid language found in database.");
            }

            // Get or create watch profile artifact type
            var result = await _artifactTypeRepository.GetArtifactTypeByName(WATCH_PROFILE_ARTIFACT_TYPE_NAME);
            ArtifactType? alertArtifactType = null;

            // Get-or-create: creation is tried only when the lookup result is not a success. If
            // creation also fails, the error is logged and alertArtifactType stays null, which is
            // then assigned to the artifact as is.
            if (result.IsSuccess)
            {
                alertArtifactType = result.Value;
            }
            else
            {
                result = await _artifactTypeRepository.CreateArtifactType(WATCH_PROFILE_ARTIFACT_TYPE_NAME,
                        WATCH_PROFILE_ARTIFACT_TYPE_JC);

                if (result.IsSuccess)
                {
                    alertArtifactType = result.Value;
                }
                else
                {
                    _logger.LogError("Failed to create artifact type for alerts: {Error}",
                        result.Error?.Details);
                }
            }

            artifact.ArtifactType = alertArtifactType;
            // Add only marks the artifact for insert; nothing reaches the database until
            // SaveChangesAsync.
            _appDbContext.Artifacts.Add(artifact);
        }

        // With save false, the insert or update stays pending in the context, so a caller can
        // group several saves and commit them with one SaveChangesAsync.
        if (save)
            await _appDbContext.SaveChangesAsync(cancellationToken);

        _logger.LogInformation("Saved alert: {Id} - {Title}]", artifact.Cod_artifact, watchProfile.Name);

        // The result is mapped from the artifact, not echoed from the input, so it reflects what
        // the mapper wrote and any values the context filled in during a save.
        return WatchProfileMapper.MapToWatchProfiler(artifact);
    }

    /// <summary>
    /// Save multiple watch profilers in a batch operation.. 
    /// Update existing entries if their ID is valid and non-zero, otherwise insert new entries.
    /// </summary>
    public async Task<IReadOnlyList<WatchProfile>> SaveBatchAsync(
        IEnumerable<WatchProfile> profiles,
        CancellationToken cancellationToken = default)
    {
        // Results are returned new artifacts first, then updated ones, each group in input order.
        // So input [update A, new B] comes back as [B, A].
        List<Artifact> artifactsToAdd = new List<Artifact>();
        List<Artifact> artifactsToUpdate = new List<Artifact>();

        // Get the default language
        Domain.Model.Cake.Language? defaultLanguage = await _appDbContext.Languages
            .FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);

        // The language and the artifact type are resolved once, before the loop, and shared by
        // every new artifact. The language check throws even when every profile in the batch is an
        // update.
        if (defaultLanguage == null)
        {
            _logger.LogError("No valid language found in database. Cannot create watch profile artifacts without a language.");
            throw new InvalidOperationException("No valid language found in database.");
        }

        // Get or create watch profile artifact type
        var result = await _artifactTypeRepository.GetArtifactTypeByName(WATCH_PROFILE_ARTIFACT_TYPE_NAME);
        ArtifactType? watchProfileArtifactType = null;

        if (result.IsSuccess)
        {
            watchProfileArtifactType = result.Value;
        }
        else
        {
            result = await _artifactTypeRepository.CreateArtifactType(WATCH_PROFILE_ARTIFACT_TYPE_NAME, WATCH_PROFILE_ARTIFACT_TYPE_JC);
            if (result.IsSuccess)
            {
                watchProfileArtifactType = result.Value;
            }
            else
            {
                _logger.LogError("Failed to create artifact type for watch profiles: {Error}", result.Error?.Details);
            }
        }

        // Process each profile
        foreach (var profile in profiles)
        {
            // Checked before each profile, so a cancellation stops before SaveChangesAsync and
            // nothing from the batch is written.
            cancellationToken.ThrowIfCancellationRequested();

            Artifact? artifact = null;

            // Check if profile has valid ID
            if (!string.IsNullOrEmpty(profile.Id) &&
                int.TryParse(profile.Id, out int profileId) &&
                profileId > 0)
            {
                // Update existing profile
                artifact = await FindWatchProfileArtifactAsync(profileId, cancellationToken);
            }

            // Each existing profile costs one query. If the same id appears twice, the tracked
            // query returns the same instance both times, so it is updated twice, added to
            // artifactsToUpdate twice and mapped twice in the result.
            if (artifact != null)
            {
                // Update existing artifact
                WatchProfileMapper.UpdateArtifactFromWatchProfile(artifact, profile);
                artifactsToUpdate.Add(artifact);
            }
            else
            {
                // Create new artifact
                var newArtifact = WatchProfileMapper.MapToArtifact(profile);
                newArtifact.LanguageId = defaultLanguage.LanguageId;
                newArtifact.Language = defaultLanguage;
                newArtifact.ArtifactType = watchProfileArtifactType;
                artifactsToAdd.Add(newArtifact);
            }
        }

        // Add new artifacts
        if (artifactsToAdd.Count > 0)
        {
            // Updated artifacts need no Add, because they are already tracked from
            // FindWatchProfileArtifactAsync.
            _appDbContext.Artifacts.AddRange(artifactsToAdd);
        }

        // Save changes in a single transaction
        await _appDbContext.SaveChangesAsync(cancellationToken);

        // Map back to watch profile entities
        var result_list = artifactsToAdd.Concat(artifactsToUpdate)
            .Select(a => WatchProfileMapper.MapToWatchProfiler(a))
            .ToList();

        // The count covers both inserted and updated profiles.
        _logger.LogInformation("Saved {Count} watch profiles in batch", result_list.Count);

        return result_list.AsReadOnly();
    }

    /// <summary>
    /// Deletes an artifact by its unique identifier..
    /// </summary>
    public async Task<bool> DeleteWatchProfiler(
        string id,
        CancellationToken cancellationToken = default)
    {
        Artifact? artifact = null;

        // The same id rule as the save methods applies. An unparseable or non-positive id returns
        // false with a warning instead of throwing.
        if (!string.IsNullOrEmpty(id) &&
            int.TryParse(id, out int watchProfileId) &&
            watchProfileId > 0)
        {
            artifact = await FindWatchProfileArtifactAsync(watchProfileId, cancellationToken);
        }

        if (artifact != null)
        {
            // The removal is saved immediately; unlike SaveWatchProfileAsync, there is no option
            // to defer the commit.
            _appDbContext.Artifacts.Remove(artifact);
            await _appDbContext.SaveChangesAsync(cancellationToken);

            _logger.LogInformation("Deleted watch profile with id {Id}", id);

            return true;
        }

        _logger.LogWarning("Attempted to delete non-existent watch profile with id {Id}", id);

        return false;
    }

    /// <summary>
    /// Retrieves a list of watch profiles asynchronously.
    /// </summary>
    public async Task<List<WatchProfile>> GetAllAsync(
        CancellationToken cancellationToken = default)
    {
        // When no watch profile artifacts exist, an empty list is returned and the case is logged
        // at error level.
        List<WatchProfile> watchProfiles = new List<WatchProfile>();

        //profiles are artifacts with ArtifactType = WatchProfiler
        List<Artifact> artifacts = await _appDbContext.Artifacts
           .AsNoTracking()
           .Include(a => a.Metadatas)
           .Where(artifact => artifact.ArtifactType != null && artifact.ArtifactType.Name == WATCH_PROFILE_ARTIFACT_TYPE_NAME)
           .ToListAsync(cancellationToken);

        if (artifacts?.Count > 0)
        {
            WatchProfile? alert;

            foreach (Artifact artifact in artifacts)
            {
                alert = WatchProfileMapper.MapToWatchProfiler(artifact);
                // Null results from the mapper are skipped, so the list can hold fewer items than
                // there are artifacts.
                if (alert != null)
                {
                    watchProfiles.Add(alert);
                }
            }
        }
        else
        {
            _logger.LogError("There is no alerts");
        }

        return watchProfiles;
    }

    public async Task<WatchProfile?> GetByIdAsync(string id, CancellationToken cancellationToken = default)
    {
        // An id that does not parse becomes -1 and is still sent to the query as the key to match.
        // Zero or negative ids are not rejected before querying, unlike in the write methods.
        int idAsInt = int.TryParse(id, out int parsedId) ? parsedId : -1;

        Artifact? artifact = await _appDbContext.Artifacts
           .AsNoTracking()
           .Include(a => a.Metadatas)
           .Where(artifact =>
                artifact.ArtifactType != null &&
                artifact.ArtifactType.Name == WATCH_PROFILE_ARTIFACT_TYPE_NAME &&
                artifact.Cod_artifact == idAsInt)
           .FirstOrDefaultAsync(cancellationToken);

        if (artifact == null)
        {
            // Profile not found
            return null;
        }

        return WatchProfileMapper.MapToWatchProfiler(artifact);
    }

    /// <summary>
    /// Uses the same filter as GetAllAsync and the paged query, so it can serve as the total for
    /// computing page counts.
    /// </summary>
    public async Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default)
    {
        return await _appDbContext.Artifacts
           .AsNoTracking()
           .Where(artifact => artifact.ArtifactType != null &&
                         artifact.ArtifactType.Name == WATCH_PROFILE_ARTIFACT_TYPE_NAME)
           .CountAsync(cancellationToken);
    }

    public async Task<List<WatchProfile>> GetPagedWatchProfilersAsync(int pageNumber, int pageSize, string sortBy = "Name", bool sortDescending = true, CancellationToken cancellationToken = default)
    {
        // Loads every watch profile artifact with its metadata; sorting and paging then run in
        // memory, not in the database.
        List<Artifact> artifacts = await _appDbContext.Artifacts
           .AsNoTracking()
           .Include(a => a.Metadatas)
           .Where(artifact => artifact.ArtifactType != null &&
                         artifact.ArtifactType.Name == WATCH_PROFILE_ARTIFACT_TYPE_NAME)
           .ToListAsync(cancellationToken);

        // Any sortBy other than exactly "Name" (an ordinal, case-sensitive comparison) sorts by
        // LastModificationDate. The defaults give Name, descending.
        var sortedResults = sortBy == "Name"
           ? (sortDescending
               ? artifacts.OrderByDescending(a => a.Name)
               : artifacts.OrderBy(a => a.Name))
           : (sortDescending
               ? artifacts.OrderByDescending(a => a.LastModificationDate)
               : artifacts.OrderBy(a => a.LastModificationDate));

        // For example, pageNumber 3 with pageSize 10 skips 20 items and takes up to 10, which are
        // items 21 to 30. A page past the end yields an empty list.
        var pagedArtifacts = sortedResults
           .Skip((pageNumber - 1) * pageSize)
           .Take(pageSize)
           .ToList();

        var watchprofiles = new List<WatchProfile>();

        foreach (var artifact in pagedArtifacts)
        {
            var watchprofile = WatchProfileMapper.MapToWatchProfiler(artifact);

            // Null mappings are dropped, so a page can hold fewer than pageSize profiles even when
            // more artifacts exist.
            if (watchprofile != null)
            {
                watchprofiles.Add(watchprofile);
            }
        }

        return watchprofiles;
    }
}
