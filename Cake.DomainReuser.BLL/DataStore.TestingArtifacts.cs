using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Takes out of the engine the artifacts made to test the indexing (those of its Test KM type), so they count
        /// as no change of it. The out values say whether any of them had grouped attributes (component attributes)
        /// and whether any had attributes; with Log, each artifact taken out is written to the log.
        /// </summary>
        public void ClearTestingArtifacts(out bool HasFoundComponentAttribute, out bool HasFoundAttribute, bool Log = true)
        {
            HasFoundComponentAttribute = false;
            HasFoundAttribute = false;
            if (Engine == null)
            {
                return;
            }
            foreach (Artifact artifact in Engine.Artifacts.Values.Where(a => a.ArtifactType == Engine.Test_KM_ArtifactType).ToList())
            {
                HasFoundComponentAttribute |= artifact.ComplexMetaProperties.Count > 0;
                HasFoundAttribute |= artifact.MetaProperties.Count > 0;
                Engine.Artifacts.Remove(artifact.InternalCode);
                if (Log)
                {
                    GenericLog.GetInstance().WriteEntry(string.Format("Testing artifact cleared: {0} ({1})", artifact.Name, artifact.InternalCode));
                }
            }
        }
    }
}
