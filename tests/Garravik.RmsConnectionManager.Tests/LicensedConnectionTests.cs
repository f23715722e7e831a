using System.Data;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.IConnectionFactory;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The connection window's engine and quality database opening stays behind the licence.
    /// </summary>
    public class LicensedConnectionTests
    {
        public LicensedConnectionTests()
        {
            WpfStandIns.Register();
        }

        /// <summary>
        /// A quality database that answers (nothing is read from it before the licence).
        /// </summary>
        private class AnsweringDatabase : ICakeConnections
        {
            public CAKEDBConnectionType ConnectionType => CAKEDBConnectionType.MySQL;
            public string Server => "127.0.0.1";
            public string DataBase => "quality";
            public string User => "alice";
            public string SecurityInformation => null;
            public IDbConnection CreateConnection() => throw new System.NotSupportedException();
            public bool CheckConnection(ref string error) => true;
            public void DisconnectAditionalConnections() { }
        }

        [Fact]
        public void TheEngineIsNotOpenedWhenTheLicenceServerRefuses()
        {
            CAKEEngine engine = null;
            string errorMessage = null;
            Assert.False(GetIndexerFromSesServer.CreateEngine(new AnsweringDatabase(), ref engine, ref errorMessage, false));
            Assert.Null(engine);
            Assert.StartsWith("No license source is set", errorMessage);
        }
    }
}
