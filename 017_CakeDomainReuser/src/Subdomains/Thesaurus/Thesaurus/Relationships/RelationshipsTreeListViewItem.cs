using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    /// <summary>
    /// A category of the relationships screen's tree: one role (Category, the role's name) of a relationship type
    /// (Semantic), with the term's relationships in that role as children. In role A the other participants are
    /// the relationships' sources (side 1), in role B their destinations (side 2).
    /// </summary>
    public class RelationshipsTreeListViewItem : TreeListViewItem
    {
        public RelationshipsTreeListViewItem(string category, SemanticItem semantic, List<RSHP> rshps, Term term)
        {
            Category = category;
            Semantic = semantic;
            Text = category;

            if (semantic != null && rshps != null && term != null)
            {
                byte termOrder = IsRoleA() ? (byte)2 : (byte)1;
                foreach (RSHP rshp in rshps.Where(r => r.Kind == semantic && r.KEs.Any(ke => ke.Concept_order == termOrder && ke.Term == term)))
                {
                    foreach (KE other in rshp.KEs.Where(ke => ke.Concept_order != termOrder && ke.Term != null))
                    {
                        Items.Add(new RelationshipsTreeListViewItem(other));
                    }
                }
            }
        }

        private RelationshipsTreeListViewItem(KE ke)
        {
            SelectedKe = ke;
            Text = ke.Term.NormalizedNameFormat;
        }

        public string Category { get; private set; }

        public SemanticItem Semantic { get; private set; }

        /// <summary>
        /// The other participant's KE (children only).
        /// </summary>
        public KE SelectedKe { get; private set; }

        public bool IsRoleA()
        {
            return Semantic != null && Category == Semantic.RoleA;
        }
    }
}
