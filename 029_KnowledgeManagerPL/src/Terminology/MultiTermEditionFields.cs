using System.Collections.Generic;
using Cake.Engine;
using Cake.Engine.Enums;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The values the multi-term editor applies to every term selected: a field left null keeps each term's own
    /// value.
    /// </summary>
    public class MultiTermEditionFields
    {
        public Term_Tag TermTag { get; set; }

        public Language Language { get; set; }

        public HashSet<SemanticItem> Clusters { get; set; }

        /// <summary>
        /// Whether the terms' clusters are replaced by Clusters.
        /// </summary>
        public bool AllowChangeClusters { get; set; }

        public SemanticItem RelationshipType { get; set; }

        public GenderKind? Gender { get; set; }

        public bool? AllowChangeGender { get; set; }

        public NumberKind? Number { get; set; }

        public bool? AllowChangeNumber { get; set; }

        public bool? Synchronize { get; set; }

        public long? App_BaseCorpus { get; set; }

        public double? DF { get; set; }

        public double? TFxDF { get; set; }

        public double? TF { get; set; }

        public string HistoryNote { get; set; }

        public string Sources { get; set; }

        public string ClassificationCode { get; set; }

        public string ScopeNote { get; set; }

        public string ScopeNoteB { get; set; }

        public bool? IsDomain { get; set; }

        public bool? Flag1 { get; set; }

        public bool? Flag2 { get; set; }

        public bool? Flag3 { get; set; }

        public bool? Flag4 { get; set; }

        public bool? AccentsException { get; set; }

        public bool? CustomCapitalize { get; set; }
    }
}
