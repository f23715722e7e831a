using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class RshpsRepository
    {
        /// <summary>
        /// The categories of the relationships screen's tree for the term's relationships: each relationship type
        /// by the role the other terms play (role A when the term is the destination, role B when it is the
        /// source; the type's name when it names no role).
        /// </summary>
        public Dictionary<string, SemanticItem> GetRootCategories(List<RSHP> rshps, Term term)
        {
            Dictionary<string, SemanticItem> categories = new Dictionary<string, SemanticItem>();
            foreach (RSHP rshp in rshps.Where(r => r.Kind != null))
            {
                if (rshp.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == term))
                {
                    AddCategory(categories, rshp.Kind.RoleA, rshp.Kind);
                }
                if (rshp.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == term))
                {
                    AddCategory(categories, rshp.Kind.RoleB, rshp.Kind);
                }
            }
            return categories;
        }

        /// <summary>
        /// The categories of every relationship type of the engine: both roles of each.
        /// </summary>
        public Dictionary<string, SemanticItem> GetAllRootCategories()
        {
            Dictionary<string, SemanticItem> categories = new Dictionary<string, SemanticItem>();
            foreach (SemanticItem kind in engine.Semantics.Values.Where(s => s.Type == SemanticType.RelationshipType && s.State != CAKEElementState.Deleted))
            {
                AddCategory(categories, kind.RoleA, kind);
                AddCategory(categories, kind.RoleB, kind);
            }
            return categories;
        }

        private static void AddCategory(Dictionary<string, SemanticItem> categories, string role, SemanticItem kind)
        {
            string category = string.IsNullOrWhiteSpace(role) ? kind.NameFormat : role;
            if (!categories.ContainsKey(category))
            {
                categories.Add(category, kind);
            }
        }
    }
}
