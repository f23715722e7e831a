/*
 * Reads traceability modules, each linking a source module to a target module within a project,
 * and leaves out any whose source or target is hidden by the caller's access map. Entities are
 * filtered in the query and then passed through Visible in memory. They are then mapped to DTOs,
 * with module names or trace counts taken from follow-up queries. Every public method catches
 * exceptions and returns them as DatabaseError results.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Dto.Traceability;
using Domain.Entity.Entities.Traceability;
using Domain.Repository.Traceability;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;
using SRL.Mappings.Core.Traceability;
using SRL.Mappings.SESContent;

namespace Infrastructure.RepositoryImplementation.Traceability;

/// <summary>
/// The traceability modules of the projects; one is seen when both its source and its target module are.
/// </summary>
public class TraceabilityModuleRepository : ITraceabilityModuleRepository
{
    private readonly AppDbContext _context;

    public TraceabilityModuleRepository(AppDbContext context)
    {
        _context = context;
    }

    public Task<Result<List<TraceabilityModuleDto>, AppError>> GetTraceabilityModulesByTraceabilityProjectId(int projectId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        return ReadDtos(m => m.ProjectId == projectId, moduleAccessLevel);
    }

    public Task<Result<List<TraceabilityModuleDto>, AppError>> GetTraceabilityModulesByName(string name, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // A null name becomes empty, and every name contains the empty string, so all modules
        // match.
        name ??= string.Empty;
        return ReadDtos(m => m.Name.Contains(name), moduleAccessLevel);
    }

    public async Task<Result<List<TraceabilityModule>, AppError>> GetTraceabilityModules(int? projectId, int? moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        try
        {
            // A null projectId or moduleId drops that filter; moduleId matches either end of the
            // link.
            var modules = Visible(await _context.TraceabilityModules.AsNoTracking()
                .Where(m => projectId == null || m.ProjectId == projectId)
                .Where(m => moduleId == null || m.SourceModuleId == moduleId || m.TargetModuleId == moduleId)
                .OrderBy(m => m.Id).ToListAsync(), moduleAccessLevel);
            // One query fetches the names of both ends of all visible modules; an end missing from
            // Modules gets an empty name.
            var names = await ModuleNames(modules.SelectMany(m => new[] { m.SourceModuleId, m.TargetModuleId }));
            return Result<List<TraceabilityModule>, AppError>.Success(modules.Select(m => new TraceabilityModule
            {
                Id = m.Id,
                Name = m.Name,
                ProjectId = m.ProjectId,
                Source = new Module { Id = m.SourceModuleId, Name = names.GetValueOrDefault(m.SourceModuleId) ?? string.Empty },
                Target = new Module { Id = m.TargetModuleId, Name = names.GetValueOrDefault(m.TargetModuleId) ?? string.Empty }
            }).ToList());
        }
        catch (Exception ex)
        {
            return Result<List<TraceabilityModule>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<List<ModuleDto>, AppError>> GetModulesWithTraceability(int? currentModuleId, int? projectId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        try
        {
            var modules = Visible(await _context.TraceabilityModules.AsNoTracking()
                .Where(m => projectId == null || m.ProjectId == projectId)
                .Where(m => currentModuleId == null || m.SourceModuleId == currentModuleId || m.TargetModuleId == currentModuleId)
                .ToListAsync(), moduleAccessLevel);
            // Collects the modules at the other end of each link, leaving out currentModuleId
            // itself; with a null currentModuleId every end is kept. Example: links 5→8 and 8→12
            // with current 8 give [5, 12].
            var ids = modules.SelectMany(m => new[] { m.SourceModuleId, m.TargetModuleId })
                .Where(id => id != currentModuleId).Distinct().ToList();
            // The returned modules are ordered by Id, whatever order the links came in.
            var result = await _context.Modules.AsNoTracking().Where(m => ids.Contains(m.Id)).OrderBy(m => m.Id)
                .Select(m => new ModuleDto { Id = m.Id, Name = m.Name, CodeInSource = m.CodeInSource })
                .ToListAsync();
            return Result<List<ModuleDto>, AppError>.Success(result);
        }
        catch (Exception ex)
        {
            return Result<List<ModuleDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<HashSet<int>, AppError>> GetSemanticByTraceModuleId(int traceabilityModuleId)
    {
        try
        {
            var module = await _context.TraceabilityModules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == traceabilityModuleId);
            // Checked first so that an unknown id is NotFound rather than an empty set.
            if (module == null)
            {
                return Result<HashSet<int>, AppError>.Failure(new AppError("NotFound", $"The traceability module {traceabilityModuleId} was not found."));
            }

            // Collects the distinct semantic codes of the module's traces, and the set also
            // absorbs the module's own code. Example: traces with codes 2, 2 and 5 and a module
            // code of 5 give {2, 5}. No traces and no module code give an empty set.
            var codes = (await _context.Traces.AsNoTracking().Where(t => t.TraceabilityModuleId == traceabilityModuleId)
                .Select(t => t.SemanticCode).Distinct().ToListAsync()).ToHashSet();
            if (module.SemanticCode != null)
            {
                codes.Add(module.SemanticCode.Value);
            }
            return Result<HashSet<int>, AppError>.Success(codes);
        }
        catch (Exception ex)
        {
            return Result<HashSet<int>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    private async Task<Result<List<TraceabilityModuleDto>, AppError>> ReadDtos(System.Linq.Expressions.Expression<Func<TraceabilityModuleEntity, bool>> filter,
        Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        try
        {
            // The filter runs in the database, and the visibility check runs afterwards in memory.
            var modules = Visible(await _context.TraceabilityModules.AsNoTracking().Where(filter).OrderBy(m => m.Id).ToListAsync(), moduleAccessLevel);
            var ids = modules.Select(m => m.Id).ToList();
            // Counts traces per visible module in one grouped query. A module with no traces is
            // absent from the counts and gets 0 from GetValueOrDefault.
            var counts = await _context.Traces.AsNoTracking().Where(t => ids.Contains(t.TraceabilityModuleId))
                .GroupBy(t => t.TraceabilityModuleId).Select(g => new { g.Key, Count = g.Count() })
                .ToDictionaryAsync(g => g.Key, g => g.Count);
            return Result<List<TraceabilityModuleDto>, AppError>.Success(modules.Select(m => new TraceabilityModuleDto
            {
                Id = m.Id,
                Name = m.Name,
                ProjectId = m.ProjectId,
                SourceModuleId = m.SourceModuleId,
                TargetModuleId = m.TargetModuleId,
                TraceCount = counts.GetValueOrDefault(m.Id)
            }).ToList());
        }
        catch (Exception ex)
        {
            return Result<List<TraceabilityModuleDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    private static List<TraceabilityModuleEntity> Visible(List<TraceabilityModuleEntity> modules, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // A module is kept only when neither its source nor its target is reported hidden by
        // IsHidden for the given map.
        return modules.Where(m => !AccessLevelExtensions.IsHidden(m.SourceModuleId, moduleAccessLevel)
            && !AccessLevelExtensions.IsHidden(m.TargetModuleId, moduleAccessLevel)).ToList();
    }

    private async Task<Dictionary<int, string>> ModuleNames(IEnumerable<int> ids)
    {
        // Ids are made distinct because many links repeat the same modules; ids absent from
        // Modules are absent from the map.
        var list = ids.Distinct().ToList();
        return await _context.Modules.AsNoTracking().Where(m => list.Contains(m.Id)).ToDictionaryAsync(m => m.Id, m => m.Name);
    }
}
