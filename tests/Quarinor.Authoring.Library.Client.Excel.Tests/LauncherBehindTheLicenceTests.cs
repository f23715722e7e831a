/*
 * Drives the Excel launcher's authoring path against a freshly loaded quality database. Each test
 * instance reloads the database with two metrics, builds the in-memory engine and makes the
 * workbook's database, project and sheet block. Author replays the init, save and build calls for
 * one sheet row through the DataBaseManager's repository, so the tests can compare the returned
 * quality level with the row stored in IrqaRequisite. The second test injects the manager, block,
 * engine and indexer into an ExcelLauncher by reflection, then calls its private metric-set update
 * and ClearAll, checking the console output and the tables after each. The block join only finds a
 * row because Author ran first.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Quarinor.Authoring.Library.Tests;
using Quarinor.Bll;
using Quarinor.Face.Authoring;
using Quarinor.IndividualMetrics;
using Xunit;

namespace Quarinor.Authoring.Library.Client.Excel.Tests
{
    /// <summary>
    /// The launcher behind the licence (which the licence stand-in refuses, and whose splash and
    /// editor are WPF): the calls StartAuthoring makes on the quality database (MariaDB
    /// quality_launcher_tests, see quality_tests.sql) for a sheet's row, then the launcher's own metric
    /// set change and ClearAll, given the engine and database the licence would let it make.
    /// </summary>
    // One at a time with the other tests: the messages are read from the console.
    [Collection("Launcher")]
    public class LauncherBehindTheLicenceTests
    {
        /// <summary>
        /// Opened in the constructor. Query and the second test's INSERT go through it, so they see
        /// the same tables the repository writes.
        /// </summary>
        private readonly ICakeConnections connections;
        private readonly DataBaseManager dbManager;
        /// <summary>
        /// Built once per test instance with the terms and pattern group 501. The pattern it
        /// returns through out is discarded.
        /// </summary>
        private readonly CAKEEngine engine = GrantedEngine.Build(out _);
        /// <summary>
        /// Not readonly, because Author and the first test pass indexer and retrieval by ref to
        /// BuildQualityRequirementFromIWorkproductInformation.
        /// </summary>
        private Indexer indexer;
        private CAKERetrieval retrieval;
        private readonly AuthoringProject project;
        private readonly AuthoringBlock block;

        /// <summary>
        /// Registered once for the type, before any instance exists, so the WPF reference resolves
        /// by the time ExcelLauncher is loaded. Any other failed assembly gets null and fails as
        /// usual.
        /// </summary>
        static LauncherBehindTheLicenceTests()
        {
            // Mono has no WPF: the launcher's window fields and message boxes come from the example host's stand-in.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,")
                ? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.PresentationFramework.dll"))
                : null;
        }

        public LauncherBehindTheLicenceTests()
        {
            // xUnit creates a new instance per test, so every test drops and reloads the tables.
            // The 2 loads Correctness and Size, but not Vocabulary, into default set 1.
            connections = GrantedEngine.LoadQualityDatabase("quality_launcher_tests", "quality_launcher", 2);
            indexer = new Indexer(engine, null);
            byte retrievalId = 0;
            // retrievalId starts at 0 and is passed by ref, so the call may change it. The local
            // is not read again.
            retrieval = DataBaseManager.GetSuitableRetrievalConfiguration(engine, ref retrievalId);
            dbManager = new DataBaseManager(connections, 0, 0);

            // The workbook's database, project and sheet block, as the launcher's first call makes them.
            AuthoringDatabase database = new AuthoringDatabase(Face.Enums.DatabaseType.Rhapsody, "/books", "/books", string.Empty, string.Empty, string.Empty, false, false);
            project = new AuthoringProject(database, string.Empty, "reqs.xlsx", "reqs.xlsx", null, true, true, true, true, true);
            block = new AuthoringBlock(project, "Sheet1$", "Sheet1", string.Empty, string.Empty, string.Empty, false, true, true, true, true, true, true, false);
        }

        private AuthoringRequirement Row(string id, string text)
        {
            return new AuthoringRequirement(block, string.Empty, id, string.Empty, string.Empty, "file:///books/reqs.xlsx;Sheet1;" + id, string.Empty, text, 0,
                DateTime.Now, DateTime.Now, "ann", string.Empty, string.Empty, null, string.Empty, null, null);
        }

        /// <summary>
        /// StartAuthoring's calls for a row, the block taking the default metric set as the selector's choice does.
        /// </summary>
        private IRequirementQuality Author(AuthoringRequirement row)
        {
            // The Init calls must run in this order on this one repository object, because later
            // steps read its BlockRow and Block.
            RequirementsAuthoringRepository repository = dbManager.RequirementsAuthoringRepository;
            Assert.True(repository.InitProject(Core.Enums.RQSApp.RequirementsAnalyzerPlugin, block.Project, false));
            Assert.True(repository.InitBlock(engine, block, true));
            Assert.True(repository.InitRequirement(engine, row, null, true));
            repository.SetTermGroupsAndRuleGroups(new TermGroups(indexer), new RuleGroups(engine));
            // Only the first row authored in a test finds the block without metrics. For REQ-2,
            // set 1 is already assigned by REQ-1's call, so this step is skipped.
            if (!repository.HasBlockMetrics(repository.BlockRow.id))
            {
                Assert.True(repository.SetDefaultMetricsForBlock(engine, 1, "Default metrics"));
            }
            // Only success is checked and the out values are ignored. The first test verifies the
            // stored QualityId separately with a query.
            Assert.True(repository.SaveEditingRequirementQuality(indexer, retrieval, string.Empty, row.Description, null, null, true, string.Empty,
                out User user, new Ralleno.NET.Processor.Requirements.CorrectnessProcessor(), out int userId, null, null,
                out string login, out string log, out DateTime date, out int qualityId, out string properties, out double value));
            // Returns null for a block that was never initialised, as the first test's last
            // assertion shows.
            return repository.BuildQualityRequirementFromIWorkproductInformation(ref indexer, ref retrieval, row, repository.Block, null, null, Cake.Utilities.State.Modified);
        }

        [Fact]
        public void AuthoringARowGivesTheLevelAndSummaryTheColumnsShow()
        {
            // Six words that fill every pattern slot, so both Correctness and Size are expected to
            // be High, with overall id 3.
            RequirementQualityLevel matched = Author(Row("REQ-1", "The controller shall display the alarm")).IRequirement;
            // Stops after the third slot, so Correctness drops to Medium while Size stays High.
            // The expected overall level is Medium, id 2.
            RequirementQualityLevel begun = Author(Row("REQ-2", "The controller shall")).IRequirement;

            // The date is compared by day only, because the stored time of day differs from
            // DateTime.Today.
            Assert.Equal(new object[] { "High", 3, "Correctness: High; Size: High", DateTime.Today },
                new object[] { matched.QualityLevelName, matched.QualityLevelId, matched.QualityDescription, matched.QualityDate.Date });
            Assert.Equal(new object[] { "Medium", 2, "Correctness: Medium; Size: High" },
                new object[] { begun.QualityLevelName, begun.QualityLevelId, begun.QualityDescription });
            // The saved QualityId must equal the level read back, showing the save wrote it to the
            // table.
            Assert.Equal(3, Convert.ToInt32(Query("SELECT QualityId FROM IrqaRequisite WHERE internalCode = 'REQ-1'").Rows[0][0]));
            // A block never passed to InitBlock. Building a row against it must give null rather
            // than throw.
            AuthoringBlock unknown = new AuthoringBlock(project, "Other$", "Other", string.Empty, string.Empty, string.Empty, false, true, true, true, true, true, true, false);
            Assert.Null(dbManager.RequirementsAuthoringRepository.BuildQualityRequirementFromIWorkproductInformation(
                ref indexer, ref retrieval, Row("REQ-3", "The controller shall"), unknown, null, null, Cake.Utilities.State.Created));
        }

        [Fact]
        public void ANewMetricSetMakesTheBlocksRowsWaitForAssessmentAndClearAllDeletesTheWorkbook()
        {
            Author(Row("REQ-1", "The controller shall display the alarm"));
            // Adds metric set 10, holding only metric 1 (Correctness) and also marked as default,
            // so the launcher has a second set to switch the sheet to.
            GrantedEngine.Execute(connections, "INSERT INTO IrqaBlock (id, Name, DefaultForMetrics) VALUES (10, 'Strict', 1); INSERT INTO IrqaBlockMetric VALUES (10, 1);");
            ExcelLauncher launcher = new ExcelLauncher();
            // The launcher's private fields are set to this test's objects. A misspelt field name
            // makes GetField return null, and then SetValue throws a NullReferenceException.
            foreach (var field in new (string, object)[] { ("_dbManager", dbManager), ("_iBlock", block), ("_engine", engine), ("_indexer", indexer) })
            {
                typeof(ExcelLauncher).GetField(field.Item1, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(launcher, field.Item2);
            }

            // Captures whatever the private method writes to the console. The arguments are the
            // new set's id and name.
            string said = ExcelFixture.Capture(() => typeof(ExcelLauncher).GetMethod("UpdateSelectedBlockState", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(launcher, new object[] { 10, "Strict" }));

            // Empty output means the switch produced no message.
            Assert.Equal(string.Empty, said);
            // After the switch, the sheet block points at set 10 and REQ-1's QualityId is NULL,
            // leaving the row waiting for a new assessment.
            DataRow row = Query("SELECT b.MetricsBlock, r.QualityId FROM IrqaBlock b JOIN IrqaRequisite r ON r.IrqaBlock = b.id WHERE b.Code = 'Sheet1$'").Rows[0];
            Assert.Equal(10, Convert.ToInt32(row[0]));
            Assert.Equal(DBNull.Value, row[1]);

            launcher.ClearAll();

            // UNION merges the three tables into one result, so zero rows means requisites,
            // projects and databases are all gone.
            Assert.Equal(0, Query("SELECT id FROM IrqaRequisite UNION SELECT id FROM IrqaProject UNION SELECT id FROM IrqaDataBase").Rows.Count);
            // The two metric sets, 1 and 10, remain, while the sheet block (the third row) has
            // been removed.
            Assert.Equal(2, Query("SELECT id FROM IrqaBlock").Rows.Count);
        }

        /// <summary>
        /// Opens a fresh connection per query and loads the whole result into a DataTable before
        /// the connection is disposed, so rows can be read afterwards.
        /// </summary>
        private DataTable Query(string sql)
        {
            using (IDbConnection connection = connections.CreateConnection())
            using (IDbCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                DataTable table = new DataTable();
                table.Load(command.ExecuteReader());
                return table;
            }
        }
    }
}
