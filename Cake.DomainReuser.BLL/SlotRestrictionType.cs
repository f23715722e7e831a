namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What restricts a pattern slot.
    /// </summary>
    public enum SlotRestrictionType
    {
        Text,
        Term,
        Tag,
        SemanticCluster,
        SemanticAndTermTag,
        Pattern,
        NoRestriction
    }
}
