using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string HeadersTranslationArtifactTypeName = "Headers translation";

        private const string TermContainerArtifactTypeName = "Term container";

        private CakeIntegerDictionary<Artifact> artifacts;

        /// <summary>
        /// The artifacts the engine holds by code (besides its domain artifact).
        /// </summary>
        public CakeIntegerDictionary<Artifact> Artifacts
        {
            get { return artifacts ?? (artifacts = new CakeIntegerDictionary<Artifact>()); }
        }

        /// <summary>
        /// The type of the IMOLA artifact whose metaproperties (tags idiom1 to idiom4) name the four idioms a term is
        /// translated into; the engine's artifact type of that name, added the first time it is asked for.
        /// </summary>
        public ArtifactType HeadersTranslationArtifactType
        {
            get
            {
                ArtifactType type = ArtifactTypes.Values.FirstOrDefault(t => t.Name == HeadersTranslationArtifactTypeName);
                if (type == null)
                {
                    type = new ArtifactType(this, NextCode(), HeadersTranslationArtifactTypeName);
                    ArtifactTypes.Add(type.InternalCode, type);
                }
                return type;
            }
        }

        /// <summary>
        /// Loads the engine's artifacts of that type; with contents, the contents of each are loaded too (again
        /// for those loaded already only with forceReload).
        /// </summary>
        public void LoadArtifacts(ArtifactType ArtifactType, bool WithContents, bool ForceReload)
        {
            if (!WithContents)
            {
                return;
            }
            CakeIntegerDictionary<Artifact> loadedArtifacts = null;
            foreach (Artifact artifact in Artifacts.Values.Where(a => a.ArtifactType == ArtifactType).ToList())
            {
                artifact.LoadContents(ForceReload, false, ref loadedArtifacts);
            }
        }

        /// <summary>
        /// The IMOLA container of the term: the artifact, inside the container of the term's language, whose
        /// metaproperties hold the term's translations (the artifact holding the term's KE). A missing one is made
        /// (newContainerHasBeenCreated); it is kept among the engine's artifacts only with forceSave, else it
        /// lives as long as its caller holds it. forceUnvisible goes to the new artifact as its temporal flag.
        /// </summary>
        public Artifact GetOrCreateContainerFromTermInsideOfLanguageContainer(Term term, bool forceUnvisible, bool forceSave, out bool newContainerHasBeenCreated)
        {
            newContainerHasBeenCreated = false;
            if (term == null)
            {
                return null;
            }
            ArtifactType containerType = ArtifactTypes.Values.FirstOrDefault(t => t.Name == TermContainerArtifactTypeName);
            if (containerType == null)
            {
                containerType = new ArtifactType(this, NextCode(), TermContainerArtifactTypeName);
                ArtifactTypes.Add(containerType.InternalCode, containerType);
            }
            Artifact container = Artifacts.Values.FirstOrDefault(a => a.ArtifactType == containerType && a.KEs.Any(ke => ke.Term == term));
            if (container == null)
            {
                container = new Artifact(this, term.Name, containerType, null, null, term.Language, forceUnvisible, null, false, null, null, null, null, null, null);
                AddKE(container, term);
                newContainerHasBeenCreated = true;
                if (forceSave)
                {
                    Artifacts.Add(container.InternalCode, container);
                }
            }
            return container;
        }
    }
}
