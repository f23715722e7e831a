namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A metaproperty being set up on a pattern: the slots of the pattern that give its attribute or its value
    /// (instead of a fixed text), and whether that slot repeats.
    /// </summary>
    public partial class SlotRestrictionSetup_MetapropertyInfo
    {
        public SlotRestrictionSetup ATTRIBUTE_As_Pattern_SLOT { get; set; }

        public bool RepetitiveAttribute { get; set; }

        public SlotRestrictionSetup VALUE_As_Pattern_SLOT { get; set; }

        public bool RepetitiveValue { get; set; }
    }
}
