using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;
using RichTextManager.Capabilities;

namespace Domain.Repository.Traceability;

/// <summary>
/// The traces between workproducts, seen through the caller's module access levels (null: all modules): a trace
/// is seen when both of its ends are.
/// </summary>
public interface ITracesRepository
{
    Task<Result<TracesPageDto, AppError>> GetTracesByTraceabilityModuleId(int traceabilityModuleId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser);

    Task<Result<LiteTracesPageDto, AppError>> GetLiteTracesByTraceabilityModuleId(int traceabilityModuleId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser);

    /// <summary>
    /// The trace with its two workproducts in full, their descriptions in the form of the given capabilities.
    /// </summary>
    Task<Result<FullTraceDto, AppError>> GetFullTraceByRshpId(int traceId, IRichCapability? sourceCapability, IRichCapability? targetCapability, Dictionary<int, AccessLevelType>? accessLevelForUser);

    /// <summary>
    /// The traces in and out of a workproduct.
    /// </summary>
    Task<Result<TracesPageDto, AppError>> GetTraces(int workproductId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser);

    /// <summary>
    /// Deletes the traces; fails when none of them exists.
    /// </summary>
    Task<Result<bool, AppError>> DeleteTraces(HashSet<int> rshpIds);
}
