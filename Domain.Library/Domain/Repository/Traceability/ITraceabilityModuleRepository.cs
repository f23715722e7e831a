using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Dto.Traceability;
using SRL.Mappings.Core.Traceability;

namespace Domain.Repository.Traceability;

/// <summary>
/// The traceability modules, seen through the caller's module access levels (null: all modules): a module is
/// seen when both its source and its target module are.
/// </summary>
public interface ITraceabilityModuleRepository
{
    Task<Result<List<TraceabilityModuleDto>, AppError>> GetTraceabilityModulesByTraceabilityProjectId(int projectId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The traceability modules whose name holds the text.
    /// </summary>
    Task<Result<List<TraceabilityModuleDto>, AppError>> GetTraceabilityModulesByName(string name, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The traceability modules (of the project, when one is given) as mapping elements with their source and
    /// target modules.
    /// </summary>
    Task<Result<List<TraceabilityModule>, AppError>> GetTraceabilityModules(int? projectId, int? moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The modules that are the source or target of a traceability module (of the project, and linked with the
    /// current module, when those are given).
    /// </summary>
    Task<Result<List<ModuleDto>, AppError>> GetModulesWithTraceability(int? currentModuleId, int? projectId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The semantic codes (trace types) of the traceability module and of its traces; null when there is no such module.
    /// </summary>
    Task<Result<HashSet<int>, AppError>> GetSemanticByTraceModuleId(int traceabilityModuleId);
}
