using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Quarinor.Authoring.Library.Tests;

namespace Quarinor.Bll.Tests
{
    /// <summary>
    /// The granted quality database (MariaDB on 127.0.0.1, see quality_tests.sql) with three metrics in
    /// the metric template, and the granted engine with more terms and a second pattern group.
    /// </summary>
    public class QualityDatabaseFixture
    {
        /// <summary>
        /// One database per target framework, as both test runs go at once.
        /// </summary>
#if NETFRAMEWORK
        private const string DATABASE = "quality_tests_net48";
#else
        private const string DATABASE = "quality_tests";
#endif

        public QualityDatabaseFixture()
        {
            Connections = GrantedEngine.LoadQualityDatabase(DATABASE, "quality_tests", 3);
            Engine = GrantedEngine.Build(out Pattern pattern);
            Pattern = pattern;
            Term_Tag system = Engine.Term_TagFromJC(100);
            foreach (string name in new[] { "system", "cruise control" })
            {
                Engine.AddTerm(name, system);
            }
            Engine.AddTerm("send", Engine.VerbType);
            Engine.AddTerm("message", Engine.NounType);
            Engine.Pattern_Groups.Add(502, new Pattern_Group(Engine, 502, "Performance"));

            Indexer = new Indexer(Engine, null);
        }

        public ICakeConnections Connections { get; }

        public CAKEEngine Engine { get; }

        public Pattern Pattern { get; }

        public Indexer Indexer { get; }
    }
}
