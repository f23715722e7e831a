/*
 * Returns the stored quality of every requirement in the quality-database block whose Code equals
 * the module's CodeInSource, after an optional access check on the module.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Quality;
using Domain.Repository.Quality;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Quality;

/// <summary>
/// The stored quality of a module's requirements over AppDbContext: the requirements of the quality database's
/// block that has the module's code.
/// </summary>
public class QualityRepository : IQualityRepository
{
    private readonly AppDbContext _context;

    public QualityRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<List<RequisiteQualityDto>, AppError>> GetRequisitesQualityByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // With no access map every module passes. With one, the module must be in it at a level
        // other than None or Locked, and this is checked before any query. Example: a map of {5:
        // None}, or a map without 5, makes module 5 Forbidden.
        if (moduleAccessLevel != null && (!moduleAccessLevel.TryGetValue(moduleId, out var level) || level == AccessLevelType.None || level == AccessLevelType.Locked))
            return Result<List<RequisiteQualityDto>, AppError>.Failure(new AppError("Forbidden", $"Module {moduleId} is not open to the user."));
        var module = await _context.Modules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == moduleId);
        // A missing module, a module with no CodeInSource and a code with no block all end as
        // NotFound.
        var block = module?.CodeInSource == null ? null : await _context.IrqaBlocks.AsNoTracking().FirstOrDefaultAsync(b => b.Code == module.CodeInSource);
        if (block == null)
            return Result<List<RequisiteQualityDto>, AppError>.Failure(new AppError("NotFound", $"Module {moduleId} has no block in the quality database."));

        // A block without requisites yields an empty success list; otherwise requisites come in Id
        // order.
        var requisites = await _context.IrqaRequisites.AsNoTracking().Where(r => r.BlockId == block.Id).OrderBy(r => r.Id).ToListAsync();
        return Result<List<RequisiteQualityDto>, AppError>.Success(requisites.Select(r => new RequisiteQualityDto
        {
            Id = r.Id,
            InternalCode = r.InternalCode,
            Header = r.Header,
            Text = r.Text,
            QualityDate = r.QualityDate,
            QualityId = r.QualityId,
            QualityValue = r.QualityValue
        }).ToList());
    }
}
