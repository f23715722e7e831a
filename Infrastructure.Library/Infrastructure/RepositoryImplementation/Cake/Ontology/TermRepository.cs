using Domain.Repository.Cake.Ontology;

namespace Infrastructure.RepositoryImplementation.Cake.Ontology;

/// <summary>
/// The terms of the engine's ontology.
/// </summary>
public class TermRepository : ITermRepository
{
}
