using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.IConnectionFactory;
using Privara.Licensing;
using System;
using System.Data;
using System.IO;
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
        public const string GOOD_TEXT = "The controller shall display the alarm.";

        public static TrcAuthoringSession Connect(string database)
        {
            string error = string.Empty;
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", database, "quality12", "quality12", false, null, ref error, true)
                ?? throw new InvalidOperationException("Quality database not reachable: " + error);
            Execute(connections, "DROP TABLE IF EXISTS QualityProjectModule, QualityProjectConnection, QualityProject, IrqaBlockMetric, QuarinorMetricRange, QuarinorMetric, IrqaRequisite, IrqaBlock, IrqaProject, IrqaDataBase");
            Execute(connections, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quality.mariadb.sql")));
            Execute(connections, @"INSERT INTO QuarinorMetric (id, Name, Kind, Description) VALUES (1, 'Correctness', 'Correctness', 'Follows a requirement pattern');
              INSERT INTO QuarinorMetricRange (QuarinorMetric, LowValue, HighValue, QualityId) VALUES (1, 0, 0.5, 1), (1, 0.5, 1, 2), (1, 1, 2, 3);
              INSERT INTO IrqaBlock (id, Name, DefaultForMetrics, MetricsDescription) VALUES (1, 'Default metrics', 1, 'Correctness');
              INSERT INTO IrqaBlockMetric (IrqaBlock, QuarinorMetric) VALUES (1, 1);");

            CAKEEngine engine = new CAKEEngine();
            Term_Tag system = engine.AddTerm_Tag("System", engine.NounType, 100);
            engine.AddTerm("controller", system);
            engine.AddTerm("display", engine.VerbType);
            engine.AddTerm("alarm", engine.NounType);
            engine.AddTerm("the", engine.StopWordType);
            engine.AddTerm("shall", engine.StopWordType);
            Pattern pattern = engine.AddPattern("The [System] shall [Verb] the [Noun]");
            pattern.Indexable = true;
            foreach (Pattern_SLOT slot in new[] { new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = system }, new Pattern_SLOT { NameRestriction = "shall" },
                new Pattern_SLOT { TermTagRestriction = engine.VerbType }, new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = engine.NounType } })
            {
                pattern.AddSLOT(slot);
            }
            Pattern_Group functional = new Pattern_Group(engine, 501, "Functional");
            functional.AddPattern(pattern, 1);
            engine.Pattern_Groups.Add(functional.InternalCode, functional);
            typeof(CAKEEngine).GetProperty(nameof(CAKEEngine.Connection)).SetValue(engine, connections);

            TrcAuthoringSession session = new TrcAuthoringSession(CAKEDBConnectionType.MySQL, "127.0.0.1", database, "quality12", "quality12", false, null,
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
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", database, "quality12", "quality12", false, null, ref error, true);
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

        private static void Execute(ICakeConnections connections, string sql)
        {
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
