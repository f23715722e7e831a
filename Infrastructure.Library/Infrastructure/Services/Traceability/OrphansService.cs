/*
 * Finds workproducts flagged as traceable that lack incoming traces, outgoing traces or both.
 * Candidates does the work for one module: it reads the flagged workproducts and every trace
 * touching them, then marks each one with HasIncoming and HasOutgoing. The public methods differ
 * only in the predicate applied to that list. GetModulesOrphans runs Candidates for every visible
 * module in turn, which costs two queries per module. Database exceptions become a DatabaseError
 * carrying the message.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;
using Domain.Services.Traceability;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Traceability;

/// <summary>
/// The workproducts of a module that may be traced (their property canTracePropertyName is "true" or "1") and
/// lack traces; with trace types given, only traces of those types (semantic codes) count.
/// </summary>
public class OrphansService : IOrphansService
{
    private readonly AppDbContext _context;

    public OrphansService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<List<ModuleOrphansDto>, AppError>> GetModulesOrphans(string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes)
    {
        try
        {
            var result = new List<ModuleOrphansDto>();
            // All modules are read in Id order and the hidden ones are skipped in memory. Modules
            // with no workproduct lacking both directions are left out of the result.
            var modules = await _context.Modules.AsNoTracking().OrderBy(m => m.Id).ToListAsync();
            foreach (var module in modules.Where(m => !AccessLevelExtensions.IsHidden(m.Id, accessLevelForUser)))
            {
                var orphans = (await Candidates(module.Id, canTracePropertyName, traceTypes)).Where(o => !o.HasIncoming && !o.HasOutgoing).ToList();
                if (orphans.Count > 0)
                {
                    result.Add(new ModuleOrphansDto { ModuleId = module.Id, ModuleName = module.Name, Orphans = orphans });
                }
            }
            return Result<List<ModuleOrphansDto>, AppError>.Success(result);
        }
        catch (Exception ex)
        {
            return Result<List<ModuleOrphansDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public Task<Result<List<OrphanDto>, AppError>> GetOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes)
    {
        return Orphans(moduleId, canTracePropertyName, accessLevelForUser, traceTypes, o => !o.HasIncoming && !o.HasOutgoing);
    }

    /// <summary>
    /// An incoming orphan only needs to lack incoming traces, so it may still have outgoing ones.
    /// The outgoing variant mirrors this.
    /// </summary>
    public Task<Result<List<OrphanDto>, AppError>> GetIncomingOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes)
    {
        return Orphans(moduleId, canTracePropertyName, accessLevelForUser, traceTypes, o => !o.HasIncoming);
    }

    public Task<Result<List<OrphanDto>, AppError>> GetOutgoingOrphansByModuleId(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser, List<int>? traceTypes)
    {
        return Orphans(moduleId, canTracePropertyName, accessLevelForUser, traceTypes, o => !o.HasOutgoing);
    }

    private async Task<Result<List<OrphanDto>, AppError>> Orphans(int moduleId, string canTracePropertyName, Dictionary<int, AccessLevelType>? accessLevelForUser,
        List<int>? traceTypes, Func<OrphanDto, bool> isOrphan)
    {
        // Checked before the try, so a blank name fails without touching the database.
        // GetModulesOrphans has no such check.
        if (string.IsNullOrWhiteSpace(canTracePropertyName))
        {
            return Result<List<OrphanDto>, AppError>.Failure(new AppError("InvalidParameter", "The can-trace property name is required."));
        }
        try
        {
            // A hidden module answers NotFound, just like a missing one.
            if (AccessLevelExtensions.IsHidden(moduleId, accessLevelForUser) || !await _context.Modules.AnyAsync(m => m.Id == moduleId))
            {
                return Result<List<OrphanDto>, AppError>.Failure(new AppError("NotFound", $"The module {moduleId} was not found."));
            }
            return Result<List<OrphanDto>, AppError>.Success((await Candidates(moduleId, canTracePropertyName, traceTypes)).Where(isOrphan).ToList());
        }
        catch (Exception ex)
        {
            return Result<List<OrphanDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    /// <summary>
    /// The traceable workproducts of the module, with whether traces (of the types) reach them and start from them.
    /// </summary>
    private async Task<List<OrphanDto>> Candidates(int moduleId, string canTracePropertyName, List<int>? traceTypes)
    {
        // A candidate belongs to the module through RootId and is not the row whose Id equals the
        // module id. It must also have the flag meta with exactly "true", "True" or "1"; values
        // such as "TRUE" or "yes" do not count.
        var workproducts = await _context.Workproducts.AsNoTracking()
            .Where(w => w.RootId == moduleId && w.Id != moduleId
                && w.Metas.Any(m => m.Tag == canTracePropertyName && (m.Value == "true" || m.Value == "True" || m.Value == "1")))
            .OrderBy(w => w.Id).Select(w => new { w.Id, w.Name }).ToListAsync();
        var ids = workproducts.Select(w => w.Id).ToList();
        // A null or empty traceTypes means every trace counts, whatever its SemanticCode.
        var types = traceTypes is { Count: > 0 } ? traceTypes : null;
        // Traces are not filtered by access or by the module of their other end. A trace to a
        // hidden module therefore still makes its end count as traced.
        var traces = await _context.Traces.AsNoTracking()
            .Where(t => (ids.Contains(t.SourceId) || ids.Contains(t.TargetId)) && (types == null || types.Contains(t.SemanticCode)))
            .Select(t => new { t.SourceId, t.TargetId }).ToListAsync();
        // A trace 5→9 between two candidates marks 5 as HasOutgoing and 9 as HasIncoming.
        var sources = traces.Select(t => t.SourceId).ToHashSet();
        var targets = traces.Select(t => t.TargetId).ToHashSet();
        return workproducts.Select(w => new OrphanDto
        {
            Id = w.Id, Name = w.Name, ModuleId = moduleId, HasIncoming = targets.Contains(w.Id), HasOutgoing = sources.Contains(w.Id)
        }).ToList();
    }
}
