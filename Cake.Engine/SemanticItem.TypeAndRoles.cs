using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class SemanticItem
    {
        /// <summary>
        /// Whether the item is a relationship type or a semantic cluster.
        /// </summary>
        public SemanticType Type { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// What a relationship of this type may do: link a term with itself, close a loop, be followed
        /// transitively.
        /// </summary>
        public bool AllowReflexive { get; set; }

        public bool AllowLoops { get; set; }

        public bool AllowTransitive { get; set; }

        /// <summary>
        /// The names (and abbreviations) of the two sides of a relationship of this type, and the cluster each
        /// side's term must belong to (none when null).
        /// </summary>
        public string RoleA { get; set; }

        public string RoleB { get; set; }

        public string RoleAbreviationA { get; set; }

        public string RoleAbreviationB { get; set; }

        public SemanticItem RoleA_Semantic { get; set; }

        public SemanticItem RoleB_Semantic { get; set; }

        /// <summary>
        /// The item this one hangs from in the semantics tree (its parent); the item itself for a root. Setting
        /// the item itself makes it a root.
        /// </summary>
        public SemanticItem NormalizedSemanticItem_Simple
        {
            get { return Parent ?? this; }
            set { Parent = value == this ? null : value; }
        }

        /// <summary>
        /// One of the engine's own items (association, linguistic relationship): they cannot be deleted.
        /// </summary>
        public bool IsNative
        {
            get { return Engine != null && (this == Engine.Semantics_AssociationType || this == Engine.Semantics_LinguisticRSHP); }
        }

        /// <summary>
        /// The items right below this one.
        /// </summary>
        public List<SemanticItem> SemanticChildren
        {
            get { return Engine == null ? new List<SemanticItem>() : Engine.Semantics.Values.Where(item => item.Parent == this).ToList(); }
        }

        /// <summary>
        /// Takes the item out of the engine. Refused (false) for a native item and for an item that still has
        /// child items, terms in it or relationships of its type.
        /// </summary>
        public bool Delete()
        {
            if (Engine == null || IsNative || SemanticChildren.Count > 0)
            {
                return false;
            }
            if (Engine.Terms.Values.Any(term => term.SelectedCluster == this || term.RSHP_Type == this || (term.Clusters != null && term.Clusters.Contains(this)))
                || Engine.DomainArtifact.RSHPs.Any(rshp => rshp.Kind == this))
            {
                return false;
            }
            Engine.Semantics.Remove(InternalCode);
            State = CAKEElementState.Deleted;
            return true;
        }
    }
}
