using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.SpellChecker;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The indexer's spell checker. Here, not in Cake.Indexer, since a namespace Cake.SpellChecker there would hide
    /// DevExpress' SpellChecker from the Cake.Utilities code built on the indexer (DevExpressSpellChecker).
    /// </summary>
    public static class IndexerSpellChecker
    {
        /// <summary>
        /// Spells the word against the vocabulary (the names of the engine's terms of its working language);
        /// false, with nothing done, when the configuration runs the spell checker neither before normalization
        /// nor after clarification. ResultsByDistance gets the candidates under their distance to the word (a
        /// letter added, dropped or changed, or two neighbours swapped, count one each): those within the
        /// accepted distance and those holding the accepted percentage of the word's n-grams. Output is the
        /// closest candidate within the accepted distance (the word itself when the vocabulary has it), with its
        /// SpellInfo and its term; the word as it came, with neither, when no candidate is that close.
        /// </summary>
        public static bool SpellWord(this Cake.Indexer.Indexer indexer, string Word, ref string Output, ref SpellInfo SpellInfo, ref Term RelatedTerm, ref CakeDictionary<int, SpellInfo> ResultsByDistance)
        {
            IndexerConfiguration configuration = indexer.IndexConfiguration;
            if (configuration == null || !(configuration.Spell_RunBeforeNormalization || configuration.Spell_RunAfterClarification))
            {
                return false;
            }
            string word = CAKEEngine.NormalizeName(Word) ?? string.Empty;
            List<string> grams = new List<string>();
            for (int i = 0; configuration.Spell_nGram > 0 && i + configuration.Spell_nGram <= word.Length; i++)
            {
                grams.Add(word.Substring(i, configuration.Spell_nGram));
            }
            Output = Word;
            SpellInfo = null;
            RelatedTerm = null;
            ResultsByDistance = new CakeDictionary<int, SpellInfo>();
            int closest = int.MaxValue;
            var vocabulary = indexer.Engine.Terms.Values
                .Where(t => t.State != CAKEElementState.Deleted && t.State != CAKEElementState.REMOVED && (t.Language == null || indexer.Engine.WorkingLanguage == null || t.Language == indexer.Engine.WorkingLanguage))
                .GroupBy(t => t.NormalizedName)
                .OrderBy(g => g.Key, StringComparer.Ordinal);
            foreach (var terms in vocabulary)
            {
                int distance = Distance(word, terms.Key);
                bool withinDistance = distance <= configuration.Spell_MaxAcceptedDistanceBetweenWords;
                if (withinDistance || (grams.Count > 0 && grams.Count(terms.Key.Contains) * 100 >= configuration.Spell_MinimumPercentageAcceptedGrams * grams.Count))
                {
                    SpellInfo candidate = new SpellInfo(terms.Key);
                    ResultsByDistance.Add(distance, candidate);
                    if (withinDistance && distance < closest)
                    {
                        closest = distance;
                        Output = terms.Key;
                        SpellInfo = candidate;
                        RelatedTerm = terms.OrderBy(t => t.InternalCode).First();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The edits (a letter added, dropped or changed, two neighbours swapped) that turn one word into the other.
        /// </summary>
        private static int Distance(string a, string b)
        {
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
            {
                for (int j = 0; j <= b.Length; j++)
                {
                    if (i == 0 || j == 0)
                    {
                        d[i, j] = i + j;
                        continue;
                    }
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                    }
                }
            }
            return d[a.Length, b.Length];
        }
    }
}
