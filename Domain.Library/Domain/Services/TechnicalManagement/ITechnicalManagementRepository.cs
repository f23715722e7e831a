using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.TechnicalManagement;

namespace Domain.Services.TechnicalManagement;

/// <summary>
/// The technical-management workproducts (problem reports, peer reviews, lessons learned, decisions, risks and
/// user-defined types) of the analysis modules, with their typed attributes. The five predefined type names
/// come from the service's settings.
/// </summary>
public interface ITechnicalManagementRepository
{
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);

    /// <summary>
    /// A perimeter id above 0 keeps only the modules of that perimeter.
    /// </summary>
    Task<Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>> GetGroupedByModule(int perimeterId, List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<TechnicalManagementWorkproductDto, AppError>> GetById(int id);

    Task<Result<TechnicalManagementWorkproductTypesResponseDto, AppError>> GetAvailableTypes(int moduleId, string problemReportType, string peerReviewType, string lessonLearnedType, string decisionType, string riskType);
    TechnicalManagementWorkproductTypesResponseDto GetAttributeDefinitions(string problemReportType, string peerReviewType, string lessonLearnedType, string decisionType, string riskType);

    Task<Result<TechnicalManagementWorkproductDto, AppError>> Create(CreateTechnicalManagementWorkproductDto input, int moduleId, string user);
    Task<Result<TechnicalManagementWorkproductDto, AppError>> Update(int id, TechnicalManagementWorkproductDto input, string user);
    Task<Result<TechnicalManagementWorkproductDto, AppError>> Delete(int id, string user);

    /// <summary>
    /// All or none: one refused item refuses the batch.
    /// </summary>
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> CreateBatch(int moduleId, List<CreateTechnicalManagementWorkproductDto> inputs, string user);
    Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> UpdateBatch(List<TechnicalManagementWorkproductDto> inputs, string user);
    Task<Result<List<int>, AppError>> DeleteBatch(List<int> ids, string user);
}
