using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Suggestion
    {
        /// <summary>
        /// What the suggestion is about (the type byte it is stored with).
        /// </summary>
        public SuggestionType SuggestionType
        {
            get { return (SuggestionType)Type; }
        }

        /// <summary>
        /// True once the suggestion has been answered (approved or rejected).
        /// </summary>
        public bool IsResolved
        {
            get { return Status != SuggestionStatus.Suggested; }
        }
    }
}
