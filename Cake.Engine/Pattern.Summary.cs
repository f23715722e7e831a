using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Pattern
    {
        /// <summary>
        /// Whether a reviewer has checked the pattern.
        /// </summary>
        public bool Revised { get; set; }

        /// <summary>
        /// A mark the authors set on patterns to come back to.
        /// </summary>
        public bool Flag { get; set; }

        public SummaryType Summary_Type { get; set; }

        /// <summary>
        /// The pattern's place in the summary (0 when not in it).
        /// </summary>
        public int Summary_Order { get; set; }

        public ParagraphPatternKind ParagraphPattern { get; set; }
    }
}
