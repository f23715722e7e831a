using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Dto.Quality;

namespace Domain.Repository.Quality;

/// <summary>
/// The modules that the quality database assesses (a module's block found by the module's code) and their metrics
/// (the block's own, or those of the block it takes its metrics from).
/// </summary>
public interface IMetricRepository
{
    Task<Result<ModuleWithMetricsDto, AppError>> GetModuleWithMetrics(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<ModuleWithMetricsDto>, AppError>> GetModulesWithMetrics(Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<int>, AppError>> GetModulesIdsWithMetrics(Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MetricDto>, AppError>> GetMetricsByBlockId(int blockId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
