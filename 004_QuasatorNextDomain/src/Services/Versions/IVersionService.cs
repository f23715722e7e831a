/*
 * Declares asynchronous operations for listing, reading, comparing, reverting and creating
 * versions of workproducts. Each takes WorkproductQueryOptions and returns a Result holding either
 * a value or an AppError.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Versions;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Quasator.Next.Domain.Dtos.Versions;
using Quasator.Next.Domain.Dtos.Workproduct;

namespace Quasator.Next.Domain.Services.Versions;

public interface IVersionService
{
    Task<Result<IReadOnlyCollection<VersionDto>, AppError>>
        GetAllVersionsFromElement(int workproductId, WorkproductQueryOptions options);

    Task<Result<WorkproductFullDtoWithGroupsDto, AppError>>
        GetVersionContentFromElement(int workproductId, int versionId, WorkproductQueryOptions options);

    /// <summary>
    /// The success value pairs IsChanged with a nullable workproduct, so callers must handle null
    /// even when no AppError comes back.
    /// </summary>
    Task<Result<(bool IsChanged, WorkproductFullDto? revertedWorkproduct), AppError>>
        RevertElementToVersion(int workproductId, string userName, int versionId, WorkproductQueryOptions options);

    Task<Result<bool, AppError>> CreateVersionOfElement(int workproductId, string userName, string versionName,
        WorkproductQueryOptions options);

    Task<Result<IEnumerable<WorkproductFullDto>, AppError>>
        GetWorproductModuleCandidatesToCreateVersions(int moduleId, string userName, WorkproductQueryOptions options);

    /// <summary>
    /// Takes many ids but reports a single bool for the whole batch, not one per workproduct.
    /// </summary>
    Task<Result<bool, AppError>> CreateVersionOfElements(IEnumerable<int> workproductIds,
        string userName,
        string versionName, WorkproductQueryOptions options);


    /// <summary>
    /// Either version id may be null, so implementations must accept calls naming one or neither
    /// version.
    /// </summary>
    Task<Result<WorkproductDiffDto, AppError>> GetDiffInformation(int workproductId, int? versionA, int? versionB,
        WorkproductQueryOptions options);
}
