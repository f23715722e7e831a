using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// Lookups of the engine's terms from a user's text.
    /// </summary>
    public static class CAKEEngineHelp
    {
        /// <summary>
        /// The candidate term of the language whose name is the text (accents aside when IgnoreAccents); null
        /// when none is. SignificantWords gets the positions of the text's words that are no stop words.
        /// </summary>
        public static Term GetCAKETerm(CAKEEngine Engine, string Text, Language Language, CakeIntegerDictionary<Term> Candidates, bool IgnoreAccents, ref int[] SignificantWords)
        {
            string name = CAKEEngine.NormalizeName(Text);
            if (Engine == null || string.IsNullOrEmpty(name))
            {
                SignificantWords = new int[0];
                return null;
            }
            string[] words = name.Split(' ');
            SignificantWords = Enumerable.Range(0, words.Length)
                .Where(i => !Engine.Term(words[i], true, false).Values.Any(term => term.Kind == Engine.StopWordType))
                .ToArray();
            IEnumerable<Term> candidates = Candidates != null ? Candidates.Values : Engine.Terms.Values;
            string key = IgnoreAccents ? Engine.RemoveAccents(name) : name;
            return candidates.FirstOrDefault(term => (Language == null || term.Language == Language)
                && (IgnoreAccents ? Engine.RemoveAccents(term.NormalizedName) : term.NormalizedName) == key);
        }
    }
}
