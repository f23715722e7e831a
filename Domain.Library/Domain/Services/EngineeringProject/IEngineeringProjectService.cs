using Cake.Next.Domain.Core;
using Domain.Dto.EngineeringProject;

namespace Domain.Services.EngineeringProject;

/// <summary>
/// Engineering projects: their tree of folders and connections (holding repository modules) and
/// their perimeters (selections of the project's modules).
/// </summary>
public interface IEngineeringProjectService
{
    Task<Result<List<EngineeringProjectDto>, AppError>> GetAllProjects();
    Task<Result<EngineeringProjectHierarchyDto, AppError>> GetProjectHierarchy(int projectId);
    Task<Result<EngineeringProjectDto, AppError>> CreateProject(string name, string? description);
    Task<Result<EngineeringProjectDto, AppError>> UpdateProject(int projectId, string name, string? description);
    Task<Result<bool, AppError>> DeleteProject(int projectId);

    /// <summary>
    /// parentId 0 puts the folder at the root of the project.
    /// </summary>
    Task<Result<ProjectNodeDto, AppError>> CreateFolder(int projectId, int parentId, string name, string? color);
    Task<Result<ProjectNodeDto, AppError>> UpdateFolder(int folderId, string name, string? color);
    Task<Result<bool, AppError>> DeleteFolder(int folderId);

    /// <summary>
    /// A connection named as the repository module it first holds, under a folder (or the root with parentId 0).
    /// </summary>
    Task<Result<ProjectNodeDto, AppError>> CreateConnection(int projectId, int parentId, int realModuleId);
    Task<Result<ProjectNodeDto, AppError>> AddModuleToConnection(int connectionId, int realModuleId);
    Task<Result<bool, AppError>> DeleteConnection(int connectionId);

    Task<Result<PerimeterDto, AppError>> CreatePerimeter(int projectId, string name);

    /// <summary>
    /// Only modules held by a connection of the perimeter's project may be added.
    /// </summary>
    Task<Result<PerimeterDto, AppError>> AddModulesToPerimeter(int perimeterId, List<int> moduleIds);

    /// <summary>
    /// A null name or module list leaves that part unchanged; a module list replaces the perimeter's modules.
    /// </summary>
    Task<Result<PerimeterDto, AppError>> UpdatePerimeter(int perimeterId, string? name, List<int>? filteredModuleIds);
    Task<Result<bool, AppError>> DeletePerimeter(int perimeterId);
}
