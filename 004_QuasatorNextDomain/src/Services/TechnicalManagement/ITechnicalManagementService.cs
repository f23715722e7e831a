/*
 * Declares workproduct reads and writes scoped by module. The InModule variants take the moduleId
 * with the workproduct id plus an optional moduleAccessLevel map, while GetByIdAsync, UpdateAsync
 * and DeleteAsync go by id alone. Writes carry a user string, and every call returns a Result
 * holding the DTO or an AppError.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.TechnicalManagement;

namespace Quasator.Next.Domain.Services.TechnicalManagement;

/// <summary>
/// Technical-management workproducts of the modules and their attributes, single and batch.
/// </summary>
public interface ITechnicalManagementService
{
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIdAsync(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIdsAsync(IReadOnlyList<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// Needs the perimeterId as well as the module ids, and returns the workproducts grouped per
    /// module.
    /// </summary>
    Task<Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>> GetGroupedByModuleAsync(int perimeterId, IReadOnlyList<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> GetByIdAsync(int id);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> GetByIdInModuleAsync(int moduleId, int id, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// Available types depend on a module, whereas attribute definitions take no argument; both
    /// return the same response DTO.
    /// </summary>
    Task<Result<TechnicalManagementAvailableTypesResponseDto, AppError>> GetAvailableTypesAsync(int moduleId);

    Task<Result<TechnicalManagementAvailableTypesResponseDto, AppError>> GetAttributeDefinitionsAsync();

    /// <summary>
    /// Creation takes a separate CreateTechnicalManagementWorkproductDto, while updates take the
    /// full TechnicalManagementWorkproductDto with the id passed alongside.
    /// </summary>
    Task<Result<TechnicalManagementWorkproductDto, AppError>> CreateAsync(int moduleId, CreateTechnicalManagementWorkproductDto input, string user);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> UpdateAsync(int id, TechnicalManagementWorkproductDto input, string user);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> UpdateInModuleAsync(int moduleId, int id, TechnicalManagementWorkproductDto input, string user, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// Single deletes return a workproduct DTO, while DeleteBatchAsync returns only a list of ids.
    /// </summary>
    Task<Result<TechnicalManagementWorkproductDto, AppError>> DeleteAsync(int id, string user);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> DeleteInModuleAsync(int moduleId, int id, string user, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> CreateBatchAsync(int moduleId, IReadOnlyList<CreateTechnicalManagementWorkproductDto> inputs, string user);

    /// <summary>
    /// Batch update has no id or module parameters, only the inputs, which carry their own Id.
    /// </summary>
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> UpdateBatchAsync(IReadOnlyList<TechnicalManagementWorkproductDto> inputs, string user);

    Task<Result<List<int>, AppError>> DeleteBatchAsync(IReadOnlyList<int> ids, string user);
}
