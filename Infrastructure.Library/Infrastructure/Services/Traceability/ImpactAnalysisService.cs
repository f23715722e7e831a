/*
 * Builds impact trees and summary counts from trace data. Links joins every trace to its
 * traceability module to learn both end modules and the project, then drops any link where either
 * module is hidden. Elements then fetches the workproducts at the link ends in one query. Every
 * public method loads the full visible link list into memory and works on it there, and Tree walks
 * outgoing links depth first to build ImpactNodeDto trees. Any exception during loading or
 * building becomes a DatabaseError carrying its message.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Impact;
using Domain.Dto.Traceability.Impact;
using Domain.Services.Traceability;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Traceability;

/// <summary>
/// What a change reaches through the traces the caller may see (both ends' modules visible): a change of a
/// workproduct reaches the targets of its outgoing traces, and theirs in turn.
/// </summary>
public class ImpactAnalysisService : IImpactAnalysisService
{
    private readonly AppDbContext _context;

    public ImpactAnalysisService(AppDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// One visible trace: its end workproducts, their modules taken from the traceability module,
    /// its project, and the trace SubType that becomes a child's Via.
    /// </summary>
    private sealed record Link(int SourceId, int TargetId, int SourceModuleId, int TargetModuleId, int ProjectId, string? SubType);

    /// <summary>
    /// A workproduct reduced to what trees and overviews need. ModuleId comes from the
    /// workproduct's RootId.
    /// </summary>
    private sealed record Element(int Id, string? Name, int ModuleId, string? LastModifiedBy);

    public async Task<Result<ImpactNodeDto, AppError>> GetImpactAnalysis(int workproductId, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            var links = await Links(accessLevelForUser);
            // The root id is appended so it is fetched even when no visible link touches it. In
            // that case it yields a single node with no children.
            var elements = await Elements(links.SelectMany(l => new[] { l.SourceId, l.TargetId }).Append(workproductId));
            // A missing root and a hidden root both give the same NotFound.
            if (!elements.TryGetValue(workproductId, out var root) || AccessLevelExtensions.IsHidden(root.ModuleId, accessLevelForUser))
            {
                return Result<ImpactNodeDto, AppError>.Failure(new AppError("NotFound", $"The workproduct {workproductId} was not found."));
            }
            return Result<ImpactNodeDto, AppError>.Success(Tree(root, null, 0, links, elements, new HashSet<int>()));
        }
        catch (Exception ex)
        {
            return Result<ImpactNodeDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<List<ImpactNodeDto>, AppError>> GetGlobalImpactAnalysis(Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            var links = await Links(accessLevelForUser);
            var elements = await Elements(links.SelectMany(l => new[] { l.SourceId, l.TargetId }));
            // Roots are sources that are never the target of a visible link and exist as
            // workproducts. With links 1→2, 2→3 and 4→2, reached is {2, 3}, so trees start at 1
            // and at 4, and each repeats 2→3. Elements that only sit on a cycle, such as 5→6 and
            // 6→5, have no root and appear in no tree.
            var reached = links.Select(l => l.TargetId).ToHashSet();
            var roots = links.Select(l => l.SourceId).Distinct().Where(id => !reached.Contains(id) && elements.ContainsKey(id)).OrderBy(id => id);
            return Result<List<ImpactNodeDto>, AppError>.Success(
                roots.Select(id => Tree(elements[id], null, 0, links, elements, new HashSet<int>())).ToList());
        }
        catch (Exception ex)
        {
            return Result<List<ImpactNodeDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<ImpactOverviewDto, AppError>> GetDocumentImpactOverview(int documentId, Dictionary<int, AccessLevelType>? accessLevelPerModule)
    {
        try
        {
            // documentId is a module id. The module must exist and be visible.
            var module = await _context.Modules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == documentId);
            if (module == null || AccessLevelExtensions.IsHidden(documentId, accessLevelPerModule))
            {
                return Result<ImpactOverviewDto, AppError>.Failure(new AppError("NotFound", $"The document {documentId} was not found."));
            }

            var links = await Links(accessLevelPerModule);
            // A link inside the document counts as both outgoing and incoming. The document's own
            // id is left out of ConnectedDocumentIds, but its own workproducts on such a link do
            // appear in ConnectedWorkproductIds.
            var outgoing = links.Where(l => l.SourceModuleId == documentId).ToList();
            var incoming = links.Where(l => l.TargetModuleId == documentId).ToList();
            // Users are all distinct modifiers of the module's workproducts, whether traced or
            // not.
            var users = await _context.Workproducts.AsNoTracking().Where(w => w.RootId == documentId && w.LastModifiedBy != null)
                .Select(w => w.LastModifiedBy!).Distinct().ToListAsync();
            return Result<ImpactOverviewDto, AppError>.Success(new ImpactOverviewDto
            {
                Id = documentId,
                Name = module.Name,
                OutgoingTraces = outgoing.Count,
                IncomingTraces = incoming.Count,
                ConnectedDocumentIds = outgoing.Select(l => l.TargetModuleId).Concat(incoming.Select(l => l.SourceModuleId))
                    .Where(id => id != documentId).Distinct().OrderBy(id => id).ToList(),
                ConnectedWorkproductIds = outgoing.Select(l => l.TargetId).Concat(incoming.Select(l => l.SourceId)).Distinct().OrderBy(id => id).ToList(),
                Users = users.OrderBy(u => u).ToList()
            });
        }
        catch (Exception ex)
        {
            return Result<ImpactOverviewDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<ImpactOverviewDto, AppError>> GetElementImpactOverview(int id, Dictionary<int, AccessLevelType>? accessLevelPerModule)
    {
        try
        {
            // Links are loaded before the element is checked, so an unknown id still costs the
            // full link load.
            var links = await Links(accessLevelPerModule);
            var outgoing = links.Where(l => l.SourceId == id).ToList();
            var incoming = links.Where(l => l.TargetId == id).ToList();
            // Holds the ids connected in either direction, distinct and ascending. They are
            // fetched together with the element itself, so Users covers the element and its
            // neighbours.
            var connected = outgoing.Select(l => l.TargetId).Concat(incoming.Select(l => l.SourceId)).Distinct().OrderBy(c => c).ToList();
            var elements = await Elements(connected.Append(id));
            if (!elements.TryGetValue(id, out var element) || AccessLevelExtensions.IsHidden(element.ModuleId, accessLevelPerModule))
            {
                return Result<ImpactOverviewDto, AppError>.Failure(new AppError("NotFound", $"The element {id} was not found."));
            }

            // Unlike the document overview, ConnectedDocumentIds keeps the element's own module
            // when a link stays inside it.
            return Result<ImpactOverviewDto, AppError>.Success(new ImpactOverviewDto
            {
                Id = id,
                Name = element.Name,
                OutgoingTraces = outgoing.Count,
                IncomingTraces = incoming.Count,
                ConnectedDocumentIds = outgoing.Select(l => l.TargetModuleId).Concat(incoming.Select(l => l.SourceModuleId)).Distinct().OrderBy(m => m).ToList(),
                ConnectedWorkproductIds = connected,
                Users = elements.Values.Where(e => e.LastModifiedBy != null).Select(e => e.LastModifiedBy!).Distinct().OrderBy(u => u).ToList()
            });
        }
        catch (Exception ex)
        {
            return Result<ImpactOverviewDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<ImpactOverviewDto, AppError>> GetTraceabilityProjectImpactOverview(int id, Dictionary<int, AccessLevelType>? accessLevelPerModule)
    {
        try
        {
            // The project row itself is not checked against the access map. Only its links are
            // filtered, by their modules.
            var project = await _context.TraceabilityProjects.AsNoTracking().FirstOrDefaultAsync(p => p.Id == id);
            if (project == null)
            {
                return Result<ImpactOverviewDto, AppError>.Failure(new AppError("NotFound", $"The traceability project {id} was not found."));
            }

            // Every link of the project counts once as outgoing and once as incoming, so both
            // totals equal the link count.
            var links = (await Links(accessLevelPerModule)).Where(l => l.ProjectId == id).ToList();
            var connected = links.SelectMany(l => new[] { l.SourceId, l.TargetId }).Distinct().OrderBy(c => c).ToList();
            var elements = await Elements(connected);
            return Result<ImpactOverviewDto, AppError>.Success(new ImpactOverviewDto
            {
                Id = id,
                Name = project.Name,
                OutgoingTraces = links.Count,
                IncomingTraces = links.Count,
                ConnectedDocumentIds = links.SelectMany(l => new[] { l.SourceModuleId, l.TargetModuleId }).Distinct().OrderBy(m => m).ToList(),
                ConnectedWorkproductIds = connected,
                Users = elements.Values.Where(e => e.LastModifiedBy != null).Select(e => e.LastModifiedBy!).Distinct().OrderBy(u => u).ToList()
            });
        }
        catch (Exception ex)
        {
            return Result<ImpactOverviewDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    /// <summary>
    /// The node and what its outgoing links reach; an element already on the path is not followed again (cycles).
    /// </summary>
    private static ImpactNodeDto Tree(Element element, string? via, int level, List<Link> links, Dictionary<int, Element> elements, HashSet<int> path)
    {
        // Level is the depth from the root, which is 0. Via is the SubType of the link that led
        // here, so the root has none.
        var node = new ImpactNodeDto { Id = element.Id, Name = element.Name, ModuleId = element.ModuleId, Via = via, Level = level };
        // path holds only the current branch: the id is added before the children and removed
        // after them. A cycle therefore stops at an ancestor (1→2→1 gives 1 with child 2), while
        // an element reached by two branches is built under each.
        path.Add(element.Id);
        // Targets with no workproduct row are skipped. Children follow link order, which is trace
        // Id order.
        foreach (var link in links.Where(l => l.SourceId == element.Id && !path.Contains(l.TargetId) && elements.ContainsKey(l.TargetId)))
        {
            node.Children.Add(Tree(elements[link.TargetId], link.SubType, level + 1, links, elements, path));
        }
        path.Remove(element.Id);
        return node;
    }

    private async Task<List<Link>> Links(Dictionary<int, AccessLevelType>? accessLevels)
    {
        // The whole trace table is read, ordered by trace Id. Visibility is filtered afterwards in
        // memory, and both end modules must pass IsHidden.
        var links = await (from t in _context.Traces.AsNoTracking()
                           join m in _context.TraceabilityModules.AsNoTracking() on t.TraceabilityModuleId equals m.Id
                           orderby t.Id
                           select new { t.SourceId, t.TargetId, m.SourceModuleId, m.TargetModuleId, m.ProjectId, t.SubType }).ToListAsync();
        return links.Where(l => !AccessLevelExtensions.IsHidden(l.SourceModuleId, accessLevels) && !AccessLevelExtensions.IsHidden(l.TargetModuleId, accessLevels))
            .Select(l => new Link(l.SourceId, l.TargetId, l.SourceModuleId, l.TargetModuleId, l.ProjectId, l.SubType)).ToList();
    }

    private async Task<Dictionary<int, Element>> Elements(IEnumerable<int> ids)
    {
        // Duplicates are removed before the Contains query. Ids with no workproduct are simply
        // absent from the dictionary.
        var list = ids.Distinct().ToList();
        return await _context.Workproducts.AsNoTracking().Where(w => list.Contains(w.Id))
            .ToDictionaryAsync(w => w.Id, w => new Element(w.Id, w.Name, w.RootId, w.LastModifiedBy));
    }
}
