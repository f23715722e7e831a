using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Special_Sentence
    {
        /// <summary>
        /// Whether both sets hold the same sentences (compared without regard to case; null sets count as empty).
        /// When not, the sentences only the first set holds come back in FirstDifferences and those only the second
        /// holds in SecondDifferences, one per line.
        /// </summary>
        public static bool AreThereTheSameSentenceTerms(HashSet<Special_Sentence> First, HashSet<Special_Sentence> Second, ref string FirstDifferences, ref string SecondDifferences)
        {
            HashSet<string> first = new HashSet<string>((First ?? new HashSet<Special_Sentence>()).Select(sentence => sentence.Sentence ?? string.Empty), StringComparer.CurrentCultureIgnoreCase);
            HashSet<string> second = new HashSet<string>((Second ?? new HashSet<Special_Sentence>()).Select(sentence => sentence.Sentence ?? string.Empty), StringComparer.CurrentCultureIgnoreCase);
            List<string> onlyInFirst = first.Where(sentence => !second.Contains(sentence)).ToList();
            List<string> onlyInSecond = second.Where(sentence => !first.Contains(sentence)).ToList();
            FirstDifferences = string.Join(Environment.NewLine, onlyInFirst);
            SecondDifferences = string.Join(Environment.NewLine, onlyInSecond);
            return onlyInFirst.Count == 0 && onlyInSecond.Count == 0;
        }
    }
}
