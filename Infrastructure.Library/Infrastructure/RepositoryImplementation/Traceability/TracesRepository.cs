/*
 * Reads and deletes traces between workproducts, and hides every trace whose source or target
 * module the caller may not see. Rows builds the shared query, joining each trace to its
 * traceability module to get the modules of both ends and applying the access filter; the paged,
 * lite and single-trace reads all start from it. Page and Names then load one page ordered by Id
 * and look up the names of its workproducts in one query, and Fill copies a row into a DTO. Every
 * public method returns a Result and turns exceptions into a DatabaseError failure.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;
using Domain.Filter.Workproduct;
using Domain.Repository.Mappeable.Document;
using Domain.Entity.Entities.Traceability;
using Domain.Repository.Traceability;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;
using RichTextManager.Capabilities;

namespace Infrastructure.RepositoryImplementation.Traceability;

/// <summary>
/// The traces between workproducts; a trace is seen when the modules of both of its ends (those of its
/// traceability module) are.
/// </summary>
public class TracesRepository : ITracesRepository
{
    private readonly AppDbContext _context;
    private readonly IWorkproductRepository _workproductRepository;

    public TracesRepository(AppDbContext context, IWorkproductRepository workproductRepository)
    {
        _context = context;
        _workproductRepository = workproductRepository;
    }

    /// <summary>
    /// Flat projection of a trace joined to its traceability module, so filtering, counting and
    /// paging translate into one SQL query; SourceModuleId and TargetModuleId come from the module,
    /// not from the trace.
    /// </summary>
    private sealed class TraceRow
    {
        public int Id { get; init; }
        public int ModuleId { get; init; }
        public int SourceId { get; init; }
        public int TargetId { get; init; }
        public int SourceModuleId { get; init; }
        public int TargetModuleId { get; init; }
        public string? SubType { get; init; }
        public string? State { get; init; }
        public string? Rationale { get; init; }
    }

    public async Task<Result<TracesPageDto, AppError>> GetTracesByTraceabilityModuleId(int traceabilityModuleId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            // A module that is missing and one whose ends the caller may not see both give the
            // same NotFound, so a hidden module cannot be told apart from an absent one.
            if (await VisibleModule(traceabilityModuleId, accessLevelForUser) == null)
            {
                return Result<TracesPageDto, AppError>.Failure(ModuleNotFound(traceabilityModuleId));
            }
            return Result<TracesPageDto, AppError>.Success(await Page(Rows(accessLevelForUser).Where(t => t.ModuleId == traceabilityModuleId), pageNumber, pageSize));
        }
        catch (Exception ex)
        {
            return Result<TracesPageDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<LiteTracesPageDto, AppError>> GetLiteTracesByTraceabilityModuleId(int traceabilityModuleId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            var module = await VisibleModule(traceabilityModuleId, accessLevelForUser);
            if (module == null)
            {
                return Result<LiteTracesPageDto, AppError>.Failure(ModuleNotFound(traceabilityModuleId));
            }

            var rows = Rows(accessLevelForUser).Where(t => t.ModuleId == traceabilityModuleId);
            // Counted before paging so TotalCount covers all matching traces; for example 45
            // traces with pageSize 20 give TotalPages = ceil(45 / 20.0) = 3, and pageNumber 3
            // skips 40 and takes the last 5.
            var total = await rows.CountAsync();
            var traces = await rows.OrderBy(t => t.Id).Skip((pageNumber - 1) * pageSize).Take(pageSize)
                .Select(t => new LiteTraceDto { Id = t.Id, SourceId = t.SourceId, TargetId = t.TargetId, SubType = t.SubType, State = t.State })
                .ToListAsync();
            // All connection configurations are loaded once, ordered by Id, so Connector can
            // search them in memory for both ends.
            var connections = await _context.ConnectionConfigurations.AsNoTracking().OrderBy(c => c.Id)
                .Select(c => new { c.Id, c.SerializedModulesInConnection }).ToListAsync();
            // Splits the serialized module list on ';' or ',', trims entries and drops empty ones,
            // then compares whole tokens: for "3; 12,7" module 12 matches but module 1 does not.
            // The first configuration by Id that lists the module wins, and 0 means none does.
            int Connector(int moduleId) => connections.FirstOrDefault(c => (c.SerializedModulesInConnection ?? string.Empty)
                .Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Contains(moduleId.ToString()))?.Id ?? 0;

            return Result<LiteTracesPageDto, AppError>.Success(new LiteTracesPageDto
            {
                Traces = traces,
                TotalCount = total,
                PageNumber = pageNumber,
                PageSize = pageSize,
                TotalPages = (int)Math.Ceiling(total / (double)pageSize),
                SourceDocumentId = module.SourceModuleId,
                TargetDocumentId = module.TargetModuleId,
                SourceConnectorIdentifier = Connector(module.SourceModuleId),
                TargetConnectorIdentifier = Connector(module.TargetModuleId)
            });
        }
        catch (Exception ex)
        {
            return Result<LiteTracesPageDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<FullTraceDto, AppError>> GetFullTraceByRshpId(int traceId, IRichCapability? sourceCapability, IRichCapability? targetCapability, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            // Goes through Rows, so a trace whose ends the caller may not see is reported as
            // NotFound, just like a missing one.
            var row = await Rows(accessLevelForUser).FirstOrDefaultAsync(t => t.Id == traceId);
            if (row == null)
            {
                return Result<FullTraceDto, AppError>.Failure(new AppError("NotFound", $"The trace {traceId} was not found."));
            }

            var trace = new FullTraceDto();
            // FullTraceDto is filled through the TraceDto overload, and Names is given only this
            // row so it fetches just the two end names.
            Fill(trace, row, await Names(new[] { row }));
            // Each end is loaded with its own rich capability but the same access levels; a failed
            // load leaves that end null instead of failing the whole trace.
            var source = await _workproductRepository.GetFullWorkproductById(row.SourceId, Options(sourceCapability, accessLevelForUser));
            var target = await _workproductRepository.GetFullWorkproductById(row.TargetId, Options(targetCapability, accessLevelForUser));
            trace.SourceWorkproduct = source.IsSuccess ? source.Value : null;
            trace.TargetWorkproduct = target.IsSuccess ? target.Value : null;
            return Result<FullTraceDto, AppError>.Success(trace);
        }
        catch (Exception ex)
        {
            return Result<FullTraceDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<TracesPageDto, AppError>> GetTraces(int workproductId, int pageNumber, int pageSize, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        try
        {
            // Matches traces where the workproduct is either end; unlike the module reads there is
            // no existence check, so an unknown id gives an empty page, not an error.
            return Result<TracesPageDto, AppError>.Success(await Page(
                Rows(accessLevelForUser).Where(t => t.SourceId == workproductId || t.TargetId == workproductId), pageNumber, pageSize));
        }
        catch (Exception ex)
        {
            return Result<TracesPageDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<bool, AppError>> DeleteTraces(HashSet<int> rshpIds)
    {
        try
        {
            // A null set is treated as empty, which deletes nothing and so ends in the NotFound
            // failure.
            var ids = rshpIds?.ToList() ?? new List<int>();
            // ExecuteDeleteAsync deletes in the database directly, without loading the traces or
            // using the change tracker; success needs only one deleted row, so ids among them that
            // do not exist are ignored.
            var deleted = await _context.Traces.Where(t => ids.Contains(t.Id)).ExecuteDeleteAsync();
            return deleted > 0
                ? Result<bool, AppError>.Success(true)
                : Result<bool, AppError>.Failure(new AppError("NotFound", $"None of the traces {string.Join(", ", ids)} exists."));
        }
        catch (Exception ex)
        {
            return Result<bool, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    private IQueryable<TraceRow> Rows(Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        var rows = from t in _context.Traces.AsNoTracking()
                   join m in _context.TraceabilityModules.AsNoTracking() on t.TraceabilityModuleId equals m.Id
                   select new TraceRow
                   {
                       Id = t.Id, ModuleId = m.Id, SourceId = t.SourceId, TargetId = t.TargetId, SourceModuleId = m.SourceModuleId,
                       TargetModuleId = m.TargetModuleId, SubType = t.SubType, State = t.State, Rationale = t.Rationale
                   };
        // With no access dictionary nothing is filtered and every trace is returned.
        if (accessLevelForUser == null)
        {
            return rows;
        }

        // The visible module ids are materialized into a list so Contains translates to an IN
        // clause; a trace is kept only when both its source and target modules are in it.
        var visible = accessLevelForUser.Keys.FilterByModuleAccess(accessLevelForUser, k => k)!.ToList();
        return rows.Where(t => visible.Contains(t.SourceModuleId) && visible.Contains(t.TargetModuleId));
    }

    /// <summary>
    /// The traceability module when the caller sees both its source and its target module.
    /// </summary>
    private async Task<TraceabilityModuleEntity?> VisibleModule(int traceabilityModuleId, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        var module = await _context.TraceabilityModules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == traceabilityModuleId);
        // Both ends are checked, so a single hidden end is enough to hide the module.
        return module == null || AccessLevelExtensions.IsHidden(module.SourceModuleId, accessLevelForUser)
            || AccessLevelExtensions.IsHidden(module.TargetModuleId, accessLevelForUser) ? null : module;
    }

    private async Task<TracesPageDto> Page(IQueryable<TraceRow> rows, int pageNumber, int pageSize)
    {
        var total = await rows.CountAsync();
        // Ordering by Id before Skip and Take keeps pages stable; the skip is (pageNumber - 1) *
        // pageSize, so page 1 starts at the first trace.
        var page = await rows.OrderBy(t => t.Id).Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync();
        // Names are looked up only for the traces on this page.
        var names = await Names(page);
        return new TracesPageDto
        {
            Traces = page.Select(r =>
            {
                var trace = new TraceDto();
                Fill(trace, r, names);
                return trace;
            }).ToList(),
            TotalCount = total,
            PageNumber = pageNumber,
            PageSize = pageSize
        };
    }

    private async Task<Dictionary<int, string?>> Names(IEnumerable<TraceRow> rows)
    {
        // Ids of both ends, without duplicates, feed one query; workproducts that are not found
        // are simply absent from the dictionary.
        var ids = rows.SelectMany(r => new[] { r.SourceId, r.TargetId }).Distinct().ToList();
        return await _context.Workproducts.AsNoTracking().Where(w => ids.Contains(w.Id)).ToDictionaryAsync(w => w.Id, w => w.Name);
    }

    private static void Fill(TraceDto trace, TraceRow row, Dictionary<int, string?> names)
    {
        trace.Id = row.Id;
        trace.TraceabilityModuleId = row.ModuleId;
        // GetValueOrDefault gives a null name when Names did not find the workproduct.
        trace.Source = new TraceEndDto { Id = row.SourceId, Name = names.GetValueOrDefault(row.SourceId), ModuleId = row.SourceModuleId };
        trace.Target = new TraceEndDto { Id = row.TargetId, Name = names.GetValueOrDefault(row.TargetId), ModuleId = row.TargetModuleId };
        trace.SubType = row.SubType;
        trace.State = row.State;
        trace.Rationale = row.Rationale;
    }

    private static WorkproductQueryOptions Options(IRichCapability? capability, Dictionary<int, AccessLevelType>? accessLevelForUser)
    {
        // Metas and description are always requested, and the caller's access levels are passed on
        // to the workproduct read.
        return new WorkproductQueryOptions
        {
            ModuleAccessLevel = accessLevelForUser,
            IncludeMetas = true,
            LoadDescription = true,
            RichCapability = capability
        };
    }

    private static AppError ModuleNotFound(int traceabilityModuleId)
    {
        return new AppError("NotFound", $"The traceability module {traceabilityModuleId} was not found.");
    }
}
