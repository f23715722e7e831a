using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether this engine is the one the knowledge manager works on (not one loaded to compare with it).
        /// </summary>
        public bool IsConnectedInKM { get; set; }

        /// <summary>
        /// Whether the program runs as its IMOLA variant (users with privileges, languages on words); the host sets it.
        /// </summary>
        public static bool IsImola { get; set; }

        /// <summary>
        /// The relationship type that links a general term to its specific ones (the thesaurus' hierarchy), made with the engine.
        /// </summary>
        public SemanticItem Semantics_GeneralizationSpecialization { get; set; }

        /// <summary>
        /// The tags for verbs, adjectives and adverbs not classified further (as Unclassified_NounType for nouns);
        /// null when the engine has none.
        /// </summary>
        public Term_Tag Unclassified_VerbType { get; set; }

        public Term_Tag Unclassified_AdjectiveType { get; set; }

        public Term_Tag Unclassified_AdverbType { get; set; }

        /// <summary>
        /// Whether the term is in the domain's semantic model.
        /// </summary>
        public bool SCM_TermBelongsToSCM(Term term)
        {
            return term != null && term.BelongsToSCM;
        }

        /// <summary>
        /// The semantic item with that name (case ignored); null if none.
        /// </summary>
        public SemanticItem SemanticItem(string Name)
        {
            return Semantics.Values.FirstOrDefault(item => string.Compare(item.Name, Name, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        /// <summary>
        /// A code (JC) no semantic item holds yet: one above the highest.
        /// </summary>
        public int GetNewJcForSemantic()
        {
            return Semantics.Values.Select(item => item.JC).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Saves the engine's changes and commits them.
        /// </summary>
        public void Save()
        {
            Save(true);
        }
    }
}
