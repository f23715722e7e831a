namespace Domain.Repository.Artifacts;

/// <summary>
/// The artifacts of the repository database.
/// </summary>
public interface IArtifactRepository
{
}
