using System;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A suggestion is an element of the engine: its kind, what it asks for its term, the suggested pattern or
    /// special-sentence type, the author's description, and the reviewer's status and answer.
    /// </summary>
    public partial class Suggestion : CAKEElement
    {
        /// <summary>
        /// The suggestion's kind, as a byte of SuggestionType.
        /// </summary>
        public byte Type { get; set; }

        public SuggestionAction SuggestedAction { get; set; }

        public SuggestionStatus Status { get; set; }

        public string Description { get; set; }

        public string Answer { get; set; }

        public DateTime AnswerDate { get; set; }

        public User Author { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The pattern text a pattern suggestion proposes.
        /// </summary>
        public string PatternSuggestion { get; set; }

        /// <summary>
        /// The special-sentence type a special-sentence suggestion is for.
        /// </summary>
        public int WorkProductID { get; set; }
    }
}
