using System.Collections.ObjectModel;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A node of an artifact's content tree: the artifact itself, one of its relationships (its children are the
    /// relationship's KEs), one of its KEs (an occurrence; a sub-artifact or a KE standing for another artifact opens
    /// that artifact's content below it) or one of its metaproperties.
    /// </summary>
    public class RSHPKEComposite
    {
        private ObservableCollection<RSHPKEComposite> children;

        private readonly bool onlyRelationships;

        private RSHPKEComposite(RSHPKEComposite parent, Artifact scopeArtifact, bool onlyRelationships)
        {
            Parent = parent;
            ScopeArtifact = scopeArtifact;
            this.onlyRelationships = onlyRelationships;
        }

        /// <summary>
        /// The KE of the node (an occurrence, a relationship's side, an artifact); null for a relationship or a
        /// metaproperty.
        /// </summary>
        public KE EngineKE { get; private set; }

        public RSHP EngineRSHP { get; private set; }

        public Property EngineProperty { get; private set; }

        /// <summary>
        /// The artifact whose content holds the node.
        /// </summary>
        public Artifact ScopeArtifact { get; private set; }

        public RSHPKEComposite Parent { get; private set; }

        /// <summary>
        /// The node's KE is an artifact (the tree's root artifact or one made under an artifact of the tree).
        /// </summary>
        public bool IsSubArtifact
        {
            get { return EngineKE is Artifact; }
        }

        /// <summary>
        /// The node's KE stands for another artifact (its ArtifactAsReference).
        /// </summary>
        public bool IsArtifactByRef
        {
            get { return EngineKE != null && !(EngineKE is Artifact) && EngineKE.ArtifactAsReference != null; }
        }

        /// <summary>
        /// The node's children, made the first time they are asked for: a relationship's KEs; an artifact's content
        /// (the root, a sub-artifact, a KE standing for an artifact).
        /// </summary>
        public ObservableCollection<RSHPKEComposite> Children
        {
            get
            {
                if (children == null)
                {
                    children = new ObservableCollection<RSHPKEComposite>();
                    if (EngineRSHP != null)
                    {
                        foreach (KE ke in EngineRSHP.KEs.Where(ke => ke.State != CAKEElementState.Deleted))
                        {
                            children.Add(new RSHPKEComposite(this, ScopeArtifact, onlyRelationships) { EngineKE = ke });
                        }
                    }
                    else if (IsArtifactByRef || IsSubArtifact)
                    {
                        Artifact artifact = IsArtifactByRef ? EngineKE.ArtifactAsReference : (Artifact)EngineKE;
                        AddContents(children, this, artifact, onlyRelationships);
                    }
                }
                return children;
            }
        }

        /// <summary>
        /// The content tree of an artifact: under one node for the artifact when asked, else at the top, its
        /// relationships, its other occurrences (those in no relationship), its sub-artifacts and its metaproperties (with
        /// onlyRelationships, the relationships and sub-artifacts alone). Deleted elements are left out.
        /// </summary>
        public static ObservableCollection<RSHPKEComposite> LoadCompositesFromArtifact(Artifact artifact, bool createRootNodeForArtifact, bool onlyRelationships)
        {
            ObservableCollection<RSHPKEComposite> result = new ObservableCollection<RSHPKEComposite>();
            if (artifact != null)
            {
                if (createRootNodeForArtifact)
                {
                    result.Add(new RSHPKEComposite(null, artifact, onlyRelationships) { EngineKE = artifact });
                }
                else
                {
                    AddContents(result, null, artifact, onlyRelationships);
                }
            }
            return result;
        }

        private static void AddContents(ObservableCollection<RSHPKEComposite> nodes, RSHPKEComposite parent, Artifact artifact, bool onlyRelationships)
        {
            foreach (RSHP rshp in artifact.RSHPs.Where(rshp => rshp.State != CAKEElementState.Deleted))
            {
                nodes.Add(new RSHPKEComposite(parent, artifact, onlyRelationships) { EngineRSHP = rshp });
            }
            if (!onlyRelationships)
            {
                foreach (KE ke in artifact.KEs.Where(ke => ke.State != CAKEElementState.Deleted))
                {
                    nodes.Add(new RSHPKEComposite(parent, artifact, onlyRelationships) { EngineKE = ke });
                }
            }
            foreach (Artifact subArtifact in artifact.get_GetAllSubArtifacts(CAKEArtifactsReferenceType.Father).Values.Where(a => a.State != CAKEElementState.Deleted))
            {
                nodes.Add(new RSHPKEComposite(parent, artifact, onlyRelationships) { EngineKE = subArtifact });
            }
            if (!onlyRelationships)
            {
                foreach (IGrouping<int?, Meta> metas in artifact.MetaProperties.Where(meta => meta.State != CAKEElementState.Deleted).GroupBy(meta => meta.ComplexMetaID))
                {
                    if (metas.Key.HasValue)
                    {
                        nodes.Add(new RSHPKEComposite(parent, artifact, onlyRelationships) { EngineProperty = new Property(metas) });
                    }
                    else
                    {
                        foreach (Meta meta in metas)
                        {
                            nodes.Add(new RSHPKEComposite(parent, artifact, onlyRelationships) { EngineProperty = new Property(new[] { meta }) });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The node's text: a relationship's type and the terms of its sides, a KE's term, an artifact's name, a
        /// metaproperty's attributes and values.
        /// </summary>
        public override string ToString()
        {
            if (EngineRSHP != null)
            {
                return string.Format("{0}: {1}", EngineRSHP.Kind?.NameFormat, string.Join(" - ", EngineRSHP.KEs.Select(ke => ke.Term?.NormalizedNameFormat)));
            }
            if (EngineKE is Artifact artifact)
            {
                return artifact.Name;
            }
            if (EngineKE != null)
            {
                return EngineKE.Term?.NormalizedNameFormat;
            }
            return EngineProperty?.ToString();
        }
    }
}
