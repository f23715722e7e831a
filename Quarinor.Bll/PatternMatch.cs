using Cake.Engine;

namespace Quarinor.Bll
{
    /// <summary>
    /// How a text follows one pattern: whole (Complete), as a beginning, or not at all.
    /// </summary>
    internal partial class PatternMatch
    {
        internal PatternMatch(Pattern pattern, bool complete, int filledSlots, int totalSlots)
        {
            Pattern = pattern;
            Complete = complete;
            FilledSlots = filledSlots;
            TotalSlots = totalSlots;
        }

        internal Pattern Pattern { get; }

        internal bool Complete { get; }

        /// <summary>
        /// Slots the text fills; for a beginning, the index of the next slot to fill.
        /// </summary>
        internal int FilledSlots { get; }

        internal int TotalSlots { get; }
    }
}
