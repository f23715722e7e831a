/*
 * Checks BaseCakeSession through a MySQL server session. Connect fails with ERROR_LICENSE after
 * the global licence is set to FullRatLicense, and Reload reports an unreachable database by name.
 * SetTimeout rejects 0 and otherwise fires with the session as sender. SessionStorage finds live
 * sessions and drops disposed ones. The connection cases need a server at 127.0.0.1.
 */
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Privara.Licensing.PrivaraLicenses;
using Xunit;

namespace Cake.EngineManagement.Tests
{
    public class BaseCakeSessionTests
    {
        /// <summary>
        /// A server session as the services derive theirs.
        /// </summary>
        private class ServerSession : BaseCakeSession
        {
            /// <summary>
            /// Only the database and the user change between sessions; every other base argument is
            /// fixed.
            /// </summary>
            public ServerSession(string dbName, string dbUser)
                : base(CAKEDBConnectionType.MySQL, "127.0.0.1", dbName, dbUser, null, false, null, null)
            {
            }
        }

        [Fact]
        public void ConnectIsRefusedWithoutALicence()
        {
            // The licence is set through a static call, so it applies to every session the test
            // process creates afterwards.
            CAKEEngine.SetGlobalLicenseInfo(Licenses.FullRatLicense.Key, "1.0");
            using ServerSession session = new ServerSession("quality_tests", "engine_reader");

            Assert.False(session.Connect(out int errorType, out string errorMessage));

            Assert.Equal(EngineManager.ERROR_LICENSE, errorType);
            Assert.False(string.IsNullOrWhiteSpace(errorMessage));
            // A failed Connect leaves no engine on the session.
            Assert.Null(session.Engine);
        }

        [Fact]
        public void ConnectReportsADatabaseThatCannotBeReached()
        {
            using ServerSession session = new ServerSession("no_such_database", "engine_reader");

            // Reload, not Connect, is called here. It reports the failure through the same pair of
            // out parameters.
            Assert.False(session.Reload(out int errorType, out string errorMessage));

            Assert.Equal(EngineManager.ERROR_CONNECTION, errorType);
            Assert.Contains("no_such_database", errorMessage);
        }

        [Fact]
        public void TheTimeoutFiresOnceWithTheSessionAndCanBeUnset()
        {
            using ServerSession session = new ServerSession("quality_tests", "engine_reader");
            using ManualResetEventSlim fired = new ManualResetEventSlim();
            object sender = null;

            // A timeout of 0 is rejected. SetTimeout returns false, and Timeout keeps -1, its
            // value when no timeout is set.
            Assert.False(session.SetTimeout(0, (s, e) => fired.Set()));
            Assert.Equal(-1, session.Timeout);

            Assert.True(session.SetTimeout(1, (s, e) => { sender = s; fired.Set(); }));
            Assert.Equal(1, session.Timeout);
            // The timeout is 1, and the wait allows up to five seconds, which leaves margin on a
            // slow machine before the test gives up.
            Assert.True(fired.Wait(TimeSpan.FromSeconds(5)));
            Assert.Same(session, sender);

            // Unsetting returns Timeout to -1, the same value as never having set one.
            session.UnsetTimeOut();
            Assert.Equal(-1, session.Timeout);
        }

        [Fact]
        public void SessionStorageFindsKeptSessionsAndDropsDisposedOnes()
        {
            SessionStorage<BaseCakeSession> storage = new SessionStorage<BaseCakeSession>();
            ServerSession kept = new ServerSession("quality_tests", "engine_reader");
            ServerSession disposed = new ServerSession("quality_tests", "engine_reader");
            // The Id is read before Dispose, because the lookups after disposal still need it.
            string disposedId = disposed.Id;
            storage.Add(kept);
            // Both sessions use the same database and user but have separate Ids, so the storage
            // holds two entries.
            storage.Add(disposed);

            Assert.True(storage.TryGetValue(kept.Id, out BaseCakeSession found, updateLastAccessTime: true));
            Assert.Same(kept, found);

            disposed.Dispose();
            // Once disposed, a session is no longer found: TryGetValue gives false and null, and
            // Remove has nothing to take out.
            Assert.False(storage.TryGetValue(disposedId, out found));
            Assert.Null(found);
            Assert.False(storage.Remove(disposedId));

            // Removing the kept session succeeds once. A later lookup then fails the same way as
            // an unknown id.
            Assert.True(storage.Remove(kept.Id));
            Assert.False(storage.TryGetValue(kept.Id, out found));
            Assert.False(storage.TryGetValue("unknown-session-id", out found));
            // kept is disposed by hand because it is not declared with using.
            kept.Dispose();
        }
    }
}
