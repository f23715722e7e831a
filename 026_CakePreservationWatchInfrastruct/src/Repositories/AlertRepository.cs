/*
 * Stores preservation alerts as rows of a general artifact table, recognising them by the artifact
 * type named "PreservationAlert" and keeping their status flags, priority and creation time as
 * tagged metadata values. The save paths parse the alert Id and, when it names an existing alert,
 * load the tracked artifact and update it through the mapper. Otherwise they build a new artifact,
 * attach the "EN" language and find or create the alert artifact type. The read paths use
 * no-tracking queries filtered on the type name, and test the acknowledged and discarded tags for
 * the text "True". DiscardAlert and ResolveAlert load a copy, change the mapped alert and hand it
 * back to SaveAsync, which looks the artifact up again by Id. All methods share the one injected
 * context, so a SaveAsync call with save set to false leaves its changes pending until some later
 * SaveChangesAsync on that context.
 */
using Cake.Next.Domain.Core;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Filters;
using Cake.PreservationWatch.Infrastructure.Mappers;
using Infrastructure.Data;
using Domain.Repository.Artifact;
using Domain.Model.Cake;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace Cake.PreservationWatch.Infrastructure.Repositories;

/// <summary>
/// Repository for managing catalog alerts using PatternsTree Artifact system.
/// Uses ArtifactTypes field with MetaTag to identify alerts (ArtifactTypes.Name = "PreservationAlert").
/// Stores alert metadata (Priority, Status, etc.) in the Metadata table linked to the Artifact.
/// </summary>
public sealed class AlertRepository : IAlertRepository
{
    private readonly ILogger<AlertRepository> _logger;
    private readonly AppDbContext _appDbContext;
    private readonly IArtifactTypeRepository _artifactTypeRepository;

    /// <summary>
    /// ArtifactType name used to identify preservation alerts.
    /// The ArtifactType is created on first use if it does not exist.
    /// </summary>
    private const string ALERT_ARTIFACT_TYPE_NAME = "PreservationAlert";

    /// <summary>
    /// Default language initial for alerts (English)
    /// </summary>
    private const string DEFAULT_LANGUAGE = "EN";

    /// <summary>
    /// Metadata tag name for alert creation timestamp
    /// </summary>
    private const string TagCreatedAt = "CreatedAt";

    /// <summary>
    /// Metadata tag name for alert priority
    /// </summary>
    private const string TagPriority = "Priority";

    /// <summary>
    /// Metadata tag name for alert acknowledged status
    /// </summary>
    private const string TagIsAcknowledge = "IsAcknowledged";

    /// <summary>
    /// Metadata tag name for alert discarded status
    /// </summary>
    private const string TagIsDiscarded = "IsDiscarded";

    /// <summary>
    /// String representation of boolean true value stored in metadata
    /// </summary>
    private const string TrueValue = "True";

    /// <summary>
    /// Used only when the alert artifact type has to be created: it is passed to CreateArtifactType
    /// together with the type name, and nothing else here reads it.
    /// </summary>
    private readonly int ALERT_ARTIFACT_TYPE_JC = 9504;

    /// <summary>
    /// Initializes a new instance of the <see cref="AlertRepository"/> class.
    /// </summary>
    /// <param name="appDbContext">The PatternsTree database context</param>
    /// <param name="artifactTypeRepository">The artifact type repository for managing artifact types</param>
    /// <param name="logger">The logger instance</param>
    /// <exception cref="ArgumentNullException">Thrown when any required parameter is null</exception>
    public AlertRepository( AppDbContext appDbContext, 
                            IArtifactTypeRepository artifactTypeRepository,
                            ILogger<AlertRepository> logger)
    {
        // Each dependency is checked before any field is assigned, so a half-built repository
        // never exists.
        ArgumentNullException.ThrowIfNull(logger);
        ArgumentNullException.ThrowIfNull( appDbContext);
        ArgumentNullException.ThrowIfNull(artifactTypeRepository);

        _logger = logger;
        _appDbContext = appDbContext;
        _artifactTypeRepository = artifactTypeRepository;
    }

    /// <summary>
    /// Loads the alert artifact with the given id, tracked, with its metadata and artifact type;
    /// null when there is none.
    /// </summary>
    private Task<Artifact?> FindAlertArtifactAsync(int alertId, CancellationToken cancellationToken)
    {
        // There is no AsNoTracking here, so the returned entity and its included metadata are
        // tracked, and mapper edits to them are written by the next SaveChangesAsync without an
        // explicit Update. The type-name test means an id that belongs to an artifact of another
        // type yields null. Callers then treat that id as unknown.
        return _appDbContext.Artifacts
                            .Include(a => a.Metadatas)
                            .Include(a => a.ArtifactType)
                            .FirstOrDefaultAsync(a => a.Cod_artifact == alertId && a.ArtifactType != null && a.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<PreservationAlert> SaveAsync(
                                                    PreservationAlert alert, 
                                                    bool save = true, 
                                                    CancellationToken cancellationToken = default)
    {
        // Check if alert already exists (has valid ID)
        Artifact? existingArtifact = null;

        // A positive integer Id means "update if found"; an empty, non-numeric, zero or negative
        // Id, or an Id with no matching alert row, falls through to creating a new artifact.
        if (!string.IsNullOrEmpty(alert.Id) && int.TryParse(alert.Id, out int alertId) && alertId > 0)
        {
            // Load existing alert
            existingArtifact = await FindAlertArtifactAsync(alertId, cancellationToken);
        }

        // Holds whichever entity ends up pending in the context, either the tracked existing one
        // or the newly added one, so the log and the result read from the same object.
        Artifact artifact;

        // Null here covers an Id that did not parse, was not positive, or matched no alert. All of
        // these create a new artifact rather than failing.
        if (existingArtifact != null)
        {
            // Update existing alert
            AlertsMapper.UpdateArtifactFromAlert(existingArtifact, alert);
            artifact = existingArtifact;
        }
        else
        {
            // Create new alert
            artifact = AlertsMapper.MapToArtifact(alert);

            // Get a valid language from the database
            // Try to find a language with Initial that matches a common language code
            var language = await _appDbContext.Languages
                                              .FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);

            // A missing "EN" language aborts the save with an exception before the artifact is
            // added to the context, so nothing is left pending. SaveBatchAsync handles the same
            // case differently and carries on.
            if (language != null)
            {
                artifact.LanguageId = language.LanguageId;
                artifact.Language = language;
            }
            else
            {
                _logger.LogError("No valid language found in database. Cannot create alert artifact without a language.");
                throw new InvalidOperationException("No valid language found in database.");
            }

            // Create or get the ArtifactType for alerts
            var artifactTypeResult = await _artifactTypeRepository.GetArtifactTypeByName(ALERT_ARTIFACT_TYPE_NAME);
            // The lookup is tried first and creation only on failure. If creation also fails, the
            // error is only logged, this stays null, and the new artifact is still added.
            ArtifactType? alertArtifactType = null;

            // Lookup and possible creation run on every new-alert save, because the resolved type
            // is not cached in a field.
            if (artifactTypeResult.IsSuccess)
            {
                alertArtifactType = artifactTypeResult.Value;
            }
            else
            {
                // Create the artifact type if it doesn't exist
                artifactTypeResult = await _artifactTypeRepository.CreateArtifactType(
                    ALERT_ARTIFACT_TYPE_NAME, 
                    ALERT_ARTIFACT_TYPE_JC);

                if (artifactTypeResult.IsSuccess)
                {
                    alertArtifactType = artifactTypeResult.Value;
                }
                else
                {
                    _logger.LogError(
                        "Failed to create artifact type for alerts: {Error}",
                        artifactTypeResult?.Error?.Details);
                }
            }

            // The type is attached through the navigation property rather than an id, so a type
            // entity returned by the artifact type repository is linked directly.
            artifact.ArtifactType = alertArtifactType;

            _appDbContext.Artifacts.Add(artifact);
        }

        // With save false the added or modified entity stays pending in the shared context.
        // Persisting it is left to a later SaveChangesAsync.
        if (save)
        {
            await _appDbContext.SaveChangesAsync(cancellationToken);
        }

        // Cod_artifact is read after the optional save. For a new artifact that was not saved, it
        // holds whatever key value the entity carries before the database assigns one.
        _logger.LogInformation(
            "Saved alert: {Id} - {Title} [Priority: {Priority}]",
            artifact.Cod_artifact,
            alert.Title,
            alert.Priority);

        // The result is built from the artifact, not from the input alert. It therefore reflects
        // what the mapper wrote plus any values set during saving.
        return AlertsMapper.MapToAlert(artifact);
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<PreservationAlert>> SaveBatchAsync(
                                                        IEnumerable<PreservationAlert> alerts, 
                                                        CancellationToken cancellationToken = default)
    {
        // New and updated artifacts are kept apart and concatenated at the end. The result lists
        // all new alerts first, then the updates, not in input order. Example: inputs A (no Id), B
        // (Id "5", found), C (no Id) come back as A, C, B.
        var artifactsToAdd = new List<Artifact>();
        var artifactsToUpdate = new List<Artifact>();

        foreach (var alert in alerts)
        {
            // Cancellation is checked once per alert, before that alert's database round trips
            // start.
            cancellationToken.ThrowIfCancellationRequested();

            Artifact? existingArtifact = null;

            // Same Id rule as SaveAsync: only a positive integer that matches an existing alert
            // leads to an update.
            if (!string.IsNullOrEmpty(alert.Id) && int.TryParse(alert.Id, out int alertId) && alertId > 0)
            {
                // Each lookup returns a tracked entity, so updated alerts need no further
                // registration to be saved by the single SaveChangesAsync below.
                existingArtifact = await FindAlertArtifactAsync(alertId, cancellationToken);
            }

            if (existingArtifact != null)
            {
                AlertsMapper.UpdateArtifactFromAlert(existingArtifact, alert);
                artifactsToUpdate.Add(existingArtifact);
            }
            else
            {
                var artifact = AlertsMapper.MapToArtifact(alert);

                // Get a valid language from the database
                var defaultLanguage = await _appDbContext.Languages
                                                         .FirstOrDefaultAsync(l => l.Initial == DEFAULT_LANGUAGE, cancellationToken);

                // Unlike SaveAsync, a missing "EN" language does not throw here. The artifact is
                // queued without its language being set.
                if (defaultLanguage != null)
                {
                    artifact.LanguageId = defaultLanguage.LanguageId;
                    artifact.Language = defaultLanguage;
                }

                // Create or get the ArtifactType for alerts
                var artifactTypeResult = await _artifactTypeRepository.GetArtifactTypeByName(ALERT_ARTIFACT_TYPE_NAME);

                if (artifactTypeResult.IsSuccess)
                {
                    artifact.ArtifactType = artifactTypeResult.Value;
                }
                else
                {
                    artifactTypeResult = await _artifactTypeRepository.CreateArtifactType(
                        ALERT_ARTIFACT_TYPE_NAME,
                        ALERT_ARTIFACT_TYPE_JC);

                    if (artifactTypeResult.IsSuccess)
                    {
                        artifact.ArtifactType = artifactTypeResult.Value;
                    }
                    else
                    {
                        // On a failed creation the artifact is still queued, with its ArtifactType
                        // left as the mapper produced it.
                        _logger.LogError(
                            "Failed to create artifact type for alerts: {Error}",
                            artifactTypeResult?.Error?.Details);
                    }
                }

                artifactsToAdd.Add(artifact);
            }
        }

        // Adds are collected and registered in one AddRange call. Updates need nothing here
        // because their entities are already tracked.
        if (artifactsToAdd.Count > 0)
        {
            _appDbContext.Artifacts.AddRange(artifactsToAdd);
        }

        // One SaveChangesAsync persists all adds and updates together. It runs even when the input
        // was empty.
        await _appDbContext.SaveChangesAsync(cancellationToken);

        // Mapping happens after the save, so values assigned during saving are included in the
        // returned alerts.
        var savedAlerts = artifactsToAdd.Concat(artifactsToUpdate).Select(a => AlertsMapper.MapToAlert(a)).ToList();

        _logger.LogDebug("Saved {Count} alerts in batch", savedAlerts.Count);

        return savedAlerts.AsReadOnly();
    }

    /// <inheritdoc />
    public async Task<List<PreservationAlert>> GetAllAlertsAsync(CancellationToken cancellationToken = default)
    {
        var alerts = new List<PreservationAlert>();

        // Only Metadatas is included. The ArtifactType test is translated into the query itself,
        // so the type entity does not need to be loaded.
        var artifacts = await _appDbContext.Artifacts
                                           .AsNoTracking()
                                           .Include(a => a.Metadatas)
                                           .Where(artifact => 
                                                artifact.ArtifactType != null && 
                                                artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME)
                                           .ToListAsync(cancellationToken);

        // An empty result logs an error and returns an empty list, never null.
        if (artifacts?.Count > 0)
        {
            PreservationAlert alert;

            foreach (var artifact in artifacts)
            {
                alert = AlertsMapper.MapToAlert(artifact);

                // Results the mapper returns as null are dropped, so the list can be shorter than
                // the number of matching artifacts.
                if (alert != null)
                    alerts.Add(alert);
            }
        }
        else
        {
            _logger.LogError("There is no alerts");
        }

        return alerts;
    }

    /// <inheritdoc />
    public async Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default)
    {
        // The count needs only the type-name filter, so no metadata is loaded.
        return await _appDbContext.Artifacts
                                  .AsNoTracking()
                                  .Where(artifact => 
                                        artifact.ArtifactType != null && 
                                        artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME)
                                  .CountAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<int> GetPendingAlertsCountAsync(CancellationToken cancellationToken = default)
    {
        // An alert counts as pending when neither its IsAcknowledged nor its IsDiscarded tag holds
        // "True". A missing tag or a null value counts as not set.
        return await _appDbContext.Artifacts
                                    .AsNoTracking()
                                    .Include(a => a.Metadatas)
                                    .Where(artifact => 
                                           artifact.ArtifactType != null &&
                                           artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME &&
                                           !artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsAcknowledge && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue) &&
                                           !artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsDiscarded && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue))
                                    .CountAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<int> GetAcknowledgedAlertsCountAsync(CancellationToken cancellationToken = default)
    {

        // Discarded takes precedence: an alert with both flags "True" counts only as discarded.
        // Pending, acknowledged and discarded therefore split the total count with no overlap.
        return await _appDbContext.Artifacts
                                  .AsNoTracking()
                                  .Include(a => a.Metadatas)
                                  .Where(artifact => 
                                            artifact.ArtifactType != null && 
                                            artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME &&
                                            artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsAcknowledge && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue) &&
                                            !artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsDiscarded && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue))
                                  .CountAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<int> GetDiscardedAlertsCountAsync(CancellationToken cancellationToken = default)
    {
        // Only the discard flag is tested, so acknowledged alerts that were later discarded are
        // counted here.
        return await _appDbContext.Artifacts
                                    .AsNoTracking()
                                    .Include(a => a.Metadatas)
                                    .Where(artifact => 
                                           artifact.ArtifactType != null && 
                                           artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME &&
                                            artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsDiscarded && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue))
                                    .CountAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<List<PreservationAlert>> GetPagedAlertsAsync(
                                                        AlertQueryCriteria criteria, 
                                                        CancellationToken cancellationToken = default)
    {
        // The Status filter uses the same rules as the three count methods, and any other status
        // leaves the query unfiltered. SortBy is matched against "Title", "Priority" and
        // "CreatedAt". Title sorts by artifact name, and any other text falls back to CreatedAt.
        // Priority and CreatedAt sort on the stored metadata text, with a missing tag treated as
        // an empty string, so such alerts come first in ascending order.
        var query = _appDbContext.Artifacts
                                 .AsNoTracking()
                                 .Include(a => a.Metadatas)
                                 .Where(artifact => 
                                        artifact.ArtifactType != null &&
                                        artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME);

        // Apply status filter
        query = criteria.Status switch
        {
            AlertStatus.Pending => query.Where(artifact =>
                                        !artifact.Metadatas.Any(meta => 
                                            meta.Tag == TagIsAcknowledge && 
                                            meta.Value != null && 
                                            meta.Value == TrueValue) &&
                                         !artifact.Metadatas.Any(meta =>
                                             meta.Tag == TagIsDiscarded &&
                                            meta.Value != null && 
                                            meta.Value == TrueValue)),
            AlertStatus.Acknowledged => query.Where(artifact =>
                                            artifact.Metadatas.Any(meta =>
                                                meta.Tag == TagIsAcknowledge && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue) && 
                                            !artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsDiscarded && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue)),
            AlertStatus.Discarded => query.Where(artifact =>
                                            artifact.Metadatas.Any(meta => 
                                                meta.Tag == TagIsDiscarded && 
                                                meta.Value != null && 
                                                meta.Value == TrueValue)),
            _ => query
        };

        // Apply sorting
        query = criteria.SortBy switch
        {
            "Title" => criteria.SortDescending
                ? query.OrderByDescending(a => a.Name)
                : query.OrderBy(a => a.Name),
            "Priority" => criteria.SortDescending
                ? query.OrderByDescending(a => 
                            a.Metadatas
                             .Where(m => m.Tag == TagPriority)
                             .Select(m => m.Value)
                             .FirstOrDefault() ?? string.Empty)
                : query.OrderBy(a => a.Metadatas
                                      .Where(m => m.Tag == TagPriority)
                                      .Select(m => m.Value)
                                      .FirstOrDefault() ?? string.Empty),
            "CreatedAt" => criteria.SortDescending
                ? query.OrderByDescending(a => 
                        a.Metadatas
                         .Where(m => m.Tag == TagCreatedAt)
                         .Select(m => m.Value)
                         .FirstOrDefault() ?? string.Empty)
                : query.OrderBy(a => a.Metadatas
                                      .Where(m => m.Tag == TagCreatedAt)
                                      .Select(m => m.Value)
                                      .FirstOrDefault() ?? string.Empty),
            _ => criteria.SortDescending
                ? query.OrderByDescending(a => 
                            a.Metadatas
                             .Where(m => m.Tag == TagCreatedAt)
                             .Select(m => m.Value)
                            .FirstOrDefault() ?? string.Empty)
                : query.OrderBy(a => a.Metadatas
                .Where(m => m.Tag == TagCreatedAt)
                .Select(m => m.Value)
                .FirstOrDefault() ?? string.Empty)
        };

        // PageNumber is 1-based. Example: PageNumber 3 with PageSize 20 skips 40 rows and returns
        // rows 41 to 60 of the sorted, filtered set.
        var artifacts = await query
                                .Skip((criteria.PageNumber - 1) * criteria.PageSize)
                                .Take(criteria.PageSize)
                                .ToListAsync(cancellationToken);

        var alerts = new List<PreservationAlert>();

        PreservationAlert alert;

        foreach (var artifact in artifacts)
        {
            alert = AlertsMapper.MapToAlert(artifact);

            // Null mapper results are skipped, so a page can hold fewer than PageSize alerts even
            // when more rows matched.
            if (alert != null)
                alerts.Add(alert);
        }
        
        return alerts;
    }

    /// <inheritdoc />
    public async Task<PreservationAlert?> DiscardAlert(string id, CancellationToken cancellationToken = default)
    {
        // An id that is not an integer returns null without touching the database.
        if (!int.TryParse(id, out int alertId))
        {
            return null;
        }

        // This loads an untracked copy just to build the domain alert. SaveAsync later loads the
        // tracked entity by Id and applies the change to it.
        Artifact? artifact = await _appDbContext.Artifacts
                                                        .AsNoTracking()
                                                        .Include(a => a.Metadatas)
                                                        .Where(artifact => 
                                                                artifact.ArtifactType != null && 
                                                                artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME &&
                                                                artifact.Cod_artifact == alertId)
                                                        .FirstOrDefaultAsync(cancellationToken);

        if (artifact != null)
        {
            PreservationAlert alert = AlertsMapper.MapToAlert(artifact);
            // Only the discard flag is changed; the acknowledged flag and other fields are saved
            // back as mapped.
            alert.IsDiscarded = true;

            // save is true, so the discard is persisted within this call. The return is whatever
            // SaveAsync maps back.
            return await SaveAsync(alert, save: true, cancellationToken);
        }

        return null;
    }

    /// <inheritdoc />
    public async Task<PreservationAlert?> ResolveAlert(string id, string actionPlan, CancellationToken cancellationToken = default)
    {
        if (!int.TryParse(id, out int alertId))
        {
            return null;
        }

        // An empty or null action plan returns null before any query runs, the same result as an
        // unknown id.
        if (string.IsNullOrEmpty(actionPlan))
        {
            return null;
        }

        Artifact? artifact = await _appDbContext.Artifacts
                                                .AsNoTracking()
                                                .Include(a => a.Metadatas)
                                                .Where(artifact => 
                                                        artifact.ArtifactType != null && 
                                                        artifact.ArtifactType.Name == ALERT_ARTIFACT_TYPE_NAME &&
                                                        artifact.Cod_artifact == alertId)
                                                .FirstOrDefaultAsync(cancellationToken);

        if (artifact != null)
        {
            PreservationAlert alert = AlertsMapper.MapToAlert(artifact);
            // Any earlier recommended actions are replaced by a single-item list holding the
            // action plan.
            alert.RecommendedActions = new List<string> { actionPlan };
            alert.IsAcknowledged = true;
            // Resolving stamps acknowledgement with the current UTC time and leaves the discard
            // flag as mapped. An alert that was already discarded is still counted as discarded
            // afterwards.
            alert.AcknowledgedAt = DateTimeOffset.UtcNow;
            
            return await SaveAsync(alert, save: true, cancellationToken);
        }

        return null;
    }
}
