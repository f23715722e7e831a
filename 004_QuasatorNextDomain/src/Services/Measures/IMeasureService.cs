/*
 * Declares the measure queries and their exports. The module, connection, folder and
 * project-module queries each come in a single-id form and a list-of-ids form, and all but the
 * module ones also take the perimeterId. Each of these queries takes an optional moduleAccessLevel
 * map that defaults to null, and returns a Result holding a list or an AppError.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Measures;

namespace Quasator.Next.Domain.Services.Measures;

/// <summary>
/// The measures of modules and of the parts of an engineering project's perimeter, with their history, and
/// their CSV and PDF exports.
/// </summary>
public interface IMeasureService
{
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleId(int moduleId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    /// <summary>
    /// Returns measures per module as ModuleMeasuresDto, the same type GeneratePdfFromMetricsDto
    /// takes, so this list can go straight to the PDF export.
    /// </summary>
    Task<Result<List<ModuleMeasuresDto>, AppError>> GetMeasuresGroupedByModule(List<int> moduleIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionId(int connectionId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionIds(List<int> connectionIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderId(int folderId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderIds(List<int> folderIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByPerimeterId(int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleId(int projectModuleId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleIds(List<int> projectModuleIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null);
    Task<Result<List<MeasureTypeDto>, AppError>> GetMeasureTypesByPerimeterId(int perimeterId);
    /// <summary>
    /// Takes a measureId as well as the perimeter and returns HierarchicalMeasureDto items; like
    /// the measure-type query, it has no moduleAccessLevel parameter.
    /// </summary>
    Task<Result<List<HierarchicalMeasureDto>, AppError>> GetMeasuresByPerimeterHierarchy(int perimeterId, int measureId);
    /// <summary>
    /// The exports are synchronous and return the file content as bytes in a Result: CSV takes any
    /// sequence of flat measures, and PDF takes the grouped list.
    /// </summary>
    Result<byte[], AppError> GenerateCsvFromMetricsDto(IEnumerable<MeasureDto> theMeasures);
    Result<byte[], AppError> GeneratePdfFromMetricsDto(List<ModuleMeasuresDto> moduleMeasures);
}
