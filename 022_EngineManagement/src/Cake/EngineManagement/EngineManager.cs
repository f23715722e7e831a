using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.IConnectionFactory;
using Privara.Licensing;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cake.EngineManagement
{
    /// <summary>
    /// Creates the engines of the sessions from their connection parameters and keeps the live
    /// ones, each with the session it belongs to. One static instance serves all sessions
    /// (see BaseCakeSession).
    /// </summary>
    public class EngineManager
    {
        /// <summary>
        /// The database of the session could not be reached
        /// </summary>
        public const int ERROR_CONNECTION = 1;

        /// <summary>
        /// The licence of the engine was refused
        /// </summary>
        public const int ERROR_LICENSE = 2;

        /// <summary>
        /// The engine could not be created or loaded
        /// </summary>
        public const int ERROR_ENGINE = 3;

        /// <summary>
        /// Live engines and the session each belongs to
        /// </summary>
        private readonly Dictionary<CAKEEngine, BaseCakeSession> _instances = new Dictionary<CAKEEngine, BaseCakeSession>();

        /// <summary>
        /// One lock per database (server and name), shared by the sessions that work on it
        /// </summary>
        private readonly Dictionary<string, SemaphoreSlim> _databaseLocks = new Dictionary<string, SemaphoreSlim>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Creates an engine for a session from its connection parameters and licence (feature manager), loaded with
        /// the elements of its repository.
        /// </summary>
        /// <param name="session">Session whose parameters are read</param>
        /// <param name="errorType">0, or one of the ERROR_ constants</param>
        /// <param name="errorMessage">null, or why no engine came</param>
        /// <param name="engine">The engine, or null</param>
        /// <returns>Is there an engine?</returns>
        public bool GetEngineFromParameters(BaseCakeSession session, out int errorType, out string errorMessage, out CAKEEngine engine)
        {
            errorType = 0;
            errorMessage = null;
            engine = null;

            string error = string.Empty;
            ICakeConnections connections = Factory.CreateFactory(session.DbType, session.DbServer, session.DbName, session.DbUser,
                session.DbPassword, session.UseWindowsAuthentication, session.SecurityInformation, ref error, true);
            if (connections == null)
            {
                errorType = ERROR_CONNECTION;
                errorMessage = String.IsNullOrWhiteSpace(error) ? "The database could not be reached." : error;
                return false;
            }

            try
            {
                engine = new CAKEEngine(true, connections, session.FeatureManager as FeatureManager);
            }
            catch (LicenseException ex)
            {
                errorType = ERROR_LICENSE;
                errorMessage = ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                errorType = ERROR_ENGINE;
                errorMessage = ex.Message;
                return false;
            }

            lock (_instances)
            {
                _instances[engine] = session;
                string database = session.DbServer + "|" + session.DbName;
                if (!_databaseLocks.TryGetValue(database, out SemaphoreSlim databaseLock))
                {
                    databaseLock = new SemaphoreSlim(1, 1);
                    _databaseLocks[database] = databaseLock;
                }
                session.DatabaseLock = databaseLock;
            }
            return true;
        }

        /// <summary>
        /// Forgets the engine of a session and releases it.
        /// </summary>
        /// <param name="session">Session the engine belongs to</param>
        /// <param name="engine">Engine</param>
        public void RemoveInstance(BaseCakeSession session, CAKEEngine engine)
        {
            if (engine == null)
            {
                return;
            }
            lock (_instances)
            {
                if (_instances.TryGetValue(engine, out BaseCakeSession owner) && owner == session)
                {
                    _instances.Remove(engine);
                }
            }
            (engine as IDisposable)?.Dispose();
        }
    }
}
