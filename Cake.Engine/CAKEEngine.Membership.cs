using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The asymmetric relationship type the thesaurus shows when it is neither generalization nor composition
        /// (null until one is assigned).
        /// </summary>
        public SemanticItem GenericAssymetricSemantic { get; private set; }

        /// <summary>
        /// The relationship type of the feature models (variability); null when the engine has none.
        /// </summary>
        public SemanticItem Semantics_FeatureModel_Type { get; set; }

        /// <summary>
        /// Makes the type the generic asymmetric one the thesaurus shows.
        /// </summary>
        public void SCM_AssignGenericSemantic(SemanticItem RSHP_Type)
        {
            GenericAssymetricSemantic = RSHP_Type;
        }

        /// <summary>
        /// Whether the element's term stands in the generalization tree.
        /// </summary>
        public bool SCM_BelongsToSCM_As_Organizational(KE KE)
        {
            return KE?.Term != null && KE.Term.BelongsToSCM_As_Organizational;
        }

        /// <summary>
        /// Whether the element's term stands in the composition (whole-part) tree.
        /// </summary>
        public bool SCM_BelongsToSCM_As_Compositional(KE KE)
        {
            return KE?.Term != null && KE.Term.BelongsToSCM_As_WholePart;
        }

        /// <summary>
        /// Whether the element's term stands in the tree of the generic asymmetric type.
        /// </summary>
        public bool SCM_BelongsToSCM_As_SelectedAsymmetricRelationship(KE KE)
        {
            return KE?.Term != null && KE.Term.BelongsToSCM_As_SelectedAsymmetricRelationship;
        }

        internal bool SCM_TermInTree(SemanticItem RSHP_Type, Term Term)
        {
            return SCM_LiveRshps(RSHP_Type).Any(rshp => rshp.KEs.Any(ke => ke.Term == Term));
        }
    }

    public partial class Term
    {
        /// <summary>
        /// Whether the term stands in a live relationship of the engine's generalization type.
        /// </summary>
        public bool BelongsToSCM_As_Organizational
        {
            get { return Engine.SCM_TermInTree(Engine.Semantics_GeneralizationSpecialization, this); }
        }

        /// <summary>
        /// Whether the term stands in a live relationship of the engine's composition type.
        /// </summary>
        public bool BelongsToSCM_As_WholePart
        {
            get { return Engine.SCM_TermInTree(Engine.Semantics_Composition, this); }
        }

        /// <summary>
        /// Whether the term stands in a live relationship of the generic asymmetric type.
        /// </summary>
        public bool BelongsToSCM_As_SelectedAsymmetricRelationship
        {
            get { return Engine.SCM_TermInTree(Engine.GenericAssymetricSemantic, this); }
        }
    }
}
