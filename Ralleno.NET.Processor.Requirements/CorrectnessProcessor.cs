using Quarinor.Face.Authoring;

namespace Ralleno.NET.Processor.Requirements
{
    /// <summary>
    /// Turns how a requirement text matches its patterns into its correctness: 1 when it matches a
    /// whole pattern, 0.5 when it only begins one, 0 when it matches none.
    /// </summary>
    public class CorrectnessProcessor
    {
        public const double CORRECT = 1.0;

        public const double PARTIALLY_CORRECT = 0.5;

        public const double NOT_CORRECT = 0.0;

        public double GetCorrectness(MatchingState matchingState)
        {
            switch (matchingState)
            {
                case MatchingState.Matched:
                    return CORRECT;
                case MatchingState.PartiallyMatched:
                    return PARTIALLY_CORRECT;
                default:
                    return NOT_CORRECT;
            }
        }
    }
}
