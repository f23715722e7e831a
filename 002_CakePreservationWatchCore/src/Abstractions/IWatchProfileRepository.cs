using Cake.PreservationWatch.Core.Entities;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Core.Abstractions
{
    /// <summary>
    /// Defines the contract for a watch profile repository in the application (Core/Application layer).
    /// Contains only async methods.
    /// </summary>
    public interface IWatchProfileRepository
    {
        /// <summary>
        /// Retrieves a watch profile by its unique identifier.
        /// </summary>
        Task<WatchProfile?> GetByIdAsync(string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves all watch profiles from storage.
        /// </summary>
        Task<List<WatchProfile>> GetAllAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes a watch profile from storage.
        /// </summary>
        Task<bool> DeleteWatchProfiler(string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Saves a watch profile to storage.
        /// </summary>
        Task<WatchProfile?> SaveWatchProfileAsync(WatchProfile watchProfile, bool save = true, CancellationToken cancellationToken = default);

        /// <summary>
        /// Adds multiple watch profiles in batch.
        /// </summary>
        Task<IReadOnlyList<WatchProfile>> SaveBatchAsync(IEnumerable<WatchProfile> profiles, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the total count of watch profiles (for pagination).
        /// </summary>
        Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets paginated watch profiles.
        /// </summary>
        Task<List<WatchProfile>> GetPagedWatchProfilersAsync(
            int pageNumber,
            int pageSize,
            string sortBy = "CreatedAt",
            bool sortDescending = true,
            CancellationToken cancellationToken = default);
    }
}
