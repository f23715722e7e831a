using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Model.Cake;
using Domain.Services.Mappeable;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Mappeable;

/// <summary>
/// The lite search over AppDbContext: artifacts whose name, code or description contains the text.
/// </summary>
public class SearchService : ISearchService
{
    private readonly AppDbContext _context;

    public SearchService(AppDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Artifacts carry no module here, so the module access levels do not narrow the result.
    /// </summary>
    public async Task<Result<List<Artifact>, AppError>> SearchWorkproducts(string text, int maxResults, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var pattern = "%" + text + "%";
        var artifacts = await _context.Artifacts.AsNoTracking()
            .Include(a => a.ArtifactType)
            .Where(a => EF.Functions.Like(a.Name!, pattern) || EF.Functions.Like(a.CodeInSource!, pattern) || EF.Functions.Like(a.Description!, pattern))
            .OrderBy(a => a.Cod_artifact)
            .Take(maxResults)
            .ToListAsync();
        if (artifacts.Count == 0)
            return Result<List<Artifact>, AppError>.Failure(new AppError("NotFound", $"No workproduct matches '{text}'."));
        return Result<List<Artifact>, AppError>.Success(artifacts);
    }
}
