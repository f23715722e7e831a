using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term's KEs in the domain's semantic model: those of the domain artifact, alone or in its relationships.
        /// </summary>
        public List<KE> MyKEsInSCM()
        {
            Artifact domain = Engine.DomainArtifact;
            return domain.KEs.Concat(domain.RSHPs.SelectMany(rshp => rshp.KEs))
                .Where(ke => ke.Term == this)
                .ToList();
        }

        /// <summary>
        /// The term's normalized name as the screens show it.
        /// </summary>
        public string GetFormattedNormalizedName()
        {
            return NormalizedNameFormat;
        }

        /// <summary>
        /// The description of the term's tag as the screens show it; empty without a tag.
        /// </summary>
        public string TermTagDescriptionFormat
        {
            get { return Kind != null ? Kind.DescriptionFormat : string.Empty; }
        }

        /// <summary>
        /// Whether the term is in the domain's semantic model (it has KEs there).
        /// </summary>
        public bool BelongsToSCM
        {
            get { return MyKEsInSCM().Count > 0; }
        }

        /// <summary>
        /// Whether these clusters differ from the term's.
        /// </summary>
        public bool HasChangesInClusters(HashSet<SemanticItem> clusters)
        {
            return !(Clusters ?? new HashSet<SemanticItem>()).SetEquals(clusters ?? new HashSet<SemanticItem>());
        }

        /// <summary>
        /// Whether a word of the term may change its gender (or number) when it is normalized.
        /// </summary>
        public bool AllowChangeGender { get; set; } = true;

        public bool AllowChangeNumber { get; set; } = true;

        /// <summary>
        /// Whether the term is kept in step with the repository it came from.
        /// </summary>
        public bool Synchronize { get; set; }

        /// <summary>
        /// The statistics of the term in the application's base corpus: the corpus size (documents), the
        /// document frequency (per million documents), the term frequency and their product.
        /// </summary>
        public long App_BaseCorpus { get; set; }

        public long DF { get; set; }

        public double DF_Double
        {
            get { return DF / 1000000.0; }
        }

        public double TF { get; set; }

        public double TFxDF { get; set; }

        /// <summary>
        /// The thesaurus notes of the term.
        /// </summary>
        public string ScopeNote { get; set; }

        public string HistoryNote { get; set; }

        public string Sources { get; set; }

        public string ClassificationCode { get; set; }

        /// <summary>
        /// The user's flags on the term and whether it has been revised.
        /// </summary>
        public bool Flag1 { get; set; }

        public bool Flag2 { get; set; }

        public bool Flag3 { get; set; }

        public bool Revised { get; set; }

        /// <summary>
        /// Puts the term in the cluster (once).
        /// </summary>
        public void Add_Cluster_To_List(SemanticItem Cluster)
        {
            AddCluster(Cluster);
        }
    }
}
