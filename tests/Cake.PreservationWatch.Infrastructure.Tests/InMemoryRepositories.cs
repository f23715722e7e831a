using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Filters;

namespace Cake.PreservationWatch.Infrastructure.Tests;

/// <summary>
/// Test doubles of the three repositories (the Artifact + Metadata repositories need the Quasator.Next database
/// model): they keep profiles, scrapers and alerts in lists.
/// </summary>
internal sealed class InMemoryRepositories : IWatchProfileRepository, IScraperRepository, IAlertRepository
{
    public List<WatchProfile> Profiles { get; } = [];
    public List<ScraperPlugin> Scrapers { get; } = [];
    public List<PreservationAlert> Alerts { get; } = [];

    public Task<WatchProfile?> GetByIdAsync(string id, CancellationToken cancellationToken = default) => Task.FromResult(Profiles.FirstOrDefault(p => p.Id == id));
    Task<List<WatchProfile>> IWatchProfileRepository.GetAllAsync(CancellationToken cancellationToken) => Task.FromResult(Profiles.ToList());
    public Task<bool> DeleteWatchProfiler(string id, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<WatchProfile?> SaveWatchProfileAsync(WatchProfile watchProfile, bool save = true, CancellationToken cancellationToken = default) { Profiles.Add(watchProfile); return Task.FromResult<WatchProfile?>(watchProfile); }
    public Task<IReadOnlyList<WatchProfile>> SaveBatchAsync(IEnumerable<WatchProfile> profiles, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    Task<int> IWatchProfileRepository.GetTotalCountAsync(CancellationToken cancellationToken) => Task.FromResult(Profiles.Count);
    public Task<List<WatchProfile>> GetPagedWatchProfilersAsync(int pageNumber, int pageSize, string sortBy = "CreatedAt", bool sortDescending = true, CancellationToken cancellationToken = default) => throw new NotSupportedException();

    public Task<ScraperPlugin?> GetScraperByIdAsync(string id, CancellationToken cancellationToken = default) => Task.FromResult(Scrapers.FirstOrDefault(s => s.Id == id));
    Task<IReadOnlyList<ScraperPlugin>> IScraperRepository.GetAllAsync(CancellationToken cancellationToken) => Task.FromResult<IReadOnlyList<ScraperPlugin>>(Scrapers);
    public Task<IReadOnlyList<ScraperPlugin>> GetScrapersByIdsAsync(IEnumerable<string> ids, CancellationToken cancellationToken = default) => Task.FromResult<IReadOnlyList<ScraperPlugin>>(Scrapers.Where(s => ids.Contains(s.Id)).ToList());
    public Task<bool> DeleteScraper(string id, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<ScraperPlugin> SaveScraperAsync(ScraperPlugin scraper, bool save = true, CancellationToken cancellationToken = default) { Scrapers.Add(scraper); return Task.FromResult(scraper); }
    public Task<IReadOnlyList<ScraperPlugin>> SaveBatchAsync(IEnumerable<ScraperPlugin> scrapers, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    Task<int> IScraperRepository.GetTotalCountAsync(CancellationToken cancellationToken) => Task.FromResult(Scrapers.Count);
    public Task<List<ScraperPlugin>> GetPagedScrapersAsync(int pageNumber, int pageSize, string sortBy = "CreatedAt", bool sortDescending = true, CancellationToken cancellationToken = default) => throw new NotSupportedException();

    public Task<PreservationAlert> SaveAsync(PreservationAlert alert, bool save = true, CancellationToken cancellationToken = default) { Alerts.Add(alert); return Task.FromResult(alert); }
    public Task<IReadOnlyList<PreservationAlert>> SaveBatchAsync(IEnumerable<PreservationAlert> alerts, CancellationToken cancellationToken = default) { Alerts.AddRange(alerts); return Task.FromResult<IReadOnlyList<PreservationAlert>>(alerts.ToList()); }
    public Task<List<PreservationAlert>> GetAllAlertsAsync(CancellationToken cancellationToken = default) => Task.FromResult(Alerts.ToList());
    Task<int> IAlertRepository.GetTotalCountAsync(CancellationToken cancellationToken) => Task.FromResult(Alerts.Count);
    public Task<int> GetPendingAlertsCountAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<int> GetAcknowledgedAlertsCountAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<int> GetDiscardedAlertsCountAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<List<PreservationAlert>> GetPagedAlertsAsync(AlertQueryCriteria criteria, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<PreservationAlert?> DiscardAlert(string id, CancellationToken cancellationToken = default) => throw new NotSupportedException();
    public Task<PreservationAlert?> ResolveAlert(string id, string actionPlan, CancellationToken cancellationToken = default) => throw new NotSupportedException();
}
