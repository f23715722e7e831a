/*
 * Builds, for each module the user may see, the quality-database block that shares the module's
 * code, with its project, its database and the metrics the block uses, each metric carrying its
 * level ranges. Every public method calls Load and then picks from or reshapes its list. Load
 * reads the needed tables without tracking and joins them in memory. A module is dropped from the
 * list when any link is missing, so NotFound covers a missing, hidden or metric-less module alike.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Dto.Quality;
using Domain.Entity.Entities.Quality;
using Domain.Repository.Quality;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Quality;

/// <summary>
/// Modules and their metrics over AppDbContext: a module's block is the quality database's block with the module's
/// code; the block's metrics are those of the block it takes them from (MetricsBlock), or its own when it is a
/// default for metrics.
/// </summary>
public class MetricRepository : IMetricRepository
{
    private readonly AppDbContext _context;

    public MetricRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<ModuleWithMetricsDto, AppError>> GetModuleWithMetrics(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Matches on ModuleId, the app module's id. GetMetricsByBlockId matches on Module.Id
        // instead, which Load fills with the block's id.
        var found = (await Load(moduleAccessLevel)).FirstOrDefault(m => m.ModuleId == moduleId);
        return found == null
            ? Result<ModuleWithMetricsDto, AppError>.Failure(new AppError("NotFound", $"Module {moduleId} has no block with metrics in the quality database."))
            : Result<ModuleWithMetricsDto, AppError>.Success(found);
    }

    /// <summary>
    /// Always succeeds; an empty list means no visible module has a block with metrics.
    /// </summary>
    public async Task<Result<List<ModuleWithMetricsDto>, AppError>> GetModulesWithMetrics(Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => Result<List<ModuleWithMetricsDto>, AppError>.Success(await Load(moduleAccessLevel));

    public async Task<Result<List<int>, AppError>> GetModulesIdsWithMetrics(Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => Result<List<int>, AppError>.Success((await Load(moduleAccessLevel)).Select(m => m.ModuleId).ToList());

    public async Task<Result<List<MetricDto>, AppError>> GetMetricsByBlockId(int blockId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Module.Id holds the block id, so blockId is the quality database's block id, not an app
        // module id.
        var module = (await Load(moduleAccessLevel)).FirstOrDefault(m => m.Module.Id == blockId);
        return module == null
            ? Result<List<MetricDto>, AppError>.Failure(new AppError("NotFound", $"Block {blockId} has no metrics or its module is not open to the user."))
            : Result<List<MetricDto>, AppError>.Success(module.Metrics);
    }

    /// <summary>
    /// The modules the user may see whose block has metrics, in module order.
    /// </summary>
    private async Task<List<ModuleWithMetricsDto>> Load(Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Only modules with a CodeInSource can be matched to a block. Sorting by Id before the
        // access filter gives the result its module order.
        var modules = (await _context.Modules.AsNoTracking().Where(m => m.CodeInSource != null).OrderBy(m => m.Id).ToListAsync())
            .FilterByModuleAccess(moduleAccessLevel, m => m.Id)!.ToList();
        var codes = modules.Select(m => m.CodeInSource).ToList();
        var blocks = await _context.IrqaBlocks.AsNoTracking().Where(b => codes.Contains(b.Code)).ToListAsync();
        // Blocks are read only for the collected codes, while projects, databases, metric links,
        // metrics and ranges are read whole.
        var projects = await _context.IrqaProjects.AsNoTracking().ToDictionaryAsync(p => p.Id);
        var databases = await _context.IrqaDataBases.AsNoTracking().ToDictionaryAsync(d => d.Id);
        var blockMetrics = await _context.IrqaBlockMetrics.AsNoTracking().ToListAsync();
        var metrics = await _context.QuarinorMetrics.AsNoTracking().ToDictionaryAsync(m => m.Id);
        // Sorting the ranges once by LowValue lets the Where in ToDto keep each metric's ranges in
        // ascending LowValue order.
        var ranges = await _context.QuarinorMetricRanges.AsNoTracking().OrderBy(r => r.LowValue).ToListAsync();

        var result = new List<ModuleWithMetricsDto>();
        foreach (var module in modules)
        {
            // If several blocks share the code, the first one read is used.
            var block = blocks.FirstOrDefault(b => b.Code == module.CodeInSource);
            // Chooses the block whose metric links apply: its MetricsBlock when set, else its own
            // Id when DefaultForMetrics is true, else null. Example: block 7 with MetricsBlock 3
            // uses the links of block 3. Block 7 with no MetricsBlock but DefaultForMetrics uses
            // its own links. Otherwise no link has a null BlockId, and ids stays empty.
            int? template = block?.MetricsBlock ?? (block?.DefaultForMetrics == true ? block.Id : null);
            var ids = blockMetrics.Where(m => m.BlockId == template).Select(m => m.MetricId).ToList();
            // The module is left out when it has no block, the block has no project, there are no
            // metric links, or the project or its database is not found.
            if (block?.ProjectId == null || ids.Count == 0 || !projects.TryGetValue(block.ProjectId.Value, out var project) || !databases.TryGetValue(project.DatabaseId, out var database))
                continue;
            // Metric ids with no metric row are dropped and the rest are sorted ascending.
            result.Add(new ModuleWithMetricsDto
            {
                ModuleId = module.Id,
                Module = new ModuleDto { Id = block.Id, Name = block.Name, CodeInSource = module.CodeInSource },
                Project = new QualityProjectDto { Id = project.Id, Name = project.Name, Code = project.Code },
                Database = new QualityDatabaseDto { Id = database.Id, Name = database.Name, Type = database.Type },
                Metrics = ids.Where(metrics.ContainsKey).OrderBy(id => id).Select(id => ToDto(metrics[id], ranges)).ToList()
            });
        }
        return result;
    }

    /// <summary>
    /// Keeps the ranges whose MetricId is the metric's, in the LowValue order of the list passed
    /// in; a metric with none gets an empty list.
    /// </summary>
    private static MetricDto ToDto(QuarinorMetricEntity metric, List<QuarinorMetricRangeEntity> ranges) => new()
    {
        Id = metric.Id,
        Name = metric.Name,
        Kind = metric.Kind,
        Description = metric.Description,
        Ranges = ranges.Where(r => r.MetricId == metric.Id)
            .Select(r => new MetricLevelRangeDto { LowValue = r.LowValue, HighValue = r.HighValue, QualityId = r.QualityId })
            .ToList()
    };
}
