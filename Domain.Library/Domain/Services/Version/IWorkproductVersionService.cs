using Cake.Next.Domain.Core;
using Domain.Dto.Versions;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using RichTextManager.Capabilities;

namespace Domain.Services.Version;

/// <summary>
/// The saved versions of the workproducts, read and made through the caller's module access levels.
/// </summary>
public interface IWorkproductVersionService
{
    /// <summary>
    /// Saves the workproduct as it is now as its next version (its description in the capability's form).
    /// </summary>
    Task<Result<bool, AppError>> CreateVersionOfElement(int workproductId, string userName, string? versionName,
        WorkproductQueryOptions options, IRichCapability? capability);

    Task<Result<bool, AppError>> CreateVersionsOfElement(IEnumerable<int> workproductIds, string userName, string? versionName,
        WorkproductQueryOptions options, IRichCapability? capability);

    Task<Result<IReadOnlyCollection<VersionDto>, AppError>> GetAllVersionsFromElement(int workproductId, WorkproductQueryOptions options);

    Task<Result<WorkproductFullDto, AppError>> GetVersionContentFromElement(int workproductId, int versionId, WorkproductQueryOptions options);
}
