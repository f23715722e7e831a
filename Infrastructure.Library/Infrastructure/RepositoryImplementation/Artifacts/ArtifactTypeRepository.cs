/*
 * Looks up and creates artifact types in AppDbContext, returning each outcome as a Result. The
 * name lookup matches exactly and takes the first row found, and creation saves at once without
 * checking for an existing type of the same name.
 */
using Cake.Next.Domain.Core;
using Domain.Model.Cake;
using Domain.Repository.Artifact;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Artifacts;

public class ArtifactTypeRepository(AppDbContext context) : IArtifactTypeRepository
{
    public async Task<Result<ArtifactType, AppError>> GetArtifactTypeByName(string name)
    {
        var type = await context.ArtifactTypes.FirstOrDefaultAsync(t => t.Name == name);
        return type is null
            ? Result<ArtifactType, AppError>.Failure(new AppError("NotFound", $"Artifact type '{name}' not found."))
            : Result<ArtifactType, AppError>.Success(type);
    }

    public async Task<Result<ArtifactType, AppError>> CreateArtifactType(string name, int jc)
    {
        var type = new ArtifactType { Name = name, JC = jc };
        context.ArtifactTypes.Add(type);
        // Saving before returning means the returned entity carries any key the database
        // generates.
        await context.SaveChangesAsync();
        return Result<ArtifactType, AppError>.Success(type);
    }
}
