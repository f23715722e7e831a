using Cake.Engine;
using Quarinor.IndividualMetrics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// Follows a text through the slots of a pattern. A slot takes its fixed text (NameRestriction),
    /// the name of its term (TermRestriction), a term of its tag or below (TermTagRestriction), or
    /// any one word when it has no restriction. Words are compared lower case.
    /// </summary>
    internal partial class PatternMatcher
    {
        private static readonly char[] SEPARATORS = { ' ', '\t', '\r', '\n' };
        private static readonly char[] PUNCTUATION = { '.', ',', ';', ':', '!', '?', '(', ')', '"', '\'' };

        private readonly TermGroups _terms;

        internal PatternMatcher(TermGroups terms)
        {
            _terms = terms;
        }

        internal static string[] Words(string text)
        {
            return (text ?? String.Empty).Split(SEPARATORS, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim(PUNCTUATION).ToLowerInvariant())
                .Where(w => w.Length > 0)
                .ToArray();
        }

        /// <summary>
        /// The best way the words follow the pattern: complete first, then the beginning that fills
        /// most slots; null when they don't follow it.
        /// </summary>
        internal PatternMatch Match(Pattern pattern, string[] words)
        {
            List<Pattern_SLOT> slots = Slots(pattern);
            int best = Follow(slots, 0, words, 0);
            if (best < 0)
            {
                return null;
            }
            return best == slots.Count + 1
                ? new PatternMatch(pattern, true, slots.Count, slots.Count)
                : new PatternMatch(pattern, false, best, slots.Count);
        }

        /// <summary>
        /// The words or phrases that may fill a slot and begin with a prefix (lower case).
        /// </summary>
        internal IEnumerable<string> Possibilities(Pattern_SLOT slot, string prefix)
        {
            IEnumerable<string> names;
            if (!String.IsNullOrWhiteSpace(slot.NameRestriction))
            {
                names = new[] { slot.NameRestriction.ToLowerInvariant() };
            }
            else if (slot.TermRestriction != null)
            {
                names = new[] { (slot.TermRestriction.Name ?? String.Empty).ToLowerInvariant() };
            }
            else if (slot.TermTagRestriction != null)
            {
                names = _terms.GetTermsOfTag(slot.TermTagRestriction).Select(t => t.Name.ToLowerInvariant());
            }
            else
            {
                names = new string[0];
            }
            return names.Where(n => n.Length > 0 && n.StartsWith(prefix ?? String.Empty, StringComparison.Ordinal)).Distinct();
        }

        internal static List<Pattern_SLOT> Slots(Pattern pattern)
        {
            return pattern?.Pattern_SLOTs?.Where(s => s != null).ToList() ?? new List<Pattern_SLOT>();
        }

        /// <summary>
        /// slots.Count + 1 when the words from 'word' on fill the slots from 'slot' on exactly;
        /// the index of the next slot to fill when the words run out first; -1 when they don't fit.
        /// </summary>
        private int Follow(List<Pattern_SLOT> slots, int slot, string[] words, int word)
        {
            if (word == words.Length)
            {
                return slot == slots.Count ? slots.Count + 1 : slot;
            }
            if (slot == slots.Count)
            {
                return -1;
            }
            int best = -1;
            foreach (int length in Lengths(slots[slot], words, word))
            {
                int result = length == 0 ? slot : Follow(slots, slot + 1, words, word + length);
                if (result > best)
                {
                    best = result;
                }
            }
            return best;
        }

        /// <summary>
        /// Numbers of words from 'word' on that fill a slot; 0 when the words end inside the slot's
        /// fixed text.
        /// </summary>
        private IEnumerable<int> Lengths(Pattern_SLOT slot, string[] words, int word)
        {
            string fixedText = !String.IsNullOrWhiteSpace(slot.NameRestriction) ? slot.NameRestriction
                : slot.TermRestriction != null ? slot.TermRestriction.Name : null;
            if (fixedText != null)
            {
                string[] fixedWords = Words(fixedText);
                int common = 0;
                while (common < fixedWords.Length && word + common < words.Length && words[word + common] == fixedWords[common])
                {
                    common++;
                }
                if (common == fixedWords.Length)
                {
                    yield return common;
                }
                else if (word + common == words.Length && common > 0)
                {
                    yield return 0;
                }
            }
            else if (slot.TermTagRestriction != null)
            {
                for (int length = Math.Min(_terms.MaxWordsInATerm, words.Length - word); length >= 1; length--)
                {
                    if (_terms.GetTerms(String.Join(" ", words, word, length)).Any(t => TermGroups.IsOfTag(t, slot.TermTagRestriction)))
                    {
                        yield return length;
                    }
                }
            }
            else
            {
                yield return 1;
            }
        }
    }
}
