using System.Linq;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// The artifact's name as the screens show it.
        /// </summary>
        public string NameFormat
        {
            get { return Name; }
        }

        public string Description { get; set; }

        /// <summary>
        /// Loads the artifact's contents (its KEs, relationships and metaproperties, which the engine keeps in
        /// memory): the artifact is marked loaded and recorded in loadedArtifacts (made when null). An artifact
        /// recorded there already is not loaded twice in one pass, and one loaded before is loaded again only with
        /// forceReload. With withReferencedArtifacts, the artifacts its KEs refer to are loaded in the same pass.
        /// False when nothing was loaded.
        /// </summary>
        public bool LoadContents(bool forceReload, bool withReferencedArtifacts, ref CakeIntegerDictionary<Artifact> loadedArtifacts)
        {
            if (loadedArtifacts == null)
            {
                loadedArtifacts = new CakeIntegerDictionary<Artifact>();
            }
            if (loadedArtifacts.ContainsKey(InternalCode) || (IsLoaded && !forceReload))
            {
                return false;
            }
            loadedArtifacts.Add(InternalCode, this);
            IsLoaded = true;
            if (withReferencedArtifacts)
            {
                foreach (Artifact referenced in KEs.Select(ke => ke.ExternalLoadedArtifactAsReferenceNoState).Where(a => a != null).Distinct().ToList())
                {
                    referenced.LoadContents(forceReload, true, ref loadedArtifacts);
                }
            }
            return true;
        }
    }
}
