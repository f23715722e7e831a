/*
 * Drives the widget controllers against a local requirements server host and an in-memory engine.
 * A session made the normal way is refused by the licence. ConnectBehindTheLicence therefore
 * builds the engine itself and injects it, a database lock and a feature manager into the session
 * by reflection. It then connects and adds the session to SessionManager's storage, where the
 * controllers find it by Id. SwitchToTheModule must come next, because the quality routes need a
 * current module with a metric baseline; it returns the URIs the route calls take. Json checks for
 * status 200 and reserializes the result as MVC would.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.IConnectionFactory;
using Core.Enums;
using DngServer;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Quarinor.Authoring.Library.Tests;
using Quarinor.Bll.Services.Controllers;
using Quarinor.Bll.Services.Core.Sessions;
using Quarinor.Bll.Services.Managers;
using Quarinor.Bll.Services.Sessions;
using Quarinor.Face.Authoring;
using Xunit;

namespace Quarinor.Bll.Services.Tests
{
    /// <summary>
    /// The widget session as /dng/connect makes it: the licence refuses its engine. Behind the licence, the
    /// widget's routes (/dng, /quality) on a module of the requirements server stand-in, an engine with one
    /// pattern and the quality database (MariaDB, quality_tests.sql).
    /// </summary>
    public class DngWidgetTests
    {
        [Fact]
        public void TheWidgetSessionIsRefusedByTheLicence()
        {
            // Even with the full licence key set globally, the engine manager's licence error is
            // the expected answer.
            CAKEEngine.SetGlobalLicenseInfo(Licenses.FullQuarinorLicense.Key, "1.0");
            using (DNGWidgetSession session = new DNGWidgetSession(CAKEDBConnectionType.MySQL, "127.0.0.1", "quality_tests", "engine_reader", null, false, 0, 0,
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
                // Points the shared Settings at the started host's port; the value is not
                // restored, so later tests in the same process see it.
                Settings.Instance.Server_Settings.Server_Port = server.Port;
                ObjectResult result = new DNGController().Connect("http://127.0.0.1:1/rm", "http://127.0.0.1:1/jts", "http://127.0.0.1:1/gc", "dnguser", "dngpassword", "k", "s", "Initial", true, "widget");

                // A refused connect still answers HTTP 200; the failure travels in the body, whose
                // text form is searched for the success flag and the error code.
                Assert.Equal(200, result.StatusCode);
                Assert.Contains("Success = False", result.Value.ToString());
                Assert.Contains("Code = " + (int)Core.Errors.ErrorCode.ConnectionNoConnectionAssigned, result.Value.ToString());
            }
        }

        [Fact]
        public void AnUnknownSessionIdIsAnsweredAsNoSession()
        {
            // For the activity check an unknown id is no error (200), while the quality route
            // answers 400 with a message.
            ObjectResult active = new SessionController().IsSessionActive("no-such-session");
            Assert.Equal(200, active.StatusCode);
            ObjectResult groups = new QualityController().GetPatternGroups("no-such-session");
            Assert.Equal(400, groups.StatusCode);
            Assert.Contains("No session matches", groups.Value.ToString());
        }

        [Fact]
        public void TheQualityOfARequirementIsSavedAndCountedInTheModuleChart()
        {
            using (DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json")))
            using (DNGWidgetSession session = ConnectBehindTheLicence(server))
            {
                string[] place = SwitchToTheModule(server, session, "/rm/cm/stream/_S1");
                QualityController quality = new QualityController();

                // place holds the requirement, configuration, component, module and project area
                // URIs in that order, so the call passes the component URI twice; pattern group
                // 501 is the one whose patterns the engine holds.
                JObject matched = Json(quality.GetQualityForWorkProduct(session.Id, place[0], place[1], place[2], place[3], "Initial", place[4], place[2], GrantedEngine.GOOD_TEXT, patternGroupCode: 501));
                // The matching text gets global quality 3, while a text that fits no pattern is
                // UNRECOGNIZED with quality 1.
                Assert.Equal(new[] { (int)MatchingState.Matched, 3 }, new[] { (int)matched["ratAuthor"]["matchingState"], (int)matched["rat"]["globalQualityId"] });
                JObject unmatched = Json(quality.GetQualityForWorkProduct(session.Id, place[0], place[1], place[2], place[3], "Initial", place[4], place[2], "alarm alarm quickly", patternGroupCode: 501));
                Assert.Equal(new[] { (int)MatchingState.UNRECOGNIZED, 1 }, new[] { (int)unmatched["ratAuthor"]["matchingState"], (int)unmatched["rat"]["globalQualityId"] });

                Assert.Equal(200, quality.SaveRequirement(session.Id, place[0], place[1], place[2], place[3], "Initial", place[4], place[2], GrantedEngine.GOOD_TEXT, patternGroupCode: 501).StatusCode);
                // Both module routes count two requirements but split them differently: the chart
                // after the save gives high 1 and none 1, the calculation below gives low 2.
                JObject chart = Json(quality.GetCorrectnessDataForChartForCurrentModule(session.Id));
                Assert.Equal(new[] { 1, 0, 1 }, new[] { (int)chart["data"]["high"]["value"], (int)chart["data"]["low"]["value"], (int)chart["data"]["none"]["value"] });

                JObject calculated = Json(quality.CalculateCorrectnessQualityForCurrentModule(session.Id));
                Assert.Equal(new[] { 0, 2, 0 }, new[] { (int)calculated["data"]["high"]["value"], (int)calculated["data"]["low"]["value"], (int)calculated["data"]["none"]["value"] });
            }
        }

        [Fact]
        public void ThePatternsOfAGroupAreAnsweredAsJson()
        {
            using (DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json")))
            using (DNGWidgetSession session = ConnectBehindTheLicence(server))
            {
                SwitchToTheModule(server, session, "/rm/cm/stream/_S1");

                JObject patterns = Json(new QualityController().GetPatternByPatternGroup(session.Id, 501));
                // Index 1 of authoringPattern is the pattern checked; the entry at index 0 is not
                // looked at.
                Assert.Equal("The [System] shall [Verb] the [Noun]", (string)patterns["authoringPattern"][1]["description"]);
            }
        }

        [Fact]
        public void AnArtifactIsReadInTheConfigurationAsked()
        {
            using (DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json")))
            using (DNGWidgetSession session = ConnectBehindTheLicence(server))
            {
                string[] stream = SwitchToTheModule(server, session, "/rm/cm/stream/_S1");
                // The same module in a baseline configuration: the same requirement URI then reads
                // an older text, so the configuration URI decides which version GetQuality
                // returns.
                string[] baseline = SwitchToTheModule(server, session, "/rm/cm/baseline/_B1");

                DNGController dng = new DNGController();
                Assert.Equal("The system shall stop the train when the speed exceeds the limit.",
                    (string)Json(dng.GetQuality(session.Id, stream[0], stream[1], stream[2], stream[3], "Initial", stream[4], stream[2]))["description"]);
                Assert.Equal("The train stops when it is too fast.",
                    (string)Json(dng.GetQuality(session.Id, baseline[0], baseline[1], baseline[2], baseline[3], "Initial", baseline[4], baseline[2]))["description"]);
            }
        }

        [Fact]
        public void AQualityAskedWithACacheRefreshReadsTheModuleAgain()
        {
            // A copy of the server data with one requirement text replaced, under a unique temp
            // name so that runs do not collide.
            string changed = Path.Combine(Path.GetTempPath(), "dngserver-changed-" + Guid.NewGuid() + ".json");
            File.WriteAllText(changed, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dngserver.json"))
                .Replace("The system shall stop the train when the speed exceeds the limit.", "The system shall stop the train at the limit."));
            // Not in a using block because the variable is reassigned mid-test; the finally
            // disposes whichever host is current.
            DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json"));
            try
            {
                using (DNGWidgetSession session = ConnectBehindTheLicence(server))
                {
                    string[] stream = SwitchToTheModule(server, session, "/rm/cm/stream/_S1");
                    DNGController dng = new DNGController();
                    Assert.Equal("The system shall stop the train when the speed exceeds the limit.",
                        (string)Json(dng.GetQuality(session.Id, stream[0], stream[1], stream[2], stream[3], "Initial", stream[4], stream[2]))["description"]);

                    // The requirement is changed on the server.
                    int port = server.Port;
                    // The first host is disposed before a new one binds the same port, so the
                    // session's URLs stay valid while the content behind them changes.
                    server.Dispose();
                    server = new DngServerHost(port, changed);

                    // The earlier call without the flag read the first host; with
                    // needRefreshDNGCache the replaced text is expected.
                    Assert.Equal("The system shall stop the train at the limit.",
                        (string)Json(dng.GetQuality(session.Id, stream[0], stream[1], stream[2], stream[3], "Initial", stream[4], stream[2], needRefreshDNGCache: true))["description"]);
                }
            }
            finally
            {
                server.Dispose();
                File.Delete(changed);
            }
        }

        [Fact]
        public void BeforeAModuleIsChosenTheReportAnswersItsErrorAndNoRequirementIsCreated()
        {
            using (DngServerHost server = new DngServerHost(0, Path.Combine(AppContext.BaseDirectory, "dngserver.json")))
            using (DNGWidgetSession session = ConnectBehindTheLicence(server))
            {
                QualityController quality = new QualityController();

                // No module has been switched to here, so the report answers success false with a
                // nonzero code, still under HTTP 200.
                JObject report = Json(quality.GetCorrectnessReportForCurrentModule(session.Id));
                Assert.False((bool)report["success"]);
                Assert.NotEqual(0, (int)report["errorCode"]["errorCode"]);

                JObject created = Json(quality.CreateRequirementInCurrentFolder(session.Id));
                // Creating a requirement with no current module gives a null internal code rather
                // than an error status.
                Assert.Equal(JTokenType.Null, created["newWorkProductInternalCode"].Type);
            }
        }

        /// <summary>
        /// The widget session as /dng/connect makes and keeps it, where the licence server has granted it: its
        /// engine (built in memory on the quality database, quality_tests.sql), the lock on its database and the
        /// RAT feature that the quality routes lock.
        /// </summary>
        private static DNGWidgetSession ConnectBehindTheLicence(DngServerHost server)
        {
            // The database name loaded here is the one the session is built with below, so the
            // engine and the session see the same rows.
            ICakeConnections connections = GrantedEngine.LoadQualityDatabase("quality_widget_tests", "quality_widget");
            CAKEEngine engine = GrantedEngine.Build(out _);
            // The engine from Build is pointed at the loaded quality database before the session
            // takes it.
            typeof(CAKEEngine).GetProperty(nameof(CAKEEngine.Connection)).SetValue(engine, connections);

            DNGWidgetSession session = new DNGWidgetSession(CAKEDBConnectionType.MySQL, "127.0.0.1", "quality_widget_tests", "widget", null, false, 0, 0, FeatureManager.CreateNew(), null,
                server.BaseUrl + "/rm", server.BaseUrl + "/jts", server.BaseUrl + "/gc", "dnguser", "dngpassword", "k", "s", "Initial", true, RQSApp.DngWidget);
            // These members must be set before Connect below; the lock is a SemaphoreSlim with one
            // slot, so database work in the session runs one call at a time.
            typeof(BaseCakeSession).GetField("_engine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, engine);
            typeof(BaseCakeSession).GetProperty("DatabaseLock", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, new SemaphoreSlim(1));
            typeof(DataBaseManagerSession).GetField("_auxiliarFeatureManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, FeatureManager.CreateNew());
            Assert.True(session.Connect(out int errorType, out string errorMessage), errorType + " " + errorMessage);
            // Adding the session to the shared storage is what lets the controllers, which take
            // only session.Id, reach it.
            SessionManager.sessionStorage.Add(session);
            return session;
        }

        /// <summary>
        /// Switches the session to the server's module in a configuration, with the default metrics; gives the first
        /// requirement's, the configuration's, the component's, the module's and the project area's URIs.
        /// </summary>
        private static string[] SwitchToTheModule(DngServerHost server, DNGWidgetSession session, string configuration)
        {
            string[] place = { server.BaseUrl + "/rm/resources/TX_1", server.BaseUrl + configuration, server.BaseUrl + "/rm/cm/component/_C1",
                server.BaseUrl + "/rm/resources/MD_1", server.BaseUrl + "/rm/projects/_PA1" };
            // The switch must succeed before the metric baseline is attached to the now-current
            // module.
            Assert.True((bool)Json(new DNGController().SwitchCurrentModule(session.Id, place[4], place[2], "Initial", place[1], false, place[3]))["success"]);
            Assert.True((bool)Json(new QualityController().SetMetricBaselineToCurrentModule(session.Id, 1, "Default metrics"))["result"]);
            return place;
        }

        /// <summary>
        /// The answer as MVC writes it.
        /// </summary>
        private static JObject Json(ObjectResult result)
        {
            Assert.True(result.StatusCode == 200, result.StatusCode + " " + result.Value);
            // CreateSerializerSettings gives MVC's default serializer settings, camel-case
            // property names among them, which is why the tests index by names such as ratAuthor.
            return JObject.Parse(JsonConvert.SerializeObject(result.Value, JsonSerializerSettingsProvider.CreateSerializerSettings()));
        }
    }
}
