using System.Collections.Generic;
using Cake.Engine;

namespace Cake.Indexer
{
    /// <summary>
    /// The switches of one indexing configuration: what the indexer generates (relationships,
    /// occurrences, metas, unclassified terms), how it treats numbers and accents, and which word
    /// types it formalizes (ClassifiableTags).
    /// </summary>
    public partial class IndexerConfiguration
    {
        /// <summary>
        /// The default configuration: relationships, occurrences and metas are generated, and nouns,
        /// verbs, numbers and unclassified nouns are formalized.
        /// </summary>
        public IndexerConfiguration(CAKEEngine Engine)
        {
            this.Engine = Engine;
            this.Name = "Default";
            this.GenerateRSHPs = true;
            this.GenerateOccurrences = true;
            this.GenerateMetas = true;
            this.GenerateRSHPsBetweenSameSide = false;
            this.GenerateOccurrencesForCompoundTerms = false;
            this.GenerateUnclassifiedTerms = false;
            this.PriorizeRSHP_Type_From_Verb = true;
            this.UseGenericNumbersInsteadOfNumbers = false;
            this.Disambiguation_LaunchExternalDisambiguation = false;
            this.AcceptSomeUnionWordsInPhraseIdentificator = false;
            this.RemoveAccents = false;
            this.UseHPIA = false;
            this.Log_Type = Log_TypeV6.NO_Log;
            this.ClassifiableTags = new HashSet<int>();
            if (Engine != null)
            {
                foreach (Term_Tag tag in new[] { Engine.NounType, Engine.VerbType, Engine.NumberType, Engine.Unclassified_NounType })
                {
                    ClassifiableTags.Add(tag.InternalCode);
                }
            }
        }

        public CAKEEngine Engine { get; private set; }

        public int InternalCode { get; set; }

        public string Name { get; set; }

        public Log_TypeV6 Log_Type { get; set; }

        public bool GenerateRSHPs { get; set; }

        public bool GenerateOccurrences { get; set; }

        public bool GenerateOccurrencesForCompoundTerms { get; set; }

        public bool GenerateMetas { get; set; }

        public bool GenerateRSHPsBetweenSameSide { get; set; }

        /// <summary>
        /// Words that are not in the vocabulary become new terms when they take part in a relationship.
        /// </summary>
        public bool GenerateUnclassifiedTerms { get; set; }

        public bool PriorizeRSHP_Type_From_Verb { get; set; }

        /// <summary>
        /// Every number is indexed as the engine's one generic number term.
        /// </summary>
        public bool UseGenericNumbersInsteadOfNumbers { get; set; }

        public bool Disambiguation_LaunchExternalDisambiguation { get; set; }

        public bool AcceptSomeUnionWordsInPhraseIdentificator { get; set; }

        public bool RemoveAccents { get; set; }

        /// <summary>
        /// Patterns are pre-filtered by HPIA (from the word types of the phrase) before they are matched.
        /// </summary>
        public bool UseHPIA { get; set; }

        /// <summary>
        /// The user formalization that runs for every pattern occurrence; null when none.
        /// </summary>
        public Formalization Formalization { get; set; }

        /// <summary>
        /// The codes of the word types whose words are formalized as occurrences and KEs.
        /// </summary>
        public HashSet<int> ClassifiableTags { get; private set; }

        /// <summary>
        /// The configuration stored with the given index (Save stores it in the engine as an AI of type
        /// Indexer). When the engine stores none with that index, the default configuration, numbered
        /// with the index.
        /// </summary>
        public static IndexerConfiguration Load(CAKEEngine Engine, byte Index, out int ConfigurationId)
        {
            IndexerConfiguration result = new IndexerConfiguration(Engine);
            result.InternalCode = Index;
            AI stored;
            if (Engine != null && Engine.AIs.TryGetValue(Index, out stored) && stored.Type == Cake.Engine.Enums.ConfigurationType.Indexer)
            {
                result.Name = stored.Name;
                stored.RestoreParameters(result);
            }
            ConfigurationId = result.InternalCode;
            return result;
        }

        public void Dispose()
        {
            ClassifiableTags.Clear();
            Engine = null;
        }
    }
}
