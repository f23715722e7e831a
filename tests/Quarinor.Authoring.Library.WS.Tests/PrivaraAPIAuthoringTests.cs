/*
 * Calls the web service's methods as a client would, on a session created by Connect and placed
 * into the service's static session storage by reflection. Each test builds a new PrivaraAPI,
 * which finds the session through the id returned by AddGrantedSession. The tests cover text given
 * as RTF and as HTML, a report refused for lack of a licence, and a call on a session that was
 * already disconnected.
 */
using Cake.EngineManagement;
using Quarinor.Authoring.Library.Auxiliar;
using Quarinor.Authoring.Library.Errors;
using Quarinor.Authoring.Library.Tests;
using Quarinor.Authoring.Library.WS.QuarinorOutput;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Quarinor.Authoring.Library.WS.Tests
{
    /// <summary>
    /// The web methods on a session the licence server has granted (kept in the service's sessions as
    /// Connect keeps it): project, module and requirement, then a text authored in RTF and HTML.
    /// </summary>
    public class PrivaraAPIAuthoringTests
    {
        private static string AddGrantedSession()
        {
            TrcAuthoringSession session = GrantedAuthoringSession.Connect("quality_tests_authws");
            // sessionStorage is private and static, so every PrivaraAPI instance in the process
            // sees a session added here.
            SessionStorage<TrcAuthoringSession> sessions = (SessionStorage<TrcAuthoringSession>)typeof(PrivaraAPI)
                .GetField("sessionStorage", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Locking on the storage itself keeps this Add from overlapping with other threads
            // that use the same storage.
            lock (sessions)
            {
                sessions.Add(session);
            }
            // Every web method takes this id as its first argument.
            return session.Id;
        }

        [Fact]
        public void ATextInRtfAndInHtmlIsAuthoredAsPlainTextAndItsQualityComputed()
        {
            PrivaraAPI api = new PrivaraAPI();
            string id = AddGrantedSession();

            // The enum is cast to int because the web method takes the database type as an
            // integer.
            Assert.True(api.InitProject(id, (int)DatabaseType.CSV, "ann", "", "requirements.csv", "requirements.csv", "Cruise control", "P1").Success);
            Assert.True(api.InitBlock(id, "M1", "Controller", "requirements.csv", "Controller requirements", "").Success);
            Assert.True(api.SetMetricsTemplateBlock(id, 1, "Default metrics").Success);
            // The requirement is created with empty text, so the text reaches the session only
            // through AuthorText and CalculateQuality.
            Assert.True(api.InitRequirement(id, "1", "R1", "", "", "ann", "ann", "ann", 1, "R1", 1, 0, 0, "ann@acme").Success);

            // The RTF control words and \par must be stripped. Trim removes any whitespace left
            // around the sentence.
            RatAuthorTextOutput rtf = api.AuthorText(id, "R1", @"{\rtf1\ansi The controller shall display the alarm.\par}", 501, -1);
            Assert.True(rtf.Success, rtf.ErrorMessage);
            Assert.Equal("RTF", rtf.TypeOfTextDetected);
            Assert.Equal(GrantedAuthoringSession.GOOD_TEXT, rtf.TextProcessed.Trim());
            Assert.Equal(MatchingState.Matched, rtf.MatchingState);

            // The tags must be removed and the double space after controller collapsed, so that
            // the processed text equals GOOD_TEXT exactly.
            RatQualityTextOutput html = api.CalculateQuality(id, "R1", "<p>The <b>controller</b>  shall display the alarm.</p>");
            Assert.True(html.Success, html.ErrorMessage);
            Assert.Equal("HTML", html.TypeOfTextDetected);
            Assert.Equal(GrantedAuthoringSession.GOOD_TEXT, html.TextProcessed);
            Assert.Equal(3, html.GlobalQualityId);
        }

        [Fact]
        public void TheCorrectnessReportOfTheModuleIsRefusedWithoutALicence()
        {
            PrivaraAPI api = new PrivaraAPI();
            string id = AddGrantedSession();
            Assert.True(api.InitProject(id, (int)DatabaseType.CSV, "ann", "", "requirements.csv", "requirements.csv", "Cruise control", "P1").Success);
            Assert.True(api.InitBlock(id, "M1", "Controller", "requirements.csv", "Controller requirements", "").Success);

            // Only the module is open, with no requirement, when the report is requested and
            // refused.
            RatFileOutput report = api.GetCorrectnessReportForCurrentModule(id, new List<ReportRequirementInfo> { new ReportRequirementInfo { AbsoluteNumber = "1", Code = "R1", Header = "R1", Description = GrantedAuthoringSession.GOOD_TEXT } });

            Assert.False(report.Success);
            // ErrorType carries the ErrorCode as an int.
            Assert.Equal((int)ErrorCode.NoAuthorizationError, report.ErrorType);
            Assert.Null(report.FileBase64);
        }

        [Fact]
        public void ADisconnectedSessionIdIsRefused()
        {
            PrivaraAPI api = new PrivaraAPI();
            string id = AddGrantedSession();
            // Once Disconnect succeeds, the same id must be refused with SessionExpired.
            Assert.True(api.Disconnect(id).Success);

            RatAuthorTextOutput output = api.AuthorText(id, "R1", GrantedAuthoringSession.GOOD_TEXT, 501, -1);

            Assert.False(output.Success);
            Assert.Equal((int)ErrorCode.SessionExpired, output.ErrorType);
        }
    }
}
