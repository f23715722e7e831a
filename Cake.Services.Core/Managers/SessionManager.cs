using System;
using System.Collections.Concurrent;
using Cake.Services.Core.DataModel;

namespace Cake.Services.Core.Managers
{
    /// <summary>
    /// The open sessions of the process, by id.
    /// </summary>
    public static class SessionManager
    {
        private static readonly ConcurrentDictionary<string, ServiceSession> sessions = new ConcurrentDictionary<string, ServiceSession>();

        /// <summary>
        /// Keeps the session under its id; a session already kept under that id is replaced.
        /// </summary>
        public static void AddSession(ServiceSession session)
        {
            if (session == null || string.IsNullOrEmpty(session.Id))
            {
                return;
            }

            sessions[session.Id] = session;
        }

        /// <summary>
        /// True when a session of type T is kept under the id.
        /// </summary>
        public static bool GetSession<T>(string id, out T session) where T : ServiceSession
        {
            session = null;
            if (string.IsNullOrEmpty(id) || !sessions.TryGetValue(id, out ServiceSession found))
            {
                return false;
            }

            session = found as T;
            return session != null;
        }

        public static bool RemoveSession(string id)
        {
            return !string.IsNullOrEmpty(id) && sessions.TryRemove(id, out _);
        }

        /// <summary>
        /// Timeout handler of the sessions: the timed-out session is removed and disconnected.
        /// </summary>
        public static void OnTimeOutHandler(object sender, EventArgs e)
        {
            if (sender is ServiceSession session)
            {
                RemoveSession(session.Id);
                session.Disconnect();
            }
        }
    }
}
