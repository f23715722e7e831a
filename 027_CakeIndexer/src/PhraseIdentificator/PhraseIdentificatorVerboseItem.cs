using System.Collections.Generic;

namespace Cake.Indexer.PhraseIdentificator
{
    /// <summary>
    /// What the phrase identificator did with one chain of tokens (for its verbose output).
    /// </summary>
    public class PhraseIdentificatorVerboseItem
    {
        public string IncomingText { get; set; }

        public string IncomingTextAfterCheckingAccents { get; set; }

        public string NormalizedText { get; set; }

        public HashSet<string> NormalizedCandidates { get; set; }

        public string ChainToCheckInDictionary { get; set; }

        public bool FoundInDictionary { get; set; }

        public bool AcceptStopWords { get; set; }

        public string ValidInputInfoToIgnore { get; set; }

        public string Term_FinalDictionaryEntry { get; set; }

        public bool Term_SkippedTokenBecauseOfStopWord { get; set; }

        public string Term_SkippedTokenBecauseOfStopWordInfo { get; set; }

        public override string ToString()
        {
            return string.Format("{0} -> {1} ({2})", IncomingText, NormalizedText, FoundInDictionary);
        }
    }
}
