using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.IConnectionFactory;
using System;
using System.Data;
using System.IO;

namespace Quarinor.Authoring.Library.Tests
{
    /// <summary>
    /// What the licence server grants the sessions under test: the quality database (MariaDB, quality_tests.sql)
    /// loaded with the shipped schema and one metric in a metric template, and an engine built in memory (terms,
    /// one requirement pattern in a group). Shared with the tests of 018 and 013.
    /// </summary>
    internal static class GrantedEngine
    {
        public const string GOOD_TEXT = "The controller shall display the alarm.";

        public static ICakeConnections LoadQualityDatabase(string database, string user)
        {
            string error = string.Empty;
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", database, user, user, false, null, ref error, true)
                ?? throw new InvalidOperationException("Quality database not reachable: " + error);
            Execute(connections, "DROP TABLE IF EXISTS QualityProjectModule, QualityProjectConnection, QualityProject, IrqaBlockMetric, QuarinorMetricRange, QuarinorMetric, IrqaRequisite, IrqaBlock, IrqaProject, IrqaDataBase");
            Execute(connections, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quality.mariadb.sql")));
            Execute(connections, @"INSERT INTO QuarinorMetric (id, Name, Kind, Description) VALUES (1, 'Correctness', 'Correctness', 'Follows a requirement pattern');
              INSERT INTO QuarinorMetricRange (QuarinorMetric, LowValue, HighValue, QualityId) VALUES (1, 0, 0.5, 1), (1, 0.5, 1, 2), (1, 1, 2, 3);
              INSERT INTO IrqaBlock (id, Name, DefaultForMetrics, MetricsDescription) VALUES (1, 'Default metrics', 1, 'Correctness');
              INSERT INTO IrqaBlockMetric (IrqaBlock, QuarinorMetric) VALUES (1, 1);");
            return connections;
        }

        public static CAKEEngine Build(out Pattern pattern)
        {
            CAKEEngine engine = new CAKEEngine();
            Term_Tag system = engine.AddTerm_Tag("System", engine.NounType, 100);
            engine.AddTerm("controller", system);
            engine.AddTerm("display", engine.VerbType);
            engine.AddTerm("alarm", engine.NounType);
            engine.AddTerm("the", engine.StopWordType);
            engine.AddTerm("shall", engine.StopWordType);
            pattern = engine.AddPattern("The [System] shall [Verb] the [Noun]");
            pattern.Indexable = true;
            foreach (Pattern_SLOT slot in new[] { new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = system }, new Pattern_SLOT { NameRestriction = "shall" },
                new Pattern_SLOT { TermTagRestriction = engine.VerbType }, new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = engine.NounType } })
            {
                pattern.AddSLOT(slot);
            }
            Pattern_Group functional = new Pattern_Group(engine, 501, "Functional");
            functional.AddPattern(pattern, 1);
            engine.Pattern_Groups.Add(functional.InternalCode, functional);
            return engine;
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
