using Cake.Next.Domain.Core;
using Domain.Model.Cake;

namespace Domain.Repository.Artifact;

public interface IArtifactTypeRepository
{
    Task<Result<ArtifactType, AppError>> GetArtifactTypeByName(string name);

    Task<Result<ArtifactType, AppError>> CreateArtifactType(string name, int jc);
}
