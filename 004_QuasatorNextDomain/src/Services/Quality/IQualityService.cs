using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.Quality;

namespace Quasator.Next.Domain.Services.Quality;

/// <summary>
/// The quality of requirements through the session's Quarinor quality engine: the module set up on the session,
/// a text scored against its patterns and metrics, a workproduct's stored quality read back.
/// </summary>
public interface IQualityService
{
    Task<Result<bool, AppError>> InitializeQualityModule(BaseCakeSession session, int moduleId);

    Result<QualityResultDto, AppError> CalculateByText(BaseCakeSession session, string requirementText, int patternGroupId = -1, int patternId = -1, bool isOnlyAuthoring = false);

    Result<WorkproductQualityDto, AppError> GetExistingQualityById(BaseCakeSession session, string workproductInternalCode);
}
