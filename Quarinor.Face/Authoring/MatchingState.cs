namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// How far a text matches the patterns it is authored against.
    /// </summary>
    public enum MatchingState
    {
        /// <summary>Nothing was assessed yet.</summary>
        Unknown = 0,
        /// <summary>No text was sent.</summary>
        NoSent,
        /// <summary>The text matches no pattern, not even as a beginning.</summary>
        UNRECOGNIZED,
        /// <summary>The text is the beginning of at least one pattern.</summary>
        PartiallyMatched,
        /// <summary>The text matches a whole pattern.</summary>
        Matched,
        Unmatched = UNRECOGNIZED
    }
}
