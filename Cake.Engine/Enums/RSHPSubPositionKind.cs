namespace Cake.Engine.Enums
{
    public enum RSHPSubPositionKind
    {
        SLOT,
        TERM,
        SEMANTICS,
        ROLE,
        POSITION,
        CONCEPT_ORDER,
        // The names the new-rule wizard's relationship editor (017) gives the kinds: the same slot, role and
        // semantic kinds, a side named by a term tag, and a side that takes anything of the sub-rule.
        Slot = SLOT,
        Role = ROLE,
        ExistingSemantic = SEMANTICS,
        Named = CONCEPT_ORDER + 1,
        Anything
    }
}
