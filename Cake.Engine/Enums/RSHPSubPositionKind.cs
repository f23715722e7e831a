namespace Cake.Engine.Enums
{
    public enum RSHPSubPositionKind
    {
        SLOT,
        TERM,
        SEMANTICS,
        ROLE,
        POSITION,
        CONCEPT_ORDER
    }
}
