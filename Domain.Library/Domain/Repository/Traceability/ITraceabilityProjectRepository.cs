using Cake.Next.Domain.Core;
using Domain.Dto.Traceability;

namespace Domain.Repository.Traceability;

public interface ITraceabilityProjectRepository
{
    Task<Result<List<TraceabilityProjectDto>, AppError>> GetTraceabilityProjects();

    /// <summary>
    /// The projects whose name holds the text.
    /// </summary>
    Task<Result<List<TraceabilityProjectDto>, AppError>> GetTraceabilityProjectsByName(string name);
}
