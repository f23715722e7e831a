/*
 * Sets up what the sessions under test work on. LoadQualityDatabase rebuilds the quality tables
 * from the schema file and fills the metric, range and default-set rows. Build makes the in-memory
 * engine, and Execute runs SQL on a new connection. Because every load drops and recreates the
 * tables, a database must be loaded before sessions are built on it. The engine holds no database
 * state and can be built at any time.
 */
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
    /// loaded with the shipped schema and the first metrics (correctness, size, vocabulary) in a metric template,
    /// and an engine built in memory (terms, one requirement pattern in a group). Shared with the tests of 018,
    /// 013, 028 and Quarinor.Bll.
    /// </summary>
    internal static class GrantedEngine
    {
        /// <summary>
        /// Six words that fill every slot of the pattern Build adds, followed by a period.
        /// </summary>
        public const string GOOD_TEXT = "The controller shall display the alarm.";

        /// <summary>
        /// One VALUES tuple per metric, in the form (id, Name, Kind, Description). The array order
        /// is the order in which metrics are taken.
        /// </summary>
        private static readonly string[] METRICS = { "(1, 'Correctness', 'Correctness', 'Follows a requirement pattern')",
            "(2, 'Size', 'WordCount', 'Number of words')", "(3, 'Vocabulary', 'UnknownWords', 'Words outside the ontology')" };

        /// <summary>
        /// Each entry lists the ranges of the metric at the same index, in the form (metric, low,
        /// high, quality id). For Size, 6 words falls in 3 to 20 and gives quality id 3, while 25
        /// words gives 2.
        /// </summary>
        private static readonly string[] RANGES = { "(1, 0, 0.5, 1), (1, 0.5, 1, 2), (1, 1, 2, 3)",
            "(2, 0, 3, 1), (2, 3, 20, 3), (2, 20, 1000, 2)", "(3, 0, 1, 3), (3, 1, 3, 2), (3, 3, 1000, 1)" };

        /// <summary>
        /// metrics caps how many metrics and ranges are inserted, counting from Correctness: 1
        /// gives Correctness only, 2 adds Size, and 3 loads all. A value above 3 makes string.Join
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public static ICakeConnections LoadQualityDatabase(string database, string user, int metrics = 1)
        {
            string error = string.Empty;
            // A null factory means the server was not reached. The error text filled by ref is
            // carried into the exception.
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", database, user, user, false, null, ref error, true)
                ?? throw new InvalidOperationException("Quality database not reachable: " + error);
            // Dropping every table first lets the load run again on a database an earlier test
            // filled.
            Execute(connections, "DROP TABLE IF EXISTS QualityProjectConnectionConfiguration, QualityProjectModule, QualityProjectConnection, QualityProject, IrqaBlockMetric, QuarinorMetricRange, QuarinorMetric, IrqaRequisite, IrqaBlock, IrqaProject, IrqaDataBase");
            // The schema file is read from the test output directory.
            Execute(connections, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quality.mariadb.sql")));
            // The INSERT…SELECT links set 1 to every metric just inserted, so the set's content
            // follows the metrics argument.
            Execute(connections, "INSERT INTO QuarinorMetric (id, Name, Kind, Description) VALUES " + string.Join(", ", METRICS, 0, metrics)
                + "; INSERT INTO QuarinorMetricRange (QuarinorMetric, LowValue, HighValue, QualityId) VALUES " + string.Join(", ", RANGES, 0, metrics)
                + "; INSERT INTO IrqaBlock (id, Name, DefaultForMetrics, MetricsDescription) VALUES (1, 'Default metrics', 1, 'Correctness')"
                + "; INSERT INTO IrqaBlockMetric (IrqaBlock, QuarinorMetric) SELECT 1, id FROM QuarinorMetric");
            return connections;
        }

        public static CAKEEngine Build(out Pattern pattern)
        {
            CAKEEngine engine = new CAKEEngine();
            // controller is the only term under the System tag, which the pattern's second slot
            // requires.
            Term_Tag system = engine.AddTerm_Tag("System", engine.NounType, 100);
            engine.AddTerm("controller", system);
            engine.AddTerm("display", engine.VerbType);
            engine.AddTerm("alarm", engine.NounType);
            // "the" and "shall" are stop words. The pattern's slots match them by name.
            engine.AddTerm("the", engine.StopWordType);
            engine.AddTerm("shall", engine.StopWordType);
            pattern = engine.AddPattern("The [System] shall [Verb] the [Noun]");
            pattern.Indexable = true;
            // The slots follow the pattern text in order: the, a System term, shall, a verb, the,
            // a noun. GOOD_TEXT fills them in turn.
            foreach (Pattern_SLOT slot in new[] { new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = system }, new Pattern_SLOT { NameRestriction = "shall" },
                new Pattern_SLOT { TermTagRestriction = engine.VerbType }, new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = engine.NounType } })
            {
                pattern.AddSLOT(slot);
            }
            // 501 is the group code the session tests pass in and expect back from
            // GetPatternGroups.
            Pattern_Group functional = new Pattern_Group(engine, 501, "Functional");
            functional.AddPattern(pattern, 1);
            engine.Pattern_Groups.Add(functional.InternalCode, functional);
            return engine;
        }

        /// <summary>
        /// ExecuteNonQuery receives the whole string, so several semicolon-separated statements run
        /// as one command, which LoadQualityDatabase relies on. Each call opens and disposes its
        /// own connection.
        /// </summary>
        public static void Execute(ICakeConnections connections, string sql)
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
