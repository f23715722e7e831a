using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class ArtifactsRepository
    {
        /// <summary>
        /// A new artifact to index a text into for a test: of the engine's test type, in its working language,
        /// named after the text's source (a file's path). It is not stored in the repository.
        /// </summary>
        public static Artifact CreateIndexArtifact(CAKEEngine Engine, bool IsTemporal, string Name)
        {
            return new Artifact(Engine, Name, Engine.Test_KM_ArtifactType, string.Empty, string.Empty,
                Engine.WorkingLanguage, IsTemporal, null, false, null, null, null, null, null, string.Empty);
        }
    }
}
