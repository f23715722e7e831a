namespace Domain.Repository.Cake.Ontology;

/// <summary>
/// The terms of the engine's ontology.
/// </summary>
public interface ITermRepository
{
}
