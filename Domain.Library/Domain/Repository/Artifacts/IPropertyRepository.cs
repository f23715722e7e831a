using Cake.Next.Domain.Core;
using Domain.Dto.Cake;

namespace Domain.Repository.Artifacts;

/// <summary>
/// The named property values of the artifacts.
/// </summary>
public interface IPropertyRepository
{
    /// <summary>
    /// Sets the property (creating it when the artifact has none of that name) to "True" or "False".
    /// </summary>
    Task<Result<PropertyDto, AppError>> SetBooleanPropertyValue(string propertyName, int artifactId, bool value);

    /// <summary>
    /// Adds the entry at the end of the property's change log; the property must exist.
    /// </summary>
    Task<Result<PropertyDto, AppError>> AppendHistoryPropertyValue(string propertyName, int artifactId, string entry);

    Task<Result<PropertyDto, AppError>> GetProperty(string propertyName, int artifactId);
}
