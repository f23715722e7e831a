using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.IConnectionFactory;
using Privara.Licensing;
using System;
using System.Data;
using System.Reflection;
using System.Threading;

namespace Quarinor.Authoring.Library.Tests
{
    /// <summary>
    /// Stands where the licence server has granted the engine: the session (as 018 builds it) is given an
    /// engine built in memory (terms, one requirement pattern in a group) on the quality database
    /// (MariaDB, quality_tests.sql), so its own Connect goes on behind the licence check.
    /// </summary>
    internal static class GrantedAuthoringSession
    {
        public const string GOOD_TEXT = GrantedEngine.GOOD_TEXT;

        public static TrcAuthoringSession Connect(string database)
        {
            ICakeConnections connections = GrantedEngine.LoadQualityDatabase(database, "quality_tests");
            CAKEEngine engine = GrantedEngine.Build(out _);
            typeof(CAKEEngine).GetProperty(nameof(CAKEEngine.Connection)).SetValue(engine, connections);

            TrcAuthoringSession session = new TrcAuthoringSession(CAKEDBConnectionType.MySQL, "127.0.0.1", database, "quality_tests", "quality_tests", false, null,
                0, 0, FeatureManager.CreateNew(), 1, "ann", "u1", "Acme", "C1");
            // What the engine manager hands a session with its engine: the engine and the lock on its database.
            typeof(BaseCakeSession).GetField("_engine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, engine);
            typeof(BaseCakeSession).GetProperty("DatabaseLock", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, new SemaphoreSlim(1));
            if (!session.Connect(out int errorType, out string errorMessage))
            {
                throw new InvalidOperationException("Connect behind the licence: " + errorType + " " + errorMessage);
            }
            return session;
        }

        /// <summary>
        /// Reads the saved quality (id and text) of a requirement back from the quality database.
        /// </summary>
        public static string SavedQuality(string database, string requirementCode)
        {
            string error = string.Empty;
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", database, "quality_tests", "quality_tests", false, null, ref error, true);
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT CONCAT(QualityId, ' ', text) FROM IrqaRequisite WHERE internalCode = @code";
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@code";
                    parameter.Value = requirementCode;
                    command.Parameters.Add(parameter);
                    return command.ExecuteScalar() as string;
                }
            }
        }
    }
}
