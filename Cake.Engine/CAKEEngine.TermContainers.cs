using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string RequirementArtifactTypeName = "Requirement";

        /// <summary>
        /// The artifact type of requirements (the artifacts a term's knowledge is sent in to be validated); made when
        /// the engine has none.
        /// </summary>
        public ArtifactType RequirementArtifactType
        {
            get
            {
                ArtifactType type = ArtifactTypes.Values.FirstOrDefault(t => t.Name == RequirementArtifactTypeName);
                if (type == null)
                {
                    type = new ArtifactType(this, NextCode(), RequirementArtifactTypeName);
                    ArtifactTypes.Add(type.InternalCode, type);
                }
                return type;
            }
        }

        /// <summary>
        /// The term's container inside its language's container (the artifact whose metaproperties hold the term's
        /// attributes). Without createArtifactIfNotExists a term with none gets none; a new one is kept among the
        /// engine's artifacts only with insertIfContainerNotExists, forceUnvisible makes it temporal. error is set when no
        /// term is given.
        /// </summary>
        public Artifact GetOrCreateContainerFromTermInsideOfLanguageContainer(Term term, bool createArtifactIfNotExists,
            bool insertIfContainerNotExists, ref bool error, bool forceUnvisible = false)
        {
            if (term == null)
            {
                error = true;
                return null;
            }
            if (!createArtifactIfNotExists)
            {
                return Artifacts.Values.FirstOrDefault(a => a.ArtifactType != null && a.ArtifactType.Name == TermContainerArtifactTypeName
                    && a.KEs.Any(ke => ke.Term == term));
            }
            bool created;
            return GetOrCreateContainerFromTermInsideOfLanguageContainer(term, forceUnvisible, insertIfContainerNotExists, out created);
        }

        /// <summary>
        /// The term's container inside its language's container (see GetOrCreateContainerFromTermInsideOfLanguageContainer).
        /// </summary>
        public Artifact GetContainerFromTermInsideOfLanguageContainer(Term term, bool createArtifactIfNotExists, bool insertIfContainerNotExists)
        {
            bool error = false;
            return GetOrCreateContainerFromTermInsideOfLanguageContainer(term, createArtifactIfNotExists, insertIfContainerNotExists, ref error);
        }

        /// <summary>
        /// The target engine's terms by language (its name) and by name, for metaproperties copied into it to name
        /// the target's terms (Artifact.CopyMetaToArtifact).
        /// </summary>
        public void CreateDictionaryTargetTerms(CAKEEngine targetEngine, ref Dictionary<string, Dictionary<string, Term>> targetTerms)
        {
            if (targetTerms == null)
            {
                targetTerms = new Dictionary<string, Dictionary<string, Term>>();
            }
            foreach (Term term in targetEngine.Terms.Values)
            {
                string languageKey = term.Language != null ? term.Language.Name : string.Empty;
                Dictionary<string, Term> byName;
                if (!targetTerms.TryGetValue(languageKey, out byName))
                {
                    byName = new Dictionary<string, Term>();
                    targetTerms.Add(languageKey, byName);
                }
                if (term.Name != null && !byName.ContainsKey(term.Name))
                {
                    byName.Add(term.Name, term);
                }
            }
        }
    }

    public partial class Artifact
    {
        /// <summary>
        /// A copy of the metaproperty added to the artifact: the terms it names become the target's terms of the same
        /// language and name (kept when the target has none), and its group id the artifact's own for that group (one
        /// new id per original group, kept in oldNewCatIds).
        /// </summary>
        public static Meta CopyMetaToArtifact(Meta meta, Artifact artifact, Dictionary<string, Dictionary<string, Term>> targetTerms,
            Dictionary<int, int> oldNewCatIds)
        {
            Meta copy = new Meta(artifact, true, 0);
            copy.CopyInfoFrom(meta);
            copy.TagAsTerm = TargetTerm(meta.TagAsTerm, targetTerms);
            copy.ValueAsTerm = TargetTerm(meta.ValueAsTerm, targetTerms);
            if (meta.ComplexMetaID.HasValue)
            {
                int newId;
                if (!oldNewCatIds.TryGetValue(meta.ComplexMetaID.Value, out newId))
                {
                    copy.ComplexMetaID = null;
                    newId = GetNewComplexMetaID(artifact);
                    oldNewCatIds.Add(meta.ComplexMetaID.Value, newId);
                }
                copy.ComplexMetaID = newId;
            }
            return copy;
        }

        private static Term TargetTerm(Term term, Dictionary<string, Dictionary<string, Term>> targetTerms)
        {
            Dictionary<string, Term> byName;
            Term target;
            if (term != null && targetTerms != null && term.Name != null
                && targetTerms.TryGetValue(term.Language != null ? term.Language.Name : string.Empty, out byName)
                && byName.TryGetValue(term.Name, out target))
            {
                return target;
            }
            return term;
        }

        /// <summary>
        /// Gives the artifact copies of the metaproperties (the artifact's own, in place of those it had).
        /// </summary>
        public void SetMetaProperties(List<Meta> metaProperties)
        {
            MetaProperties.Clear();
            if (metaProperties == null)
            {
                return;
            }
            foreach (Meta meta in metaProperties)
            {
                new Meta(this, true, 0).CopyInfoFrom(meta);
            }
        }

        /// <summary>
        /// Gives the artifact the relationships (in place of those it had).
        /// </summary>
        public void SetRSHPs(List<RSHP> rshps)
        {
            RSHPs.Clear();
            if (rshps != null)
            {
                RSHPs.AddRange(rshps);
            }
        }
    }
}
