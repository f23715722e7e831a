using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Quality;

namespace Domain.Repository.Quality;

/// <summary>
/// The stored quality of the requirements of a module's block.
/// </summary>
public interface IQualityRepository
{
    Task<Result<List<RequisiteQualityDto>, AppError>> GetRequisitesQualityByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
