using Quarinor.Face.Authoring;
using Cake.Utilities;

namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthorTextOutput class
    /// </summary>
    public  class RatAuthorTextOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthorTextOutput() { }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthorTextOutput(string sessionId) : 
            base(sessionId) { }

        /// <summary>
        /// Gets or sets the current matching state
        /// </summary>
        public MatchingState MatchingState { get; set; }
        /// <summary>
        /// Gets or sets the matched path
        /// </summary>
        public string MatchedPath { get; set; }

        /// <summary>
        /// Gets or sets the already matched patterns
        /// </summary>
        public MatchedPattern[] MatchedPatterns { get; set; }

        /// <summary>
        /// Gets or sets the ongoing matched patterns
        /// </summary>
        public MatchingPattern[] MatchingPatterns { get; set; }

        /// <summary>
        /// Gets or sets the next possible elements
        /// </summary>
        public PossibleElement[] NextPossibleElements { get; set; }

        /// <summary>
        /// Gets or sets the possible misspelled terms
        /// </summary>
        public ExtendedLocatedString[] Misspelling { get; set; }

        /// <summary>
        /// Gets or sets the next possible terms
        /// </summary>
        public string[] NextPossibleTerms { get; set; }


        /// <summary>
        /// Gets or sets de next possible terms with level
        /// </summary>
        public TermsAssistantItem[] NextPossibleTermsAdvanced { get; set; }

        /// <summary>
        /// Gets or sets the textprocessed including codes.
        /// </summary>
        public string V1 { get; set; }
    }
}
