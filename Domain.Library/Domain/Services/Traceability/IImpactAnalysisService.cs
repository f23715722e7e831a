using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Impact;
using Domain.Dto.Traceability.Impact;

namespace Domain.Services.Traceability;

/// <summary>
/// What a change reaches through the traces, seen through the caller's module access levels (null: all modules).
/// </summary>
public interface IImpactAnalysisService
{
    /// <summary>
    /// The tree of workproducts the workproduct's outgoing traces reach, level by level.
    /// </summary>
    Task<Result<ImpactNodeDto, AppError>> GetImpactAnalysis(int workproductId, Dictionary<int, AccessLevelType>? accessLevelForUser);

    /// <summary>
    /// The impact trees of every workproduct that starts traces and is reached by none.
    /// </summary>
    Task<Result<List<ImpactNodeDto>, AppError>> GetGlobalImpactAnalysis(Dictionary<int, AccessLevelType>? accessLevelForUser);

    Task<Result<ImpactOverviewDto, AppError>> GetDocumentImpactOverview(int documentId, Dictionary<int, AccessLevelType>? accessLevelPerModule);

    Task<Result<ImpactOverviewDto, AppError>> GetElementImpactOverview(int id, Dictionary<int, AccessLevelType>? accessLevelPerModule);

    Task<Result<ImpactOverviewDto, AppError>> GetTraceabilityProjectImpactOverview(int id, Dictionary<int, AccessLevelType>? accessLevelPerModule);
}
