namespace Cake.Utilities
{
    /// <summary>
    /// Regular expressions the screens match names against: EXPLICIT_SLOT_NAME, a metaproperty attribute that names a
    /// slot of the rule explicitly ("SLOT" and its number, e.g. SLOT1 or SLOT_2, any case), whose value the rule's slot
    /// gives when it matches (017's pattern metaproperties screen lets such attributes through its empty-value filter).
    /// </summary>
    public static class RegularExpressionConstants
    {
        public const string EXPLICIT_SLOT_NAME = @"^\s*(?i:SLOT)_?\d+\s*$";
    }
}
