using System;
using System.Collections.Generic;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private TermTagsRepository termTags;
        private SemanticRepository semantic;
        private AffixesRepository affixes;
        private SubstitutesRepository substitutes;
        private RulesRepository rules;
        private SubstituteExceptionRepository substituteException;
        private PatternsRepository patterns;
        private RshpsRepository rshps;
        private LanguagesRepository languages;

        /// <summary>
        /// The engine's term tags.
        /// </summary>
        public TermTagsRepository TermTags
        {
            get { return termTags ?? (termTags = new TermTagsRepository(Engine)); }
        }

        /// <summary>
        /// The engine's clusters and relationship types.
        /// </summary>
        public SemanticRepository Semantic
        {
            get { return semantic ?? (semantic = new SemanticRepository(Engine)); }
        }

        /// <summary>
        /// The engine's stemming affixes.
        /// </summary>
        public AffixesRepository Affixes
        {
            get { return affixes ?? (affixes = new AffixesRepository(Engine)); }
        }

        /// <summary>
        /// The engine's stemming substitutes.
        /// </summary>
        public SubstitutesRepository Substitutes
        {
            get { return substitutes ?? (substitutes = new SubstitutesRepository(Engine)); }
        }

        /// <summary>
        /// The engine's stemming rules.
        /// </summary>
        public RulesRepository Rules
        {
            get { return rules ?? (rules = new RulesRepository(Engine)); }
        }

        /// <summary>
        /// The exceptions of the engine's stemming substitutes.
        /// </summary>
        public SubstituteExceptionRepository SubstituteException
        {
            get { return substituteException ?? (substituteException = new SubstituteExceptionRepository(Engine)); }
        }

        /// <summary>
        /// The engine's inference rules (patterns).
        /// </summary>
        public PatternsRepository Patterns
        {
            get { return patterns ?? (patterns = new PatternsRepository(Engine)); }
        }

        /// <summary>
        /// The relationships of the engine's artifacts.
        /// </summary>
        public RshpsRepository Rshps
        {
            get { return rshps ?? (rshps = new RshpsRepository(Engine)); }
        }

        /// <summary>
        /// The engine's languages.
        /// </summary>
        public LanguagesRepository Languages
        {
            get { return languages ?? (languages = new LanguagesRepository(Engine)); }
        }

        /// <summary>
        /// Whether the engine holds changes not saved yet to its repository; an engine without a repository
        /// has nowhere to save them.
        /// </summary>
        public bool ChangesInEngine()
        {
            HashSet<string> modifiedFacets = new HashSet<string>();
            return Connections != null && Engine.HasEngineChangedSinceLastReset(ref modifiedFacets);
        }

        /// <summary>
        /// The engine works on Japanese texts (its working language is Japanese).
        /// </summary>
        public bool IsJapanese
        {
            get { return Engine != null && Engine.WorkingLanguage != null && Engine.WorkingLanguage == Engine.JapaneseLanguage; }
        }

        /// <summary>
        /// Builds the indexer again over the engine as it is now (after terms or tags changed), with the same
        /// indexing configuration. Without an indexer there is nothing to rebuild. On failure the old indexer
        /// stays, the exception is handed back and false is returned.
        /// </summary>
        public bool ReCreateIndexer(out Exception exception)
        {
            exception = null;
            if (Indexer == null)
            {
                return true;
            }
            try
            {
                Cake.Indexer.Indexer indexer = new Cake.Indexer.Indexer(Engine, IndexerConfiguration ?? Indexer.IndexConfiguration);
                Cake.Indexer.Indexer old = Indexer;
                Indexer = indexer;
                old.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }
}
