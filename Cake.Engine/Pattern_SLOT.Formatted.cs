namespace Cake.Engine
{
    public partial class Pattern_SLOT
    {
        /// <summary>
        /// The slot as the screens show it, by its restriction: a sub-pattern by its description, a term by its
        /// name and tag, a semantic with or without its term tag, a term tag; else the name restriction's text.
        /// </summary>
        public string GetFormattedString()
        {
            if (PatternRestriction != null)
                return PatternRestriction.DescriptionFormat;
            if (TermRestriction != null)
                return TermRestriction.GetFormattedNormalizedName() + " - " + TermRestriction.TermTagDescriptionFormat;
            if (SemanticRestriction != null)
                return TermTagRestriction != null ? SemanticRestriction.NameFormat + " - " + TermTagRestriction.DescriptionFormat : SemanticRestriction.NameFormat;
            if (TermTagRestriction != null)
                return TermTagRestriction.DescriptionFormat;
            return NameRestriction;
        }

        /// <summary>
        /// The artifact of additional information given to the slot (metaproperties a generated text uses for
        /// it); null when it has none.
        /// </summary>
        public Artifact Artifact { get; set; }
    }
}
