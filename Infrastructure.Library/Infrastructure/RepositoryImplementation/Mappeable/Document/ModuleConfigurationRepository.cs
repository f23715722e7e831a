using Domain.Repository.Mappeable.Document;

namespace Infrastructure.RepositoryImplementation.Mappeable.Document;

/// <summary>
/// The configurations of the modules (their patterns and pattern groups, their mappings).
/// </summary>
public class ModuleConfigurationRepository : IModuleConfigurationRepository
{
}
