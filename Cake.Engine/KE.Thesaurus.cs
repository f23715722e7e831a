using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The element's children in the generalization hierarchy (the thesaurus tree's narrower terms).
        /// </summary>
        public List<KE> HierarchyChildrenTerms
        {
            get { return Engine.SCM_ChildrenKEs(Engine.Semantics_GeneralizationSpecialization, Term); }
        }

        /// <summary>
        /// The element's parts in the composition hierarchy.
        /// </summary>
        public List<KE> CompositionChildrenTerms
        {
            get { return Engine.SCM_ChildrenKEs(Engine.Semantics_Composition, Term); }
        }

        /// <summary>
        /// The element's children by the type of its own relationship (the tree of any other asymmetric type).
        /// </summary>
        public List<KE> AssymetricalChildrenTerms
        {
            get { return Engine.SCM_ChildrenKEs(RSHP?.Kind, Term); }
        }
    }
}
