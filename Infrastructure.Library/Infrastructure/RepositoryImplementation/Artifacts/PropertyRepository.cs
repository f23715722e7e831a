/*
 * Reads and writes one named property of an artifact, stored as a row keyed by artifact id and
 * property name. All three public methods find the row through Find, whose query is tracked, so
 * changes made to the returned entity are written by the following SaveChangesAsync. Only the
 * boolean setter creates a missing row; appending history to a missing property fails instead.
 * Results are copied into PropertyDto through ToDto.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Cake;
using Domain.Entity.Entities.Artifacts;
using Domain.Repository.Artifacts;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Artifacts;

/// <summary>
/// The named property values of the artifacts, over AppDbContext.
/// </summary>
public class PropertyRepository : IPropertyRepository
{
    private readonly AppDbContext _context;

    public PropertyRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<PropertyDto, AppError>> SetBooleanPropertyValue(string propertyName, int artifactId, bool value)
    {
        // The guard exists only on the setter: zero or negative ids and blank names are rejected
        // before any query runs.
        if (string.IsNullOrWhiteSpace(propertyName) || artifactId <= 0)
        {
            return Result<PropertyDto, AppError>.Failure(new AppError("ValidationError", "An artifact id and a property name are required."));
        }

        var property = await Find(propertyName, artifactId);
        if (property == null)
        {
            property = new ArtifactPropertyEntity { ArtifactId = artifactId, Name = propertyName };
            _context.ArtifactProperties.Add(property);
        }
        // Stores the text of bool.TrueString or bool.FalseString, replacing whatever value was
        // there.
        property.Value = value ? bool.TrueString : bool.FalseString;
        await _context.SaveChangesAsync();
        return Result<PropertyDto, AppError>.Success(ToDto(property));
    }

    public async Task<Result<PropertyDto, AppError>> AppendHistoryPropertyValue(string propertyName, int artifactId, string entry)
    {
        var property = await Find(propertyName, artifactId);
        if (property == null)
        {
            return NotFound(propertyName, artifactId);
        }
        // Plain concatenation: no separator is put between entries.
        property.History += entry;
        await _context.SaveChangesAsync();
        return Result<PropertyDto, AppError>.Success(ToDto(property));
    }

    public async Task<Result<PropertyDto, AppError>> GetProperty(string propertyName, int artifactId)
    {
        var property = await Find(propertyName, artifactId);
        return property == null ? NotFound(propertyName, artifactId) : Result<PropertyDto, AppError>.Success(ToDto(property));
    }

    /// <summary>
    /// The name comparison is exact, and if several rows match, the first one is used.
    /// </summary>
    private Task<ArtifactPropertyEntity?> Find(string propertyName, int artifactId)
        => _context.ArtifactProperties.FirstOrDefaultAsync(p => p.ArtifactId == artifactId && p.Name == propertyName);

    private static Result<PropertyDto, AppError> NotFound(string propertyName, int artifactId)
        => Result<PropertyDto, AppError>.Failure(new AppError("PropertyNotFound", $"Artifact {artifactId} has no property '{propertyName}'."));

    private static PropertyDto ToDto(ArtifactPropertyEntity property)
        => new() { ArtifactId = property.ArtifactId, Name = property.Name, Value = property.Value, History = property.History };
}
