/*
 * Lists the grammaticals flagged for traceability as id and name pairs, sorted by name and read
 * without change tracking.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Cake;
using Domain.Repository.Cake;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Cake;

/// <summary>
/// The grammaticals of the repository over AppDbContext (table grammaticals).
/// </summary>
public class GrammaticalRepository : IGrammaticalRepository
{
    private readonly AppDbContext _context;

    public GrammaticalRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<List<GrammaticalDto>, AppError>> GetTraceabilityGrammaticals()
    {
        var grammaticals = await _context.Grammaticals.AsNoTracking()
            .Where(g => g.IsTraceability)
            .OrderBy(g => g.Name)
            .Select(g => new GrammaticalDto { Id = g.Id, Name = g.Name })
            .ToListAsync();
        // An empty list is reported as a NotFound failure, not an empty success, so callers meet
        // the failure branch even when no rows are flagged.
        return grammaticals.Count == 0
            ? Result<List<GrammaticalDto>, AppError>.Failure(new AppError("NotFound", "No traceability grammaticals are defined."))
            : Result<List<GrammaticalDto>, AppError>.Success(grammaticals);
    }
}
