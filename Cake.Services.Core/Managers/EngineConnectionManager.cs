using System;
using System.Threading;
using Cake.Services.Core.DataModel;

namespace Cake.Services.Core.Managers
{
    /// <summary>
    /// Brings the base engine of the sessions up to date with their database, one refresh at a time.
    /// </summary>
    public class EngineConnectionManager
    {
        private readonly object refreshLock = new object();

        /// <summary>
        /// Reloads the session's engine; false when the session has no engine, or when another refresh
        /// still runs after the session's BaseEngineRefreshTimeout (seconds).
        /// </summary>
        public bool UpdateBaseEngine(ServiceSession session)
        {
            if (session?.Engine == null)
            {
                return false;
            }

            if (!Monitor.TryEnter(refreshLock, TimeSpan.FromSeconds(Math.Max(0, session.BaseEngineRefreshTimeout))))
            {
                return false;
            }

            try
            {
                session.ReloadEngine();
                return true;
            }
            finally
            {
                Monitor.Exit(refreshLock);
            }
        }
    }
}
