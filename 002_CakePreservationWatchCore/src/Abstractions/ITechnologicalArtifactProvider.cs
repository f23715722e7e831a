using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cake.PreservationWatch.Core.Abstractions
{
    /// <summary>
    /// Defines the contract for providers that retrieve technological artifacts (metadata sources) from external APIs (PRONOM or LoC).
    /// </summary>
    public interface ITechnologicalArtifactProvider
    {
        /// <summary>
        /// Retrieves all available technological artifacts from the API.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
        /// <returns>A list of all technological artifacts.</returns>
        Task<IReadOnlyList<TechnologicalArtifact>> GetAllAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves technological artifacts filtered by format.
        /// </summary>
        /// <param name="format">The file format to search for (e.g., "PDF", "JPEG", "TIFF").</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
        /// <returns>A list of artifacts matching the specified format.</returns>
        Task<IReadOnlyList<TechnologicalArtifact>> GetByFormatAsync(
            string format,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves technological artifacts filtered by metadata type.
        /// </summary>
        /// <param name="metadataType">The type of metadata to search for.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
        /// <returns>A list of artifacts matching the specified metadata type.</returns>
        Task<IReadOnlyList<TechnologicalArtifact>> GetByMetadataTypeAsync(
            MetadataType metadataType,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Searches for technological artifacts by format and version.
        /// </summary>
        /// <param name="format">The file format to search for.</param>
        /// <param name="version">The version of the format.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
        /// <returns>A list of technological artifacts representing the evidence of the target object.</returns>
        Task<IReadOnlyList<TechnologicalArtifact>> SearchAsync(
            string format,
            string version,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the total number of items available in the source for a specific format.
        /// Used for Coverage metric calculations.
        /// </summary>
        /// <param name="format">The file format to count items for.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
        /// <returns>The total number of items available in the source for the specified format.</returns>
        Task<int> GetItemCountByFormatAsync(
            string format,
            CancellationToken cancellationToken = default);
    }
}
