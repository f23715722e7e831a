using System.Collections.Generic;
using Cake.Engine;
using Cake.Indexer.PhraseIdentificator;

namespace Cake.Indexer
{
    public partial class Indexer
    {
        /// <summary>
        /// Builds the phrase identificator's dictionary again from the engine's terms, keeping the trace of how
        /// the entries of that term were made (VerboseForTerm_LastDictionaryConstruction).
        /// </summary>
        public void ReCreatePhraseIdentificator(Term DebugTerm)
        {
            PhraseIdentificator.CreateDictionaryIdentifierTerms(DebugTerm, null, null, null);
        }

        /// <summary>
        /// The trace of the term of the last dictionary construction; null when none was asked for.
        /// </summary>
        public PhraseIdentificatorVerboseModel VerboseForTerm_LastDictionaryConstruction
        {
            get { return PhraseIdentificator.VerboseForTerm_LastDictionaryConstruction; }
        }

        /// <summary>
        /// Joins the compound terms of each sentence of the text, and returns the trace of every step (the
        /// steps of all sentences, in their order).
        /// </summary>
        public PhraseIdentificatorVerboseModel PerformPhraseIdentificationForVerbose(string Text)
        {
            PhraseIdentificatorVerboseModel result = new PhraseIdentificatorVerboseModel();
            foreach (List<InputInfo> sentence in TokenizeText(Text))
            {
                List<InputInfo> tokens = sentence;
                PhraseIdentificator.GeneratePhrases(ref tokens, true);
                if (PhraseIdentificator.VerboseForLastPhraseGeneration != null)
                {
                    foreach (PhraseIdentificatorVerboseItem item in PhraseIdentificator.VerboseForLastPhraseGeneration.Items)
                    {
                        result.AppendItem(item);
                    }
                }
            }
            return result;
        }
    }
}
