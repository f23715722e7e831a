/*
 * Reads traceability projects as id, name and description, either all of them or those whose name
 * contains a given text; both public methods go through one query that turns any exception into a
 * DatabaseError failure.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;
using Domain.Repository.Traceability;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Traceability;

/// <summary>
/// The traceability projects of the repository.
/// </summary>
public class TraceabilityProjectRepository : ITraceabilityProjectRepository
{
    private readonly AppDbContext _context;

    public TraceabilityProjectRepository(AppDbContext context)
    {
        _context = context;
    }

    public Task<Result<List<TraceabilityProjectDto>, AppError>> GetTraceabilityProjects()
    {
        return Read(null);
    }

    public Task<Result<List<TraceabilityProjectDto>, AppError>> GetTraceabilityProjectsByName(string name)
    {
        // A null name becomes an empty text rather than null, so it still goes through the
        // Contains filter instead of the unfiltered branch.
        return Read(name ?? string.Empty);
    }

    private async Task<Result<List<TraceabilityProjectDto>, AppError>> Read(string? name)
    {
        try
        {
            // Ordering by Id keeps results stable between calls, and the projection runs inside
            // the query, so only the three mapped columns are read.
            var projects = await _context.TraceabilityProjects.AsNoTracking()
                .Where(p => name == null || p.Name.Contains(name))
                .OrderBy(p => p.Id)
                .Select(p => new TraceabilityProjectDto { Id = p.Id, Name = p.Name, Description = p.Description })
                .ToListAsync();
            return Result<List<TraceabilityProjectDto>, AppError>.Success(projects);
        }
        catch (Exception ex)
        {
            return Result<List<TraceabilityProjectDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }
}
