using System.Collections.Generic;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer
{
    /// <summary>
    /// The rest of an indexing configuration's parameters (the ones the indexer configuration form edits:
    /// log, tokenization, normalization, spell checking, disambiguation, words to numbers, phrase
    /// identification, patterns and formalization), and its storage in the engine as an AI of type Indexer.
    /// </summary>
    public partial class IndexerConfiguration
    {
        public int MaxWordLength { get; set; } = 50;

        public int MaxlengthOfTextThatAllowsLog { get; set; } = 100;

        public bool RunMisspellingIteratively { get; set; }

        public string SeparatorSymbols { get; set; } = DefaultSeparatorSymbols;

        /// <summary>
        /// The separator symbols a configuration starts with (and the form's reset button restores).
        /// </summary>
        public const string DefaultSeparatorSymbols = "-/_";

        public bool RunPreProcessRexExIteratively { get; set; }

        public bool SeparateCompoundTerms { get; set; }

        /// <summary>
        /// The code of the cluster whose simple terms are separated from compound words; 0 for none.
        /// </summary>
        public int ClusterContainingSimpleTermsToSeparate { get; set; }

        public HashSet<string> SeparatorChainsToRemoveFromCompoundTerms { get; private set; } = new HashSet<string>();

        public bool AutoGenerateSuggestionsFromNamedEntitiesIdentificationRules { get; set; }

        public bool AcceptOnlyCandidatesThatExistInBD { get; set; }

        public bool RunNormalizerPostProcess { get; set; }

        public bool DoNotNormalizeIfInputIsInVobabulary { get; set; }

        public bool Normalization_NormalizeAgainstPreviousUnclassifiedTerms { get; set; }

        public bool Normalization_UseNounNormalizationRulesForAdjectives { get; set; }

        public int Normalization_MinLengthOfWordToApplyNormalization { get; set; } = 2;

        /// <summary>
        /// One-based: 1, 2 or 3, the form's search types in order.
        /// </summary>
        public int Normalization_TypeOfSearch { get; set; } = 1;

        public bool LinkPrefixesOutputWithSufixesInput { get; set; }

        public bool LaunchAllRulesThatGenerateUnclassifiedTerms { get; set; }

        public string Disambiguation_ExternalAssembly { get; set; } = string.Empty;

        public string Disambiguation_ExternalClass { get; set; } = string.Empty;

        public string Disambiguation_ExternalMethod { get; set; } = string.Empty;

        public bool Normalization_RunPrefixes { get; set; }

        public bool Spell_RunBeforeNormalization { get; set; }

        public bool Spell_RunAfterClarification { get; set; }

        public short Spell_nGram { get; set; } = 3;

        public int Spell_MinimumPercentageAcceptedGrams { get; set; } = 60;

        public int Spell_MinimumLenghtSimilarityForShortWords { get; set; } = 80;

        public int Spell_MaxAcceptedDistanceBetweenWords { get; set; } = 1;

        public int Spell_MinNumOfWordsForSilence { get; set; } = 4;

        public string Spell_DictionaryNameAndPath { get; set; } = string.Empty;

        public bool WordToNumbersModuleEnabled_BeforePhraseIdentificator { get; set; }

        public bool WordToNumbersModuleEnabled_AfterPhraseIdentificator { get; set; }

        /// <summary>
        /// The code of the word type (the "of" preposition) that joins two nouns into one phrase; 0 for none.
        /// </summary>
        public int Term_Tag_ToConnectNouns { get; set; }

        public bool UseGenericDatesInsteadOfDates { get; set; }

        public bool GenerateOnlyRSHPsAndMetasFromParagraphPattern { get; set; }

        public bool ApplyComplexPatternsAtParagraphLevel { get; set; }

        public bool ApplyComplexPatternsAtDocumentLevel { get; set; }

        public bool PostProcess_Enabled { get; set; }

        /// <summary>
        /// Stores the configuration in its engine under its code (a new code when the engine has none of it
        /// yet) and gives back the stored AI; Load reads it back.
        /// </summary>
        public AI Save()
        {
            AI ai;
            if (InternalCode <= 0 || !Engine.AIs.TryGetValue((byte)InternalCode, out ai) || ai.Type != ConfigurationType.Indexer)
            {
                ai = Engine.AddAI(Name, ConfigurationType.Indexer);
                InternalCode = ai.InternalCode;
            }
            ai.Name = Name;
            ai.StoreParameters(this);
            return ai;
        }
    }
}
