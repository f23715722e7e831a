/*
 * Declares the contract for fetching general repository statistics, optionally narrowed by access
 * levels keyed by module.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Stats;

namespace Domain.Services.Stats;

public interface IStatsService
{
    Task<Result<GeneralRepositoryStats, AppError>> GetGeneralRepositoryStats(Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
