/*
 * Gives the engine's artifact types by code, creating the empty dictionary on first access so the
 * property is never null.
 */
namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<ArtifactType> artifactTypes;

        /// <summary>
        /// The artifact types by code.
        /// </summary>
        public CakeIntegerDictionary<ArtifactType> ArtifactTypes
        {
            get { return artifactTypes ?? (artifactTypes = new CakeIntegerDictionary<ArtifactType>()); }
        }
    }
}
