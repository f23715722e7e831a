using Cake.Enums;
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.Connection;

namespace Quasator.Next.Domain.Services.Document;

/// <summary>
/// The connections and the modules they hold, seen through the caller's module access levels.
/// </summary>
public interface IConnectionService
{
    /// <summary>
    /// withDetails attaches the modules; isResultInfluencingRequest keeps the connections none of
    /// whose modules resolved.
    /// </summary>
    Task<Result<IEnumerable<ConnectionDto>, AppError>> GetConnections(Dictionary<int, AccessLevelType>? moduleAccessLevel = null, bool withDetails = true, bool isResultInfluencingRequest = false);

    Task<Result<ConnectionDto, AppError>> GetConnectionById(int id, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<IEnumerable<int>, AppError>> GetConnectionsIdByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<IEnumerable<ConnectionDto>, AppError>> GetConnectionsByIds(IEnumerable<int> ids, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
