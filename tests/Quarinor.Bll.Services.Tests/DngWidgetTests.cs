using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Core.Enums;
using DngServer;
using Microsoft.AspNetCore.Mvc;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Quarinor.Authoring.Library.Tests;
using Quarinor.Bll.Services.Controllers;
using Quarinor.Bll.Services.Sessions;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using Ralleno.NET.Processor.Requirements;
using Xunit;
using Dng = Quarinor.Face.Dng;

namespace Quarinor.Bll.Services.Tests
{
    /// <summary>
    /// The widget session as /dng/connect makes it: the licence refuses its engine. The steps behind the
    /// licence are taken as the session takes them, on a module of the requirements server stand-in, an
    /// engine with one pattern and the quality database (MariaDB, quality_tests.sql).
    /// </summary>
    public class DngWidgetTests
    {
        [Fact]
        public void TheWidgetSessionIsRefusedByTheLicence()
        {
            CAKEEngine.SetGlobalLicenseInfo(Licenses.FullQuarinorLicense.Key, "1.0");
            using (DNGWidgetSession session = new DNGWidgetSession(CAKEDBConnectionType.MySQL, "127.0.0.1", "quality_issue12", "engine12", null, false, 0, 0,
                FeatureManager.CreateNew(), null, "http://127.0.0.1:1/rm", "http://127.0.0.1:1/jts", "http://127.0.0.1:1/gc", "dnguser", "dngpassword", "k", "s", "Initial", true, RQSApp.DngWidget))
            {
                Assert.False(session.Connect(out int errorType, out string errorMessage));
                Assert.Equal(EngineManager.ERROR_LICENSE, errorType);
            }
        }

        [Fact]
        public void ConnectIsRefusedBehindTheQuarinorServer()
        {
            using (QuarinorServer.QuarinorServerHost server = new QuarinorServer.QuarinorServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuarinorServer.conf")))
            {
                Settings.Instance.Server_Settings.Server_Port = server.Port;
                ObjectResult result = new DNGController().Connect("http://127.0.0.1:1/rm", "http://127.0.0.1:1/jts", "http://127.0.0.1:1/gc", "dnguser", "dngpassword", "k", "s", "Initial", true, "widget");

                Assert.Equal(200, result.StatusCode);
                Assert.Contains("Success = False", result.Value.ToString());
                Assert.Contains("Code = " + (int)Core.Errors.ErrorCode.ConnectionNoConnectionAssigned, result.Value.ToString());
            }
        }

        [Fact]
        public void AnUnknownSessionIdIsAnsweredAsNoSession()
        {
            ObjectResult active = new SessionController().IsSessionActive("no-such-session");
            Assert.Equal(200, active.StatusCode);
            ObjectResult groups = new QualityController().GetPatternGroups("no-such-session");
            Assert.Equal(400, groups.StatusCode);
            Assert.Contains("No session matches", groups.Value.ToString());
        }

        [Fact]
        public void TheWidgetStepsOnAModuleOfTheServer()
        {
            ICakeConnections connections = GrantedEngine.LoadQualityDatabase("quality_issue14", "quality14");
            CAKEEngine engine = GrantedEngine.Build(out Pattern pattern);
            Indexer indexer = new Indexer(engine, null);

            using (DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json")))
            {
                // The session's SwitchCurrentProject / SwitchCurrentModule on the server.
                Dng.Database database = new Dng.Database(server.BaseUrl + "/rm", server.BaseUrl + "/jts", server.BaseUrl + "/gc", "dnguser", "dngpassword", "k", "s", "Initial", true);
                Assert.True(database.Connect());
                database.CurrentProjectArea = database.GetProjectAreaByUri("_PA1");
                database.Refresh();
                Dng.Project project = (Dng.Project)database.Projects.First();
                project.Open("dngpassword");
                IBlock module = project.Blocks.First(b => b.Name == "Sample module");
                Assert.Equal(2, module.Workproducts.Count());

                DataBaseManager manager = new DataBaseManager(connections, 0, 0);
                RequirementsAuthoringRepository repository = manager.RequirementsAuthoringRepository;
                Assert.True(repository.InitProject(RQSApp.DngWidget, project, false, false));
                Assert.True(repository.InitBlock(engine, module, true));
                Assert.True(repository.SetDefaultMetricsForBlock(engine, 1, "Default metrics", false));

                // Pattern groups and their patterns.
                AuthoringPatternGroup group = Assert.Single(repository.GetPatternGroups(engine));
                Assert.Equal("Functional", group.Name);
                Assert.Equal(pattern.InternalCode, Assert.Single(repository.GetPatternsByPatternGroup(engine, group)).Code);

                // Quality of a requirement text, saved for the first requirement of the module.
                IWorkproductInformation first = module.GetWorkproductByCode("1");
                Assert.True(repository.InitRequirement(engine, first, null, true));
                int qualityId = 0, workproductId = 0;
                string common = null, xml = null, log = null;
                DateTime date = DateTime.MinValue;
                double value = 0;
                Assert.True(repository.SaveEditingRequirementQuality(indexer, engine, new CAKERetrieval(engine, 0), first.Header, GrantedEngine.GOOD_TEXT,
                    group.Code, -1, false, new CorrectnessProcessor(), ref qualityId, ref common, ref xml, ref date, ref workproductId, ref log, ref value, "dnguser", false));
                Assert.Equal(3, qualityId);

                // Correctness of the module and its chart data, from the saved qualities of its requirements.
                bool ok = true, changed = false;
                int obtained = 0;
                CAKERetrieval retrieval = new CAKERetrieval(engine, 0);
                HashSet<IBlock> notFound = null;
                System.Text.StringBuilder missing = null;
                List<IBlock> blocks = new List<IBlock> { module };
                List<IRequirementQuality> qualities = manager.RequirementRepository.GetQualityRequirementsFromBlockRequirements_CCCView(null, null, null, blocks, null,
                    ref ok, ref changed, ref obtained, ref indexer, ref retrieval, false, null, null, ref notFound, ref missing, false);
                Assert.True(repository.InitRequirement(engine, first, new ObservableCollection<IRequirementQuality>(qualities)));
                Assert.True(manager.IndividualMetricAssessmentRepository.GetCorrectnessStatisticsForBlocks(database.Type.GetRms(), null, indexer, retrieval, false, true, false, ref blocks,
                    out UsersInfo users, out UserInfo statistics, out string closure, out string low, out string medium, out string high, out string na, out bool cached));
                Assert.Equal(new[] { 1, 0, 0, 0, 1 }, new[] { statistics.NumHigh, statistics.NumMedium, statistics.NumLow, statistics.NumNotAvailable, statistics.NumNone });
                Assert.Equal("High", high);

                // A requirement created in the module and deleted (RATSession.CreateNewWorkproduct / RemoveNewWorkproduct).
                IWorkproductInformation created = module.CreateNewWorkproduct("dnguser", first);
                Assert.True(module.WorkproductBelongsToNewReqs(created));
                Assert.Equal(first.Description, created.Description);
                ((IRequirement)created).MarkAsDeleted();
                module.ExcludeWorkproductFromBlock(created);
                Assert.False(module.WorkproductBelongsToNewReqs(created));
                Assert.Equal(2, module.Workproducts.Count());
            }
        }
    }
}
