using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;
using Domain.Repository.Mappeable.Document;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Mappeable.Document;

/// <summary>
/// The modules of the repository, seen through the caller's module access levels.
/// </summary>
public class ModuleRepository : IModuleRepository
{
    private readonly AppDbContext _context;

    public ModuleRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCodes(IEnumerable<int> codes, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var ids = codes.FilterByModuleAccess(moduleAccessLevel, c => c)!.Distinct().ToList();
        try
        {
            var modules = await _context.Modules.AsNoTracking()
                .Where(m => ids.Contains(m.Id))
                .Select(m => new ModuleDto { Id = m.Id, Name = m.Name, CodeInSource = m.CodeInSource })
                .ToListAsync();
            return Result<IEnumerable<ModuleDto>, AppError>.Success(modules);
        }
        catch (Exception ex)
        {
            return Result<IEnumerable<ModuleDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }
}
