using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// The Japanese tokenizer: Japanese text has no spaces, so it is split by the longest term of
    /// the vocabulary that starts at each position (a character with no term is a token of its own).
    /// </summary>
    public class TokenizerJP_v2
    {
        private readonly CAKEEngine engine;

        public TokenizerJP_v2(CAKEEngine Engine)
        {
            this.engine = Engine;
        }

        public List<string> Tokenize(string Text)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(Text))
            {
                return result;
            }

            HashSet<string> names = new HashSet<string>(engine.Terms.Values.Select(t => t.NormalizedName).Where(n => !string.IsNullOrEmpty(n)));
            int maxLength = names.Count > 0 ? names.Max(n => n.Length) : 1;
            int position = 0;
            while (position < Text.Length)
            {
                int length = System.Math.Min(maxLength, Text.Length - position);
                while (length > 1 && !names.Contains(Text.Substring(position, length)))
                {
                    length--;
                }
                string token = Text.Substring(position, length);
                if (!string.IsNullOrWhiteSpace(token))
                {
                    result.Add(token);
                }
                position += length;
            }
            return result;
        }
    }
}
