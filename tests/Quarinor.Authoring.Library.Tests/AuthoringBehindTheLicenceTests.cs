/*
 * Exercises an authoring session in the order its callers use it: InitProject, InitBlock,
 * optionally SetMetricsTemplates, then InitRequirement, before any authoring, quality or report
 * call. Each test opens its own session on the quality_tests_auth database, which is disposed at
 * the end of the using block. The first test walks the whole path from pattern lookup to saved
 * quality. The other two reach an open requirement through OpenRequirement and check one failing
 * case each. Every call returns a success flag plus an ErrorCode, which the asserts print as their
 * message.
 */
using Quarinor.Authoring.Library.Auxiliar;
using Quarinor.Authoring.Library.Errors;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Quarinor.Authoring.Library.Tests
{
    /// <summary>
    /// The session's steps as the web service (018) calls them, behind the licence check: a CSV project,
    /// a module with the default metrics template and a requirement, then authoring and quality.
    /// </summary>
    public class AuthoringBehindTheLicenceTests
    {
        [Fact]
        public void ARequirementIsAuthoredItsQualityComputedSavedAndReadBack()
        {
            using (TrcAuthoringSession session = GrantedAuthoringSession.Connect("quality_tests_auth"))
            {
                // Passing the code as the assert message makes a failing step report which
                // ErrorCode it received.
                Assert.True(session.InitProject(DatabaseType.CSV, "ann", "", "requirements.csv", "requirements.csv", "Cruise control", "P1", out ErrorCode code), code.ToString());
                Assert.True(session.InitBlock("M1", "Controller", "requirements.csv", "Controller requirements", "", out code), code.ToString());
                // Selects set 1, named Default metrics, which is the default metric set row the
                // quality database is loaded with.
                Assert.True(session.SetMetricsTemplates(1, "Default metrics", out code), code.ToString());
                // The requirement's stored text is shorter than the text authored later.
                // GetRequirementAttributes below still returns this stored text.
                Assert.True(session.InitRequirement("1", "R1", "The controller shall display", "", "ann", "ann", DateTime.Now, DateTime.Now, "ann", 1,
                    "R1", new Link[0], 1, 0, 0, "ann@acme", new AdditionalAttribute[0], out code), code.ToString());

                // Pattern groups: "all" (-2), "none" (-1), then the engine's group; and the patterns of that group.
                Assert.True(session.GetPatternGroups(out AuthoringPatternGroup[] groups, out code), code.ToString());
                // The codes -2 and -1 come before 501, which is the engine's only group code.
                Assert.Equal(new[] { -2, -1, 501 }, groups.Select(g => g.Code));
                Assert.True(session.GetPatternsByPatternGroup(501, out AuthoringPattern[] patterns, out code), code.ToString());
                // The first entry is the -1 entry. Assert.Single on the rest proves the group
                // holds exactly one real pattern.
                Assert.Equal(-1, patterns[0].Code);
                Assert.Equal("The [System] shall [Verb] the [Noun]", Assert.Single(patterns.Skip(1)).Description);

                // The half-typed requirement's next slot.
                Assert.True(session.GetPossibilitiesForNextSlot("The controller shall ", out string[] next, out code), code.ToString());
                // After "shall" the next slot is the verb slot, so display is expected among the
                // candidates.
                Assert.Contains("display", next);

                // 501 selects the group, and -1 is the same code as the first pattern entry listed
                // above.
                Assert.True(session.AuthorText("R1", GrantedAuthoringSession.GOOD_TEXT, 501, -1, out MatchingState state, out string path, out MatchedPattern[] matched,
                    out MatchingPattern[] matching, out PossibleElement[] elements, out string v1, out TermsAssistantItem[] terms, out code), code.ToString());
                Assert.Equal(MatchingState.Matched, state);

                Assert.True(session.CalculateQuality("R1", GrantedAuthoringSession.GOOD_TEXT, out AuthoringMetric[] metrics, out double value, out int qualityId, out code), code.ToString());
                // 3 is the quality id expected for a fully matched text.
                Assert.Equal(3, qualityId);
                Assert.True(session.SaveRequirement("R1", GrantedAuthoringSession.GOOD_TEXT, 501, -1, false, out code), code.ToString());
                Assert.True(session.GetRequirementAttributes(out string reqCode, out string header, out string text, out code), code.ToString());
                // The code, header and text are still those given to InitRequirement, so saving
                // the authored text does not change these attributes.
                Assert.Equal(new[] { "R1", "R1", "The controller shall display" }, new[] { reqCode, header, text });
                // SavedQuality reads the stored row back as the quality id, a space, then the
                // saved text.
                Assert.Equal("3 " + GrantedAuthoringSession.GOOD_TEXT, GrantedAuthoringSession.SavedQuality("quality_tests_auth", "R1"));
            }
        }

        [Fact]
        public void AReportThatIsNotWrittenWhileARequirementIsOpenIsAnsweredAsFailed()
        {
            using (TrcAuthoringSession session = GrantedAuthoringSession.Connect("quality_tests_auth"))
            {
                // R3 is the open requirement and is not one of the report's requirements.
                OpenRequirement(session, "3", "R3", "The controller shall display");

                // Two requirements of the report share one address, which the report can't take.
                var requirements = new List<ReportRequirementInfo>
                {
                    new ReportRequirementInfo { AbsoluteNumber = "4", Code = "R4", Header = "R4", Url = "http://rm/R4", Description = GrantedAuthoringSession.GOOD_TEXT },
                    new ReportRequirementInfo { AbsoluteNumber = "5", Code = "R5", Header = "R5", Url = "http://rm/R4", Description = GrantedAuthoringSession.GOOD_TEXT }
                };

                // The failure must come back as false, with ErrorOnQualityReportGeneration and an
                // empty path, rather than as an exception.
                Assert.False(session.GenerateCorrectnessReport(requirements, out string path, out ErrorCode code, true));
                Assert.Equal(ErrorCode.ErrorOnQualityReportGeneration, code);
                Assert.Equal(string.Empty, path);
            }
        }

        [Fact]
        public void ATextThatMatchesNoPatternIsUnrecognized()
        {
            using (TrcAuthoringSession session = GrantedAuthoringSession.Connect("quality_tests_auth"))
            {
                // Empty text is enough here, since only the requirement's record is needed before
                // AuthorText.
                OpenRequirement(session, "2", "R2", "");

                // The text starts with alarm instead of "The" and contains no "shall", so it fits
                // no slot sequence of the group's pattern.
                Assert.True(session.AuthorText("R2", "alarm alarm quickly", 501, -1, out MatchingState state, out string path, out MatchedPattern[] matched,
                    out MatchingPattern[] matching, out PossibleElement[] elements, out string v1, out TermsAssistantItem[] terms, out ErrorCode code), code.ToString());
                Assert.Equal(MatchingState.UNRECOGNIZED, state);
            }
        }

        /// <summary>
        /// Opens the CSV project, its module and a requirement with the given number, code and text.
        /// </summary>
        private static void OpenRequirement(TrcAuthoringSession session, string absoluteNumber, string requirementCode, string text)
        {
            // Unlike the first test, no metrics template is set, because the callers need only
            // authoring and report steps.
            Assert.True(session.InitProject(DatabaseType.CSV, "ann", "", "requirements.csv", "requirements.csv", "Cruise control", "P1", out ErrorCode code), code.ToString());
            Assert.True(session.InitBlock("M1", "Controller", "requirements.csv", "Controller requirements", "", out code), code.ToString());
            Assert.True(session.InitRequirement(absoluteNumber, requirementCode, text, "", "ann", "ann", DateTime.Now, DateTime.Now, "ann", 1,
                requirementCode, new Link[0], 1, 0, 0, "ann@acme", new AdditionalAttribute[0], out code), code.ToString());
        }
    }
}
