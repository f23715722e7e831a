using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Model.Cake;

namespace Domain.Services.Mappeable;

/// <summary>
/// The lite search: a wildcard search over the stored workproducts (artifacts) in the database.
/// </summary>
public interface ISearchService
{
    Task<Result<List<Artifact>, AppError>> SearchWorkproducts(string text, int maxResults, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
