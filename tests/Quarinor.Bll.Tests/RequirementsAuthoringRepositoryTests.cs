/*
 * Runs the authoring repository's steps on the shared QualityDatabaseFixture. Each test opens a
 * CSV-backed project and block, optionally attaches the template metrics, then adds requirements.
 * Each test uses its own project code because the fixture's database is shared by every test in
 * the class. The tests cover the pseudo pattern groups, a block without metrics, the correctness
 * PDF report after a licence lock is refused, and block lookup scoped to its project.
 */
using Cake.Engine;
using Core.Enums;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Quarinor.Dal;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using Ralleno.NET.Processor.Requirements;
using Xunit;

namespace Quarinor.Bll.Tests
{
    /// <summary>
    /// The authoring session's steps (as 010's TrcAuthoringSession takes them) on the quality
    /// database and the engine of the fixture.
    /// </summary>
    public class RequirementsAuthoringRepositoryTests : IClassFixture<QualityDatabaseFixture>
    {
        private const string GOOD_TEXT = "The cruise control shall display the alarm.";

        private readonly QualityDatabaseFixture _fixture;
        private readonly DataBaseManager _manager;
        private readonly RequirementsAuthoringRepository _repository;

        public RequirementsAuthoringRepositoryTests(QualityDatabaseFixture fixture)
        {
            _fixture = fixture;
            // xUnit builds the class anew for each test, so each test gets its own DataBaseManager
            // over the connections shared through the fixture.
            _manager = new DataBaseManager(fixture.Connections, 0, 0);
            _repository = _manager.RequirementsAuthoringRepository;
        }

        private AuthoringBlock OpenBlock(string projectCode, bool withMetrics = true)
        {
            AuthoringDatabase database = new AuthoringDatabase(DatabaseType.CSV, string.Empty, "requirements.csv", string.Empty, "tester", string.Empty);
            AuthoringProject project = new AuthoringProject(database, "requirements.csv", "Cruise control", projectCode, "tester", true, true, true, true, true);
            AuthoringBlock block = new AuthoringBlock(project, "M1", "Module 1", string.Empty, string.Empty, string.Empty, true, true, true, true, true, true, true, true);
            // InitProject must come before InitBlock, and metrics are attached only after the
            // block exists; the repository keeps the current block in BlockRow for later calls.
            Assert.True(_repository.InitProject(RQSApp.TRC, project, false, false));
            Assert.True(_repository.InitBlock(_fixture.Engine, block, true));
            if (withMetrics)
            {
                // Copies the metrics of the default template block, the only one
                // GetDefaultBlocksForDefaultMetrics lists, as the test below checks.
                Assert.True(_repository.SetDefaultMetricsForBlock(_fixture.Engine, 1, "Default metrics", false));
            }
            return block;
        }

        private void OpenRequirement(AuthoringBlock block, string code, string text)
        {
            AuthoringRequirement requirement = new AuthoringRequirement(block, string.Empty, code, "1", block.Name, "req://" + code, "Header " + code, text,
                1, DateTime.Now, DateTime.Now, "tester", string.Empty, string.Empty, null, string.Empty, null, null, 0, 0, "tester@example.org", 0, 0, null);
            // The requirement is added to the in-memory block first and then registered in the
            // database with the engine.
            block.AddBlockRequirement(requirement, false);
            Assert.True(_repository.InitRequirement(_fixture.Engine, requirement, null, true));
        }

        [Fact]
        public void ThePseudoGroupsListAllPatternsOrNone()
        {
            OpenBlock("P-GROUPS");
            // Group code -2 lists every pattern, which is a single one in the fixture engine, and
            // -1 lists none; a real group with no patterns in this engine also gives none.
            Assert.Single(_repository.GetPatternsByPatternGroup(_fixture.Engine, new AuthoringPatternGroup(-2, string.Empty, 0)));
            Assert.Empty(_repository.GetPatternsByPatternGroup(_fixture.Engine, new AuthoringPatternGroup(-1, string.Empty, 0)));
            Assert.Empty(_repository.GetPatternsByPatternGroup(_fixture.Engine, new AuthoringPatternGroup(502, "Performance", 1)));
        }

        [Fact]
        public void ABlockWithoutMetricsHasNoQualityAndOnlyTemplatesGiveMetrics()
        {
            AuthoringBlock block = OpenBlock("P-NOMETRICS", withMetrics: false);
            Assert.False(_repository.HasBlockMetrics());
            // The block's own id is refused as a metrics source, since it is not a default
            // template.
            Assert.False(_repository.SetDefaultMetricsForBlock(_fixture.Engine, _repository.BlockRow.id, "Not a template", false));

            // Calculate_Quality returns its results through these ref variables; with no block
            // metrics it answers false.
            MatchingState state = MatchingState.Unknown;
            MatchedPattern[] matched = null;
            int qualityId = 0, followed = 0;
            double value = 0;
            AuthoringMetric[] metrics = null;
            Artifact artifact = null;
            List<Cake.Indexer.PatternsTree.AuthoringInfo> infos = null;
            MatchedPatternMismatch mismatch = null;
            User user = null;
            Assert.False(_repository.Calculate_Quality(_fixture.Indexer, null, new IndividualMetrics.TermGroups(_fixture.Indexer), new IndividualMetrics.RuleGroups(_fixture.Engine),
                "tester", ref user, "H", GOOD_TEXT, null, null, new CorrectnessProcessor(), ref state, ref matched, ref qualityId, ref value, ref metrics,
                ref artifact, ref infos, ref mismatch, ref followed));
            Assert.Equal("Default metrics", Assert.Single(_manager.BlockRepository.GetDefaultBlocksForDefaultMetrics()).Name);
        }

        [Fact]
        public void TheReportIsRefusedWithoutALicenceAndWrittenBehindIt()
        {
            using (FeatureManager featureManager = FeatureManager.CreateNew())
            {
                Assert.Throws<LicenseException>(() => featureManager.Lock(Licenses.FullQuarinorLicense.Key, "1.0"));
            }

            AuthoringBlock block = OpenBlock("P-REPORT");
            OpenRequirement(block, "REQ-3", GOOD_TEXT);
            QualityCache cache = _manager.QualityCacheRepository.GetQualityCache(null, false);
            // Each work product maps its URI to its stored quality XML, a date, an integer and a
            // null string; here there is one requirement at quality 3 with a Correctness value of
            // 1.
            var workproducts = new Dictionary<string, Tuple<string, DateTime, int, string>>
            {
                { "req://REQ-3", Tuple.Create("<Quality qualityId=\"3\" value=\"3\"><Metric id=\"1\" name=\"Correctness\" value=\"1\" qualityId=\"3\" /></Quality>", DateTime.Now, 0, (string)null) }
            };
            string path = null;
            Assert.True(_manager.IndividualMetricAssessmentRepository.StoreProjectReportInASharedResource(
                cache.GetMetricPerTypeIdByMetricIdAndTypeId, cache.GetMetricPerTypeByMetricPerTypeId, cache.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId,
                block, _repository.BlockRow, workproducts, RequirementManagementSystem.Generic, cache.Metrics, cache.MetricsPerType, cache.MetricRanges,
                Path.GetTempPath(), "Correctness report", string.Empty, string.Empty, _fixture.Indexer, true, null, ref path, false, true));
            // The report is written under the temp path and its file path comes back by ref; it is
            // read and deleted before the content asserts, so a failed assert leaves no file
            // behind.
            string pdf = File.ReadAllText(path);
            File.Delete(path);
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.Contains("1. req://REQ-3   level 3", pdf);
            // The parentheses are backslash-escaped because PDF text strings escape them inside
            // the content stream.
            Assert.Contains("Correctness: 1 \\(level 3\\)", pdf);
        }
    
        [Fact]
        public void ABlockOfTheToolIsFoundByItsCodeOnlyInItsOwnProject()
        {
            AuthoringBlock block = OpenBlock("P-LOOKUP", false);
            Assert.Equal("M1", _manager.BlockRepository.GetBlockRowByIBlock(block).internalCode);

            AuthoringDatabase database = new AuthoringDatabase(DatabaseType.CSV, string.Empty, "requirements.csv", string.Empty, "tester", string.Empty);
            AuthoringProject other = new AuthoringProject(database, "requirements.csv", "Other", "P-NOT-OPENED", "tester", true, true, true, true, true);
            // Same block code, but its project was never passed to InitProject, so no row is
            // found.
            Assert.Null(_manager.BlockRepository.GetBlockRowByIBlock(new AuthoringBlock(other, "M1", "Module 1", string.Empty, string.Empty, string.Empty, true, true, true, true, true, true, true, true)));
        }
    }
}
