using Domain.Repository.Artifacts;

namespace Infrastructure.RepositoryImplementation.Artifacts;

/// <summary>
/// The artifacts of the repository database.
/// </summary>
public class ArtifactRepository : IArtifactRepository
{
}
