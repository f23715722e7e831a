/*
 * Returns measures for modules, perimeters, project connections and folders, with every path
 * ending in Load, which fetches measure rows, attaches their templates and applies the caller's
 * access map. Perimeter-scoped methods first get the perimeter's module list from
 * PerimeterModules, where null means the perimeter does not exist, and InPerimeter intersects any
 * candidate module list with it. Connection and folder methods turn node ids into module ids
 * through the connection-module links before that intersection. The hierarchy method also builds,
 * for each measure, the chain of project node names above the connection holding its module.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Measures;
using Domain.Entity.Entities.EngineeringProject;
using Domain.Services.Measurement;
using Infrastructure.Data;
using Infrastructure.Mapper;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Measures;

/// <summary>
/// Measures over AppDbContext (measures, measure_templates). Within a perimeter only the perimeter's modules
/// count: a connection holds its modules, a folder the modules of the connections under it.
/// </summary>
public class MeasuresRepository : IMeasuresRepository
{
    private readonly AppDbContext _context;

    public MeasuresRepository(AppDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// The module-id readers apply no perimeter; only the access map filters.
    /// </summary>
    public Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => GetMeasuresByModuleIds(new List<int> { moduleId }, moduleAccessLevel);

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => Success(await Load(moduleIds, moduleAccessLevel));

    public async Task<Result<List<ModuleMeasuresDto>, AppError>> GetMeasuresGroupedByModule(int perimeterId, List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var perimeter = await PerimeterModules(perimeterId);
        if (perimeter == null) return Result<List<ModuleMeasuresDto>, AppError>.Failure(NotFound("Perimeter", perimeterId));
        // Ids are deduplicated, limited to the perimeter, then access-filtered before loading, so
        // [3, 3, 8] with perimeter [3] gives [3].
        var ids = moduleIds.Distinct().Where(perimeter.Contains).FilterByModuleAccess(moduleAccessLevel, id => id)!.ToList();
        var measures = await Load(ids, moduleAccessLevel);
        var names = await _context.Modules.AsNoTracking().Where(m => ids.Contains(m.Id)).ToDictionaryAsync(m => m.Id, m => m.Name);
        // There is one group per remaining id, in that order, even for a module with no measures;
        // a module without a name row is labelled with its id as text.
        return Result<List<ModuleMeasuresDto>, AppError>.Success(ids.Select(id => new ModuleMeasuresDto
        {
            ModuleName = names.TryGetValue(id, out var name) ? name : id.ToString(),
            Measures = measures.Where(m => m.ModuleId == id).ToList()
        }).ToList());
    }

    public Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionId(int perimeterId, int connectionId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => GetMeasuresByConnectionIds(perimeterId, new List<int> { connectionId }, moduleAccessLevel);

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionIds(int perimeterId, List<int> connectionIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Each id costs one existence query, and the first id that is not a connection node ends
        // the call with NotFound.
        foreach (var id in connectionIds)
            if (!await _context.ProjectNodes.AnyAsync(n => n.Id == id && n.NodeType == ProjectNodeEntity.Connection))
                return Failure(NotFound("Connection", id));
        // A module linked to several of the given connections appears more than once here;
        // InPerimeter removes the duplicates.
        var modules = await _context.ProjectConnectionModules.AsNoTracking().Where(c => connectionIds.Contains(c.ConnectionId)).Select(c => c.ModuleId).ToListAsync();
        return await InPerimeter(perimeterId, modules, moduleAccessLevel);
    }

    public Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderId(int perimeterId, int folderId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => GetMeasuresByFolderIds(perimeterId, new List<int> { folderId }, moduleAccessLevel);

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderIds(int perimeterId, List<int> folderIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Project nodes are loaded once, and the folder tree is walked in memory.
        var nodes = await _context.ProjectNodes.AsNoTracking().ToListAsync();
        var connections = new List<int>();
        foreach (var id in folderIds)
        {
            if (!nodes.Any(n => n.Id == id && n.NodeType == ProjectNodeEntity.Folder))
                return Failure(NotFound("Folder", id));
            // Breadth-first walk: connections are collected and not descended into, and every
            // other child node is queued. Folder 1 holding folder 2 and connection 4, with
            // connection 3 under folder 2, collects both 4 and 3.
            var pending = new Queue<int>(new[] { id });
            while (pending.Count > 0)
            {
                var parent = pending.Dequeue();
                foreach (var child in nodes.Where(n => n.ParentId == parent))
                {
                    if (child.NodeType == ProjectNodeEntity.Connection) connections.Add(child.Id);
                    else pending.Enqueue(child.Id);
                }
            }
        }
        // A connection reached through two given folders is listed twice, which the Contains query
        // absorbs.
        var modules = await _context.ProjectConnectionModules.AsNoTracking().Where(c => connections.Contains(c.ConnectionId)).Select(c => c.ModuleId).ToListAsync();
        return await InPerimeter(perimeterId, modules, moduleAccessLevel);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByPerimeterId(int perimeterId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var perimeter = await PerimeterModules(perimeterId);
        // Every module of the perimeter is loaded, filtered only by the access map.
        return perimeter == null ? Failure(NotFound("Perimeter", perimeterId)) : Success(await Load(perimeter, moduleAccessLevel));
    }

    public Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleId(int perimeterId, int projectModuleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => GetMeasuresByProjectModuleIds(perimeterId, new List<int> { projectModuleId }, moduleAccessLevel);

    /// <summary>
    /// Project module ids are used directly as module ids and only intersected with the perimeter.
    /// </summary>
    public Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleIds(int perimeterId, List<int> projectModuleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => InPerimeter(perimeterId, projectModuleIds, moduleAccessLevel);

    public async Task<Result<List<MeasureTypeDto>, AppError>> GetMeasureTypesByPerimeterId(int perimeterId)
    {
        var perimeter = await PerimeterModules(perimeterId);
        if (perimeter == null) return Result<List<MeasureTypeDto>, AppError>.Failure(NotFound("Perimeter", perimeterId));
        // Only templates used by at least one measure on a perimeter module are returned, ordered
        // by Id; measures without a template are skipped, and MeasureType is a direct cast of the
        // stored number.
        var templateIds = await _context.Measures.AsNoTracking().Where(m => perimeter.Contains(m.ModuleId) && m.TemplateId != null).Select(m => m.TemplateId!.Value).Distinct().ToListAsync();
        var types = await _context.MeasureTemplates.AsNoTracking().Where(t => templateIds.Contains(t.Id)).OrderBy(t => t.Id).ToListAsync();
        return Result<List<MeasureTypeDto>, AppError>.Success(types.Select(t => new MeasureTypeDto
        {
            Id = t.Id,
            Name = t.Name,
            Description = t.Description,
            MeasureType = (MeasureType)t.MeasureType
        }).ToList());
    }

    public async Task<Result<List<HierarchicalMeasureDto>, AppError>> GetMeasuresByPerimeterHierarchy(int perimeterId, int measureId)
    {
        // The perimeter row is read in full because its ProjectId limits the nodes below.
        var perimeterRow = await _context.Perimeters.AsNoTracking().FirstOrDefaultAsync(p => p.Id == perimeterId);
        if (perimeterRow == null) return Result<List<HierarchicalMeasureDto>, AppError>.Failure(NotFound("Perimeter", perimeterId));
        var template = await _context.MeasureTemplates.AsNoTracking().FirstOrDefaultAsync(t => t.Id == measureId);
        if (template == null) return Result<List<HierarchicalMeasureDto>, AppError>.Failure(NotFound("Measure", measureId));

        // The perimeter was found just above, so PerimeterModules returns a list here rather than
        // null.
        var perimeter = (await PerimeterModules(perimeterId))!;
        var nodes = await _context.ProjectNodes.AsNoTracking().Where(n => n.ProjectId == perimeterRow.ProjectId).ToListAsync();
        var nodeIds = nodes.Select(n => n.Id).ToList();
        // Links are kept only for connections among the perimeter project's nodes.
        var holders = await _context.ProjectConnectionModules.AsNoTracking().Where(c => nodeIds.Contains(c.ConnectionId)).ToListAsync();
        var names = await _context.Modules.AsNoTracking().Where(m => perimeter.Contains(m.Id)).ToDictionaryAsync(m => m.Id, m => m.Name);
        // Only measures of the requested template on perimeter modules are read, ordered by module
        // id.
        var measures = await _context.Measures.AsNoTracking().Where(m => m.TemplateId == measureId && perimeter.Contains(m.ModuleId)).OrderBy(m => m.ModuleId).ToListAsync();

        return Result<List<HierarchicalMeasureDto>, AppError>.Success(measures.Select(m =>
        {
            var path = new List<string>();
            // A module linked to several connections uses the first link; a module with no link
            // gets an empty path.
            var holder = holders.FirstOrDefault(h => h.ModuleId == m.ModuleId);
            // Walks from the connection up through ParentId, inserting each name at the front so
            // the path reads root first: folder "A" holding connection "B" gives ["A", "B"].
            for (var node = nodes.FirstOrDefault(n => n.Id == holder?.ConnectionId); node != null; node = nodes.FirstOrDefault(n => n.Id == node.ParentId))
                path.Insert(0, node.Name);
            return new HierarchicalMeasureDto
            {
                Path = path,
                ModuleId = m.ModuleId,
                ModuleName = names.TryGetValue(m.ModuleId, out var name) ? name : m.ModuleId.ToString(),
                Measure = MeasureMapper.ToDto(m, template)
            };
        }).ToList());
    }

    private async Task<Result<List<MeasureDto>, AppError>> InPerimeter(int perimeterId, List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        var perimeter = await PerimeterModules(perimeterId);
        if (perimeter == null) return Failure(NotFound("Perimeter", perimeterId));
        // Ids outside the perimeter are dropped without error, so moduleIds [4, 4, 9] with
        // perimeter [4, 7] loads module 4 only.
        return Success(await Load(moduleIds.Where(perimeter.Contains).Distinct().ToList(), moduleAccessLevel));
    }

    /// <summary>
    /// The perimeter's modules, or null when there is no such perimeter.
    /// </summary>
    private async Task<List<int>?> PerimeterModules(int perimeterId)
    {
        // The existence check separates an unknown perimeter (null) from a perimeter with no
        // modules (an empty list), which callers report differently.
        if (!await _context.Perimeters.AnyAsync(p => p.Id == perimeterId)) return null;
        return await _context.PerimeterModules.AsNoTracking().Where(p => p.PerimeterId == perimeterId).Select(p => p.ModuleId).ToListAsync();
    }

    private async Task<List<MeasureDto>> Load(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Rows come ordered by module, then by measure id.
        var rows = await _context.Measures.AsNoTracking().Where(m => moduleIds.Contains(m.ModuleId)).OrderBy(m => m.ModuleId).ThenBy(m => m.Id).ToListAsync();
        var templateIds = rows.Where(r => r.TemplateId != null).Select(r => r.TemplateId!.Value).Distinct().ToList();
        // The templates for all rows are fetched in one query and looked up by id.
        var templates = await _context.MeasureTemplates.AsNoTracking().Where(t => templateIds.Contains(t.Id)).ToDictionaryAsync(t => t.Id);
        // The access map is applied in memory after loading; a row whose template is null or not
        // found is mapped with a null template.
        return rows.FilterByModuleAccess(moduleAccessLevel, r => r.ModuleId)!
            .Select(r => MeasureMapper.ToDto(r, r.TemplateId != null && templates.TryGetValue(r.TemplateId.Value, out var t) ? t : null))
            .ToList();
    }

    private static AppError NotFound(string what, int id) => new("NotFound", $"{what} {id} does not exist.");

    private static Result<List<MeasureDto>, AppError> Success(List<MeasureDto> measures) => Result<List<MeasureDto>, AppError>.Success(measures);

    private static Result<List<MeasureDto>, AppError> Failure(AppError error) => Result<List<MeasureDto>, AppError>.Failure(error);
}
