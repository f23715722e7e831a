using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string SCMArtifactTypeName = "SCM";

        /// <summary>
        /// The type of the artifacts that hold the semantic model's own content (the metaproperties of its KEs);
        /// the engine's artifact type of that name, added the first time it is asked for.
        /// </summary>
        public ArtifactType SCMArtifactType
        {
            get
            {
                ArtifactType type = ArtifactTypes.Values.FirstOrDefault(t => t.Name == SCMArtifactTypeName);
                if (type == null)
                {
                    type = new ArtifactType(this, NextCode(), SCMArtifactTypeName);
                    ArtifactTypes.Add(type.InternalCode, type);
                }
                return type;
            }
        }

        /// <summary>
        /// Loads the contents of the semantic model's artifact with that code (the one a KE refers to); the
        /// engine holds them in memory, so the artifact is marked loaded.
        /// </summary>
        public void LoadArtifacts(int ArtifactCode, bool WithContents)
        {
            foreach (Artifact artifact in DomainArtifact.KEs.Concat(DomainArtifact.RSHPs.SelectMany(rshp => rshp.KEs))
                .Select(ke => ke.ArtifactAsReference).Where(artifact => artifact != null && artifact.InternalCode == ArtifactCode))
            {
                artifact.IsLoaded = true;
            }
        }

        /// <summary>
        /// The term's KE in the semantic model below those roots: for a root, where it stands as a source; else
        /// where it stands as a destination; else its first KE. Null when the term is not in the model.
        /// </summary>
        public KE SCM_FirstKEinSCMForASemantic(Term Term, IEnumerable<Term> RootTerms)
        {
            if (Term == null)
            {
                return null;
            }
            List<KE> kes = Term.MyKEsInSCM();
            byte order = SCM_TermIsRoot(RootTerms, Term) ? (byte)1 : (byte)2;
            return kes.FirstOrDefault(ke => ke.Concept_order == order) ?? kes.FirstOrDefault();
        }
    }
}
