/*
 * Declares watcher profile save, delete, lookup, validation and statistics, plus the list of
 * technological artifacts; profiles are keyed by string ids.
 */
using Cake.Enums;
using Quasator.Next.Domain.Dtos.Preservation;

namespace Quasator.Next.Domain.Services.Preservation;

/// <summary>
/// The watcher profiles of the preservation watch and the technological artifacts they watch.
/// </summary>
public interface IWatcherProfileService
{
    Task<List<TechnologicalArtifactDto>> GetTechnologicalArtifacts();

    /// <summary>
    /// Save and the single lookup return a nullable profile, while ValidateWatcherProfile answers
    /// only with a bool.
    /// </summary>
    Task<WatcherProfileDto?> SaveWatcherProfile(WatcherProfileDto request);

    Task<bool> DeleteWatcherProfile(string watcherProfileId);

    Task<bool> DeleteWatcherProfiles(List<string> watcherProfileIds);

    Task<List<WatcherProfileDto>> GetAllWatcherProfiles();

    Task<WatcherProfileDto?> GetWatcherProfileById(string watcherProfileId, Dictionary<int, AccessLevelType> moduleAccessLevel);

    Task<WatcherProfileStatistics> GetWatcherProfilesStatistics();

    Task<bool> ValidateWatcherProfile(WatcherProfileDto request);
}
