using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;

namespace Domain.Repository.Mappeable.Document;

/// <summary>
/// The modules of the repository, seen through the caller's module access levels.
/// </summary>
public interface IModuleRepository
{
    /// <summary>
    /// The modules with these ids that the access levels let the caller see (all of them when none are given).
    /// </summary>
    Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCodes(IEnumerable<int> codes, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// All the modules the access levels let the caller see.
    /// </summary>
    Task<Result<IEnumerable<ModuleDto>, AppError>> GetModules(Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// The modules whose name holds the text, that the access levels let the caller see.
    /// </summary>
    Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByName(string? name, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// The artifact type JCs of the module's workproducts.
    /// </summary>
    Task<Result<List<int>, AppError>> GetDocumentJcsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// The serialized rich-text capabilities of the module.
    /// </summary>
    Task<Result<string, AppError>> GetSerializedCapabilitiesByModuleId(int moduleId);

    /// <summary>
    /// The serialized rich-text capabilities of the module the workproduct belongs to.
    /// </summary>
    Task<Result<string, AppError>> GetSerializedCapabilitiesByWorkproductId(int workproductId);

    /// <summary>
    /// The module with this id, with its properties (an empty list when there is none).
    /// </summary>
    Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCode(int moduleId);

    /// <summary>
    /// The connector identifier of the module (its ConnectionIdentifier property).
    /// </summary>
    Task<Result<string, AppError>> GetDocumentConnectorIdentifier(int moduleId);
}
