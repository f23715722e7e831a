using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Marks the engine's artifacts unloaded (their contents stay in the engine's memory, to be loaded again when
        /// asked), but the one given.
        /// </summary>
        public void UnloadAllLoadedArtifacts(Artifact exceptArtifact = null)
        {
            foreach (Artifact artifact in Engine.Artifacts.Values)
            {
                if (artifact != exceptArtifact)
                {
                    artifact.IsLoaded = false;
                }
            }
        }

        /// <summary>
        /// Disposes the engine and the indexer the data store works with, each when asked.
        /// </summary>
        public void Dispose(bool disposeEngine, bool disposeIndexer)
        {
            if (disposeIndexer && Indexer != null)
            {
                Indexer.Dispose();
            }
            if (disposeEngine && Engine != null)
            {
                Engine.Dispose();
            }
        }
    }
}
