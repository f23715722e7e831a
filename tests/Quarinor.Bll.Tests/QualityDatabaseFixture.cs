using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using System.Data;

namespace Quarinor.Bll.Tests
{
    /// <summary>
    /// The quality database (MariaDB on 127.0.0.1, see quality_tests.sql) loaded with the shipped
    /// schema, three metrics in a metric template, and an engine with one requirement pattern.
    /// </summary>
    public class QualityDatabaseFixture
    {
        /// <summary>
        /// One database per target framework, as both test runs go at once.
        /// </summary>
#if NETFRAMEWORK
        private const string DATABASE = "quality_issue12_net48";
#else
        private const string DATABASE = "quality_issue12";
#endif

        public QualityDatabaseFixture()
        {
            string error = string.Empty;
            Connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", DATABASE, "quality12", "quality12", false, null, ref error, true)
                ?? throw new InvalidOperationException("Quality database not reachable: " + error);
            Execute("DROP TABLE IF EXISTS QualityProjectModule, QualityProjectConnection, QualityProject, IrqaBlockMetric, QuarinorMetricRange, QuarinorMetric, IrqaRequisite, IrqaBlock, IrqaProject, IrqaDataBase");
            Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "quality.mariadb.sql")));
            Execute(@"INSERT INTO QuarinorMetric (id, Name, Kind, Description) VALUES
                (1, 'Correctness', 'Correctness', 'Follows a requirement pattern'), (2, 'Size', 'WordCount', 'Number of words'), (3, 'Vocabulary', 'UnknownWords', 'Words outside the ontology');
              INSERT INTO QuarinorMetricRange (QuarinorMetric, LowValue, HighValue, QualityId) VALUES
                (1, 0, 0.5, 1), (1, 0.5, 1, 2), (1, 1, 2, 3),
                (2, 0, 3, 1), (2, 3, 20, 3), (2, 20, 1000, 2),
                (3, 0, 1, 3), (3, 1, 3, 2), (3, 3, 1000, 1);
              INSERT INTO IrqaBlock (id, Name, DefaultForMetrics, MetricsDescription) VALUES (1, 'Default metrics', 1, 'Correctness, size and vocabulary');
              INSERT INTO IrqaBlockMetric (IrqaBlock, QuarinorMetric) VALUES (1, 1), (1, 2), (1, 3);");

            Engine = new CAKEEngine();
            Term_Tag system = Engine.AddTerm_Tag("System", Engine.NounType, 100);
            foreach (string name in new[] { "system", "controller", "cruise control" })
            {
                Engine.AddTerm(name, system);
            }
            foreach (string name in new[] { "send", "display" })
            {
                Engine.AddTerm(name, Engine.VerbType);
            }
            foreach (string name in new[] { "message", "alarm" })
            {
                Engine.AddTerm(name, Engine.NounType);
            }
            foreach (string name in new[] { "the", "shall" })
            {
                Engine.AddTerm(name, Engine.StopWordType);
            }
            Pattern pattern = Engine.AddPattern("The [System] shall [Verb] the [Noun]");
            pattern.Indexable = true;
            pattern.AddSLOT(new Pattern_SLOT { NameRestriction = "the" });
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = system });
            pattern.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = Engine.VerbType });
            pattern.AddSLOT(new Pattern_SLOT { NameRestriction = "the" });
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = Engine.NounType });
            Pattern_Group functional = new Pattern_Group(Engine, 501, "Functional");
            functional.AddPattern(pattern, 1);
            Engine.Pattern_Groups.Add(functional.InternalCode, functional);
            Engine.Pattern_Groups.Add(502, new Pattern_Group(Engine, 502, "Performance"));
            Pattern = pattern;

            Indexer = new Indexer(Engine, null);
        }

        public ICakeConnections Connections { get; }

        public CAKEEngine Engine { get; }

        public Pattern Pattern { get; }

        public Indexer Indexer { get; }

        public void Execute(string sql)
        {
            using IDbConnection connection = Connections.CreateConnection();
            connection.Open();
            using IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }
}
