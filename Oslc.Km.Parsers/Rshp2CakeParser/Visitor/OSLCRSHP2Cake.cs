using System;
using System.Linq;
using Cake.Engine;

namespace Oslc.Km.Rshp2CakeParser.Visitor
{
    /// <summary>
    /// Visits SRL artifacts into an engine: their terms (nouns, created when missing, with their cluster), their
    /// relationships (relationship types created when missing), their metaproperties and their owned artifacts (new
    /// artifacts of their types, created when missing, each held by a KE of its owner in its order).
    /// </summary>
    public partial class OSLCRSHP2Cake
    {
        private readonly CAKEEngine engine;

        public OSLCRSHP2Cake(CAKEEngine engine, bool log)
        {
            this.engine = engine;
        }

        public bool OwnerOfKnowledgeIsMyself { get; set; }

        /// <summary>
        /// Leaves out the terms that stand alone in the source without a cluster.
        /// </summary>
        public bool ExcludeTermsThatNotHaveClusters { get; set; }

        /// <summary>
        /// Adds the source's knowledge to the engine's domain artifact.
        /// </summary>
        public void VisitDomainArtifact(SRL.Artifact artifact, int libId, bool createTerms, bool createRelationships, object progress)
        {
            VisitInto(engine.DomainArtifact, artifact, createTerms, createRelationships);
        }

        /// <summary>
        /// The source's knowledge as a new artifact of the engine.
        /// </summary>
        public Artifact Visit(SRL.Artifact artifact, int libId, bool createTerms, bool createRelationships, object progress, bool saveInDb)
        {
            Artifact result = engine.AddArtifact(artifact.Name);
            if (!string.IsNullOrWhiteSpace(artifact.Type))
            {
                result.ArtifactType = engine.ArtifactTypeFromName(artifact.Type) ?? new ArtifactType(engine, artifact.Type);
            }
            VisitInto(result, artifact, createTerms, createRelationships);
            return result;
        }

        private void VisitInto(Artifact target, SRL.Artifact artifact, bool createTerms, bool createRelationships)
        {
            if (createTerms)
            {
                foreach (SRL.Term term in artifact.Terms)
                {
                    if (ExcludeTermsThatNotHaveClusters && string.IsNullOrWhiteSpace(term.Cluster))
                    {
                        continue;
                    }
                    Term engineTerm = engine.GetLoadOrCreateTerm(term.Name, engine.NounType, null, null);
                    if (engineTerm != null && !string.IsNullOrWhiteSpace(term.Cluster))
                    {
                        engineTerm.AddCluster(SemanticItemFromName(term.Cluster));
                    }
                    engine.AddKE(target, engineTerm);
                }
            }
            if (createRelationships)
            {
                foreach (SRL.Relationship relationship in artifact.Relationships)
                {
                    Term source = engine.GetLoadOrCreateTerm(relationship.Source, engine.NounType, null, null);
                    Term targetTerm = engine.GetLoadOrCreateTerm(relationship.Target, engine.NounType, null, null);
                    if (source != null && targetTerm != null)
                    {
                        engine.AddRSHP(target, SemanticItemFromName(relationship.Kind), source, targetTerm);
                    }
                }
            }
            foreach (SRL.MetaProperty metaProperty in artifact.MetaProperties)
            {
                new Meta(target, true, metaProperty.Name, metaProperty.Value);
            }
            int position = 1;
            foreach (SRL.Artifact owned in artifact.OwnedArtifacts)
            {
                new KE(target, Visit(owned, 0, createTerms, createRelationships, null, false), (byte)position, position);
                position++;
            }
        }

        private SemanticItem SemanticItemFromName(string name)
        {
            return engine.Semantics.Values.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? engine.AddSemanticItem(name, null);
        }
    }
}
