using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Utilities;
using Xunit;

namespace Cake.ConnectionFactory.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void ConnectionData_ReachesMariaDB()
        {
            // The connection type is parsed from the text MySQL rather than named directly.
            var data = new CAKEConnectionData
            {
                ConnectionType = (CAKEDBConnectionType)Enum.Parse(typeof(CAKEDBConnectionType), "MySQL"),
                Server = "127.0.0.1", DataBase = string.Empty, User = "ralleno", Password = "ralleno"
            };
            string error = string.Empty;

            // The error text becomes the assertion message, so a failing run shows the server's
            // reason.
            Assert.True(Factory.Factory.CheckConnection(data.CreateConnectionFactory(), false, false, ref error), error);
        }

        [Fact]
        public void WrongPassword_IsRefusedWithTheReason()
        {
            string error = string.Empty;
            // Unlike the next test, this call passes true last. Here a refused login gives null
            // instead of a factory, and the server's text lands in error.
            var connections = Factory.Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", string.Empty, "ralleno", "wrong", false, string.Empty, ref error, true);

            Assert.Null(connections);
            Assert.Contains("Access denied", error);
        }

        [Fact]
        public void TypeWithoutProvider_CannotConnect()
        {
            string error = string.Empty;
            // Without the trailing flag, a factory still comes back for MSAccess. The failure only
            // shows when CreateConnection is called.
            var connections = Factory.Factory.CreateFactory(CAKEDBConnectionType.MSAccess, "127.0.0.1", "db", "sa", "x", false, string.Empty, ref error);

            Assert.Throws<NotSupportedException>(() => connections.CreateConnection());
        }

        [Fact]
        public void ALibraryFile_IsAnSQLiteDatabase_MadeWhenMissing()
        {
            // A new GUID name in the temp folder makes sure the file does not exist before the
            // factory runs.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lib");
            string error = string.Empty;
            // Server, user and password are null: the library type gets only the file path, passed
            // as the database.
            var connections = Factory.Factory.CreateFactory(CAKEDBConnectionType.Cake_Lib, null, file, null, null, false, string.Empty, ref error, true);
            Assert.True(connections != null, error);

            using (var connection = connections.CreateConnection())
            {
                connection.Open();
                using var command = connection.CreateCommand();
                // One command creates, fills and reads a table, which shows the file is a working
                // SQLite database.
                command.CommandText = "CREATE TABLE terms (name TEXT); INSERT INTO terms VALUES ('pump'); SELECT name FROM terms";
                Assert.Equal("pump", command.ExecuteScalar());
            }
            // The file is still there after the connection is disposed, so it was written to disk.
            Assert.True(File.Exists(file));
        }
    }
}
