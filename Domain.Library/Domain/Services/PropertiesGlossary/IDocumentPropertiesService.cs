using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.AttributesGlossary;

namespace Domain.Services.PropertiesGlossary;

/// <summary>
/// The properties of a module (document): its glossary, its source's attribute definitions, the tags its
/// workproducts carry, and image values. Each call needs read access to the module.
/// </summary>
public interface IDocumentPropertiesService
{
    /// <summary>
    /// The tags the module's glossary defines attributes for.
    /// </summary>
    Task<Result<List<string>, AppError>> GetGlossaryPropertyTagsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The attribute definitions of the module's source, serialized as read from it (JSON by attribute name).
    /// </summary>
    Task<Result<string, AppError>> GetAllOtherAttributeDefinitionsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The property tags the module's workproducts carry.
    /// </summary>
    Task<Result<List<string>, AppError>> GetDocumentPropertyTagsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The data elements of the module's glossary.
    /// </summary>
    Task<Result<List<DataElementDto>, AppError>> GetAllPropertyDefinitionsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel);

    /// <summary>
    /// The image a workproduct's property holds (its value, base64).
    /// </summary>
    Task<Result<byte[], AppError>> GetImageValueByMetaTagAndWpId(int workproductId, string tag, Dictionary<int, AccessLevelType>? moduleAccessLevel);
}
