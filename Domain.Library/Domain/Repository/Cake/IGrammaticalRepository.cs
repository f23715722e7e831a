using Cake.Next.Domain.Core;
using Domain.Dto.Cake;

namespace Domain.Repository.Cake;

/// <summary>
/// The grammaticals of the repository.
/// </summary>
public interface IGrammaticalRepository
{
    /// <summary>
    /// The grammaticals that may name a trace between two workproducts.
    /// </summary>
    Task<Result<List<GrammaticalDto>, AppError>> GetTraceabilityGrammaticals();
}
