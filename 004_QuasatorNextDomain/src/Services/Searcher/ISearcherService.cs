/*
 * Declares a synchronous search returning ElasticArtifactWithGroupsDto results, and an
 * asynchronous connection check wrapped in a Result.
 */
using Cake.Next.Domain.Core;
using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Models.SearchConfiguration;
using Quasator.Next.Domain.Dtos.Search;

namespace Quasator.Next.Domain.Services.Searcher;

/// <summary>
/// Semantic search over the artifacts index.
/// </summary>
public interface ISearcherService
{
    SearchResult<ElasticArtifactWithGroupsDto> Search(SearchConfiguration searchConfiguration);

    Task<Result<ConnectionCheckResult, AppError>> CheckConnectionAsync();
}
