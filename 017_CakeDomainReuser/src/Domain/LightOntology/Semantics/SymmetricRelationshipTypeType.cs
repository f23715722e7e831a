namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    /// <summary>
    /// Which relationship types a semantics screen lists (the main window's ribbon offers the three).
    /// </summary>
    public enum SymmetricRelationshipTypeType
    {
        AllTypes,
        Symmetric,
        Asymmetric
    }
}
