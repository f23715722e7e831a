using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;

namespace Domain.Services.Traceability;

/// <summary>
/// The workproducts that may be traced (their property canTracePropertyName is true) and lack traces, counting only
/// traces of the given types (semantic codes) when types are given.
/// </summary>
public interface IOrphansService
{
    /// <summary>
    /// The workproducts with no trace at all, module by module.
    /// </summary>
    Task<Result<List<ModuleOrphansDto>, AppError>> GetModulesOrphans(string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes);

    /// <summary>
    /// The workproducts of the module with no trace at all.
    /// </summary>
    Task<Result<List<OrphanDto>, AppError>> GetOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes);

    /// <summary>
    /// The workproducts of the module no trace reaches.
    /// </summary>
    Task<Result<List<OrphanDto>, AppError>> GetIncomingOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes);

    /// <summary>
    /// The workproducts of the module that start no trace.
    /// </summary>
    Task<Result<List<OrphanDto>, AppError>> GetOutgoingOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes);
}
