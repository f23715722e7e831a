using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Measures;

namespace Domain.Services.Measurement;

/// <summary>
/// The measures of the repository modules, read by module, or within a perimeter of an engineering project by
/// project module, connection, folder or the whole perimeter (only the perimeter's modules count).
/// </summary>
public interface IMeasuresRepository
{
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<ModuleMeasuresDto>, AppError>> GetMeasuresGroupedByModule(int perimeterId, List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionId(int perimeterId, int connectionId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionIds(int perimeterId, List<int> connectionIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderId(int perimeterId, int folderId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderIds(int perimeterId, List<int> folderIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByPerimeterId(int perimeterId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleId(int perimeterId, int projectModuleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleIds(int perimeterId, List<int> projectModuleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
    Task<Result<List<MeasureTypeDto>, AppError>> GetMeasureTypesByPerimeterId(int perimeterId);

    /// <summary>
    /// The measures of one template (measureId) in each module of the perimeter, with their place in the project tree.
    /// </summary>
    Task<Result<List<HierarchicalMeasureDto>, AppError>> GetMeasuresByPerimeterHierarchy(int perimeterId, int measureId);
}
