using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Cake;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using RichTextManager.Capabilities;

namespace Domain.Repository.Mappeable.Document;

/// <summary>
/// The workproducts of the modules, read and written through the caller's module access levels (null: all modules).
/// </summary>
public interface IWorkproductRepository
{
    /// <summary>
    /// The workproducts of a module, in their order, with their properties (those of the filter when one is given).
    /// </summary>
    Task<Result<IEnumerable<WorkproductFullDto>, AppError>> GetWorkproductsByModuleId(int moduleId, WorkproductQueryOptions? options = null);

    /// <summary>
    /// The workproducts with these ids that the caller may read.
    /// </summary>
    Task<Result<IEnumerable<WorkproductFullDto>, AppError>> GetWorkproductsByCodes(IEnumerable<int> codes, WorkproductQueryOptions? options = null);

    /// <summary>
    /// One workproduct; its properties and HTML description as the options ask.
    /// </summary>
    Task<Result<WorkproductFullDto, AppError>> GetFullWorkproductById(int workproductId, WorkproductQueryOptions? options = null);

    /// <summary>
    /// The HTML descriptions of these workproducts of the module, by workproduct id.
    /// </summary>
    Task<Result<Dictionary<int, string>, AppError>> GetHtmlDescriptionsByIds(int moduleId, List<int> ids, IRichCapability? richCapability, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<WorkproductFullDto, AppError>> CreateWorkproduct(string name, string description, int rootArtifactId,
        List<MetadataDto>? metaTags, string? artifact_id_ref, int ref_parent_id, ArtifactTypes artifact_type_jc,
        IRichCapability? rich_capability, string? sesUser, string? title, Dictionary<int, AccessLevelType>? sesUserAccessLevels = null);

    Task<Result<WorkproductFullDto, AppError>> UpdateWorkproduct(int workproductId, string? sesUser, UpdateWorkproductDto update,
        IRichCapability? richCapability, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// Deletes the workproduct and gives it back as it was.
    /// </summary>
    Task<Result<WorkproductFullDto, AppError>> DeleteWorkproduct(int workproductId, string? sesUser, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<byte[]?, AppError>> GetSnapshotById(int workproductId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<bool, AppError>> SetSnapshot(int workproductId, byte[] snapshot, string? sesUser, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// The workproduct's physical name: its code in its source (the requirements tool), which its saved quality is kept by.
    /// </summary>
    Task<Result<string, AppError>> GetPhysicalNameByWorkproductId(int workproductId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
