/*
 * Counts repository totals. Projects and connection sessions are counted over all rows, while
 * modules and measures are counted only over the modules the access map leaves visible.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Stats;
using Domain.Services.Stats;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Stats;

/// <summary>
/// Counts over AppDbContext: engineering projects, connection sessions, and the modules and measures the
/// user's access levels grant.
/// </summary>
public class StatsService : IStatsService
{
    private readonly AppDbContext _context;

    public StatsService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<GeneralRepositoryStats, AppError>> GetGeneralRepositoryStats(Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // All module ids are loaded and filtered in memory by FilterByModuleAccess. The resulting
        // list also drives the measure count, which passes it to the database in a Contains
        // filter.
        var modules = (await _context.Modules.AsNoTracking().Select(m => m.Id).ToListAsync()).FilterByModuleAccess(moduleAccessLevel, id => id)!.ToList();
        var measures = await _context.Measures.AsNoTracking().Where(m => modules.Contains(m.ModuleId)).CountAsync();
        return Result<GeneralRepositoryStats, AppError>.Success(new GeneralRepositoryStats
        {
            NumberOfProjects = await _context.EngineeringProjects.CountAsync(),
            NumberOfSessions = await _context.ConnectionConfigurations.CountAsync(),
            NumberOfModules = modules.Count,
            NumberOfMeasures = measures
        });
    }
}
