using System;
using System.Collections.Generic;

namespace Cake.EngineManagement
{
    /// <summary>
    /// The open sessions of a server, by session id. Callers lock the storage themselves around
    /// each use, as the services do.
    /// </summary>
    /// <typeparam name="T">Session type</typeparam>
    public class SessionStorage<T> where T : BaseCakeSession
    {
        /// <summary>
        /// Sessions by id
        /// </summary>
        private readonly Dictionary<string, T> _sessions = new Dictionary<string, T>(StringComparer.Ordinal);

        /// <summary>
        /// Keeps a session under its id; a session with the same id is replaced.
        /// </summary>
        /// <param name="session">Session</param>
        public void Add(T session)
        {
            if (session == null || string.IsNullOrWhiteSpace(session.Id))
            {
                throw new ArgumentException("The session has no id.", nameof(session));
            }
            _sessions[session.Id] = session;
        }

        /// <summary>
        /// Forgets a session. The session itself is not disposed.
        /// </summary>
        /// <param name="id">Session id</param>
        /// <returns>Was it kept?</returns>
        public bool Remove(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return false;
            }
            return _sessions.Remove(id);
        }

        /// <summary>
        /// Finds a session by id. A disposed session is dropped and not found.
        /// </summary>
        /// <param name="id">Session id</param>
        /// <param name="session">The session, or null</param>
        /// <param name="updateLastAccessTime">Counts this as a use: the session's idle timeout starts again</param>
        /// <returns>Found?</returns>
        public bool TryGetValue(string id, out T session, bool updateLastAccessTime = false)
        {
            session = null;
            if (string.IsNullOrWhiteSpace(id) || !_sessions.TryGetValue(id, out T found))
            {
                return false;
            }
            if (found.Disposed())
            {
                Remove(id);
                return false;
            }
            if (updateLastAccessTime)
            {
                found.RestartTimeout();
            }
            session = found;
            return true;
        }
    }
}
