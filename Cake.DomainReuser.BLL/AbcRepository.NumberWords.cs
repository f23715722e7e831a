using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class AbcRepository
    {
        /// <summary>
        /// The number words (English) the words-to-numbers module reads from the engine's rules of class
        /// British: B the word, A its value; the multipliers (hundred, thousand, million) run iteratively.
        /// </summary>
        private static readonly string[] NumberWords =
        {
            "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve",
            "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen"
        };

        private static readonly string[] TensWords = { "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

        private static readonly KeyValuePair<string, int>[] MultiplierWords =
        {
            new KeyValuePair<string, int>("hundred", 100), new KeyValuePair<string, int>("thousand", 1000), new KeyValuePair<string, int>("million", 1000000)
        };

        /// <summary>
        /// Whether the engine holds the number words the words-to-numbers module needs (every one of them).
        /// </summary>
        public bool ValidateExistsAbcsInEngine()
        {
            HashSet<string> words = new HashSet<string>(Engine.Abcs.Values
                .Where(abc => abc.C == (int)ABCTypes.British && abc.State != CAKEElementState.Deleted)
                .Select(abc => abc.B), StringComparer.OrdinalIgnoreCase);
            return AlgorithmWords().All(word => words.Contains(word.Key));
        }

        /// <summary>
        /// Adds the number words the engine lacks; false (with the error) when adding one fails.
        /// </summary>
        public bool CreateABCsForAlgorithm(ref string error)
        {
            try
            {
                HashSet<string> words = new HashSet<string>(Engine.Abcs.Values
                    .Where(abc => abc.C == (int)ABCTypes.British && abc.State != CAKEElementState.Deleted)
                    .Select(abc => abc.B), StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, int> word in AlgorithmWords().Where(w => !words.Contains(w.Key)))
                {
                    bool multiplier = MultiplierWords.Any(m => m.Key == word.Key);
                    InsertAbc((int)ABCTypes.British, word.Value.ToString(CultureInfo.InvariantCulture), word.Key, null, word.Key, multiplier);
                }
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        private static IEnumerable<KeyValuePair<string, int>> AlgorithmWords()
        {
            return NumberWords.Select((word, value) => new KeyValuePair<string, int>(word, value))
                .Concat(TensWords.Select((word, index) => new KeyValuePair<string, int>(word, (index + 2) * 10)))
                .Concat(MultiplierWords);
        }
    }
}
