namespace Domain.Repository.Mappeable.Document;

/// <summary>
/// The configurations of the modules (their patterns and pattern groups, their mappings).
/// </summary>
public interface IModuleConfigurationRepository
{
}
