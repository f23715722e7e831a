namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// Result of the authoring analysis.
/// </summary>
public class AuthoringResultDto
{
    /// <summary>
    /// Path that matched.
    /// </summary>
    public string MatchedPath { get; set; }

    /// <summary>
    /// Pattern matches found.
    /// </summary>
    public Quarinor.Face.Authoring.MatchedPattern[] MatchedPatterns { get; set; }

    /// <summary>
    /// Next possible elements.
    /// </summary>
    public Quarinor.Face.Authoring.PossibleElement[] NextPossibleElements { get; set; }

    /// <summary>
    /// Next possible terms.
    /// </summary>
    public Quarinor.Face.Authoring.TermsAssistantItem[] NextPossibleTerms { get; set; }

    /// <summary>
    /// Patterns that are being matched.
    /// </summary>
    public Quarinor.Face.Authoring.MatchingPattern[] MatchingPatterns { get; set; }

    /// <summary>
    /// Matching state.
    /// </summary>
    public Quarinor.Face.Authoring.MatchingState MatchingState { get; set; }
}
