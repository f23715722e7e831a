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
            retrievalConfigurationId = RetrievalConfigurationId;
        }

        private readonly int retrievalConfigurationId;

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The retrieval's configuration: the one the engine stores under the retrieval's id, or the defaults under
        /// that id when the engine stores none.
        /// </summary>
        public RetrievalConfiguration RetrievalConfig
        {
            get
            {
                int code = 0;
                return RetrievalConfiguration.Load(Engine, (byte)retrievalConfigurationId, ref code) ?? new RetrievalConfiguration { InternalCode = retrievalConfigurationId };
            }
        }

        public void Dispose()
        {
            Engine = null;
        }
    }
}
