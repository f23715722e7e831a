using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A term of the vocabulary: its normalized name, word type (Kind), semantic clusters, and its
    /// place in the term hierarchy (parents) and among synonyms (head terms).
    /// </summary>
    public partial class Term : CAKEElement
    {
        public Term(CAKEEngine Engine, int InternalCode, string Name, Term_Tag Kind, Language Language)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
            this.Kind = Kind;
            this.Language = Language;
            this.Parents = new List<Term>();
            this.HeadTerms = new List<Term>();
        }

        public string Name { get; set; }

        /// <summary>
        /// The name as the indexer compares it: lower case, single spaced.
        /// </summary>
        public string NormalizedName
        {
            get { return CAKEEngine.NormalizeName(Name); }
            set { Name = value; }
        }

        public virtual string NormalizedNameFormat
        {
            get { return NormalizedName; }
            set { Name = value; }
        }

        public Term_Tag Kind { get; set; }

        public Language Language { get; set; }

        /// <summary>
        /// The semantic clusters of the term; null when it has none.
        /// </summary>
        public HashSet<SemanticItem> Clusters { get; set; }

        public SemanticItem SelectedCluster { get; set; }

        /// <summary>
        /// The relationship type that a verb term stands for.
        /// </summary>
        public SemanticItem RSHP_Type { get; set; }

        public GenderKind Gender { get; set; }

        public NumberKind Number { get; set; }

        public bool IsANegation { get; set; }

        public bool BelongsToDomain { get; set; }

        public List<Term> Parents { get; private set; }

        /// <summary>
        /// The terms this term is a synonym of.
        /// </summary>
        public List<Term> HeadTerms { get; private set; }

        public bool IsSynonym
        {
            get { return HeadTerms.Count > 0; }
        }

        public Term FirstHeadTerm()
        {
            return HeadTerms.Count > 0 ? HeadTerms[0] : null;
        }

        public void AddCluster(SemanticItem Cluster)
        {
            if (Clusters == null)
            {
                Clusters = new HashSet<SemanticItem>();
            }
            Clusters.Add(Cluster);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
