/*
 * Logs users in against the configured database, and opens or reuses SesNextSession instances
 * registered with SessionManager. Both login methods build connection data from CakeSettings and
 * check the connection before validating the user; the Windows variant also needs a session
 * registered under Internal_SessionId. Connect serialises session creation with a lock, connects
 * and initialises a new session when none exists for the requested id, applies the timeout and
 * registers the result.
 */
using System;
using Cake.Services.Core.Managers;
using Cake.Utilities;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Infrastructure.Session.Configuration;
using Cake.ConnectionFactory;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.BLL;
using Cake.EngineManagement;
using Trc.Crypto;

namespace Quasator.Next.Infrastructure.Managers
{
    public class SesNextSessionManager
    {
        /// <summary>
        /// Shared by all Connect calls, so a session id is looked up and created by one caller at a
        /// time.
        /// </summary>
        private static readonly object connect_mtx = new object();
        public static string Internal_SessionId = string.Empty;
        public static SesNextSession Internal_Session = null;


        public static bool Login(CakeSettings cakeSettings, string username, string password, ref bool isAdmin)
        {
            var connectionData = new CAKEConnectionData
            {
                ConnectionType = (CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), cakeSettings.DbType),
                Server = cakeSettings.DbServer,
                DataBase = cakeSettings.DbName,
                User = cakeSettings.DbUser,
                Password = cakeSettings.DbPassword,
                UseWindowsAuthentication = cakeSettings.UseWindowsAuthentication
            };

            var adminUser = false;
            isAdmin = false;
            var error = string.Empty;
            var CAKEconnectionFactory = connectionData.CreateConnectionFactory();
            username = username.Trim();

            var hybridService = HybridService.GetInstance();
            // Users are validated against the encrypted form of the password, built with the
            // hybrid service and fixed key tokens.
            var encryptedPassword = hybridService.EncryptText(password, Trc.Crypto.KeyDataValues26.token1, Trc.Crypto.KeyDataValues26.token2, Trc.Crypto.KeyDataValues26.token3);

            // Because of &&, the user is validated only after the connection check succeeds;
            // isAdmin stays false otherwise.
            return Factory.CheckConnection(CAKEconnectionFactory, false, false, ref error) &&
                    UsersRepository.ValidateUser(CAKEconnectionFactory, username, encryptedPassword, ref adminUser, ref isAdmin);
        }

        public static bool LoginWindowsAuth(CakeSettings cakeSettings, string username)
        {
            var connectionData = new CAKEConnectionData
            {
                ConnectionType = (CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), cakeSettings.DbType),
                Server = cakeSettings.DbServer,
                DataBase = cakeSettings.DbName,
                User = cakeSettings.DbUser,
                Password = cakeSettings.DbPassword,
                UseWindowsAuthentication = cakeSettings.UseWindowsAuthentication
            };

            var isAdmin = false;
            var error = string.Empty;
            var CAKEconnectionFactory = connectionData.CreateConnectionFactory();
            username = username.Trim();

            // A failed connection check, missing session or missing data store gives false.
            if (Factory.CheckConnection(CAKEconnectionFactory, false, false, ref error))
            {
                if (SessionManager.GetSession<SesNextSession>(Internal_SessionId, out SesNextSession session))
                {
                    if (session?.DataStore != null)
                    {
                        var result = session.DataStore.Users.ValidateLdap(username, ref isAdmin);

                        // The engine's active AD user is set before the LDAP result is returned,
                        // whatever that result is.
                        session.Engine.SetActiveADUser(username, username);
                        return result;
                    }
                }
            }
            return false;
        }

        public static SesNextSession Connect(CakeSettings cakeSettings, out string error, SesSessionConnectOptions options = null, Quasator.Next.Domain.Configuration.AiServiceOptions aiServiceOptions = null)
        {
            SesNextSession session = null;

            // With null options no existing session is looked up, and the settings' timeout
            // applies.
            if (options == null)
            {
                options = new SesSessionConnectOptions();
            }

            var defaultSessionTimeOutSeconds = cakeSettings?.TimeOutSeconds ?? 0;
            // An options timeout overrides the settings one: settings 600 with no override gives
            // 600, and an override of 30 gives 30. Null settings count as 0, and 0 or less sets no
            // timeout.
            var timeOutSeconds = options.TimeOutSeconds ?? defaultSessionTimeOutSeconds;

            error = string.Empty;
            lock (connect_mtx)
            {
            try
            {
                    // An existing session is reused only when an id is given and SessionManager
                    // has it. Otherwise a new session is created, carrying the requested id if
                    // any.
                    var sessionExists = !string.IsNullOrEmpty(options.Id) && SessionManager.GetSession<SesNextSession>(options.Id, out session);

                    if (session == null)
                    {
                        var sessionOptions = new SesSessionOptions
                        {
                            LanguageJC = options.LanguageJC.GetValueOrDefault(),
                            Id = options.Id
                        };

                        session = new SesNextSession(cakeSettings, sessionOptions, aiServiceOptions);
                        
                        sessionExists = session.Connect(out var authStatus, out error);
                        
                        if (sessionExists)
                        {
                            string session_user = session.DbUser;

                            // The traceability user is the session's UserName when not blank.
                            // Failing that, under Windows authentication it is the AD user or the
                            // engine's logged-in user, also stored back as AdUser; otherwise it is
                            // the database user.
                            if (!string.IsNullOrWhiteSpace(session.UserName) && !string.IsNullOrEmpty(session.UserName))
                            {
                                session_user = session.UserName;
                            }
                            else if (cakeSettings.UseWindowsAuthentication)
                            {
                                session_user = !string.IsNullOrEmpty(session.AdUser) && !string.IsNullOrWhiteSpace(session.AdUser) ? session.AdUser : session.DataStore.Engine.GetActiveUserFromLoginAsString(true);                                session.AdUser = session_user;
                            }

                            // Only newly connected sessions refresh the patterns tree and
                            // initialise traceability; a reused session skips both.
                            session.DataStore.Indexer.RefreshPatternsTreeWithAllIndexablePatterns();
                            session.DataBaseManager.TraceabilityRepository.Init(session.DataStore.Engine, session.DataStore, session_user);
                        }
                    }

                    if (sessionExists)
                    {
                        // The timeout is applied to reused sessions as well as new ones.
                        if (timeOutSeconds > 0)
                        {
                            // Se inicia la sesión del timeOut
                            session.SetTimeout(timeOutSeconds, SessionManager.OnTimeOutHandler);
                        }
                    }
                    else
                    {
                        // A failed connect leaves a null session, so nothing is registered.
                        session = null;
                    }
                }
            catch (Exception ex)
            {
                // On an exception its message becomes error, and a partly built session is
                // disposed and dropped.
                error = ex.Message;
                if (session != null)
                {
                    session.Dispose();
                    session = null;
                }
            }
            finally
            {
                // Every non-null session, whether new or found existing, is passed to AddSession
                // before the lock is released.
                if (session != null)
                {
                    SessionManager.AddSession(session);
                }
            }
            }

            return session;
        }
    }
}
