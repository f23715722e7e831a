using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.EngineManagement;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Quarinor.Authoring.Library.Auxiliar;
using Quarinor.Authoring.Library.Errors;
using Quarinor.Face.Enums;
using System.Collections.Generic;
using Xunit;

namespace Quarinor.Authoring.Library.Tests
{
    /// <summary>
    /// The authoring session as the web service (018) builds and connects it: the licence stays in force,
    /// so the engine is refused and the session's steps answer that nothing was opened. The steps behind
    /// the licence are shown on the quality library the session drives (Quarinor.Bll.Tests).
    /// </summary>
    public class TrcAuthoringSessionTests
    {
        private static TrcAuthoringSession NewSession()
        {
            CAKEEngine.SetGlobalLicenseInfo(Licenses.FullRatLicense.Key, "1.0");
            return new TrcAuthoringSession(CAKEDBConnectionType.MySQL, "127.0.0.1", "quality_tests", "engine_reader", null, false, null,
                0, 0, FeatureManager.CreateNew(), 1, "ann", "u1", "Acme", "C1");
        }

        [Fact]
        public void ConnectIsRefusedByTheLicence()
        {
            using (TrcAuthoringSession session = NewSession())
            {
                Assert.False(session.Connect(out int errorType, out string errorMessage));

                Assert.Equal(EngineManager.ERROR_LICENSE, errorType);
                Assert.False(string.IsNullOrWhiteSpace(errorMessage));
            }
        }

        [Fact]
        public void WithoutAnEngineNoProjectOpensAndNoReportIsWritten()
        {
            using (TrcAuthoringSession session = NewSession())
            {
                session.Connect(out int errorType, out string errorMessage);

                Assert.False(session.InitProject(DatabaseType.CSV, "ann", "", "requirements.csv", "requirements.csv", "Cruise control", "P1", out ErrorCode initCode));
                Assert.Equal(ErrorCode.SessionDisposedOrExpired, initCode);
                Assert.False(session.GenerateCorrectnessReport(new List<ReportRequirementInfo>(), out string path, out ErrorCode reportCode));
                Assert.Equal(ErrorCode.ProjectHasNotBeenInitialized, reportCode);
                Assert.Equal(string.Empty, path);
            }
        }
    }
}
