using System;

namespace Cake.Engine
{
    /// <summary>
    /// The retrieval (query) side of an engine with one retrieval configuration. The sessions keep
    /// one per engine and release it with the engine.
    /// </summary>
    public class CAKERetrieval : IDisposable
    {
        public CAKERetrieval(CAKEEngine Engine, int RetrievalConfigurationId)
        {
            this.Engine = Engine;
            this.RetrievalConfigurationId = RetrievalConfigurationId;
        }

        public CAKEEngine Engine { get; private set; }

        public int RetrievalConfigurationId { get; private set; }

        public void Dispose()
        {
            Engine = null;
        }
    }
}
