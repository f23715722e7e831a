using Cake.DomainReuser.BLL;
using Cake.DomainReuser.CM;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the comparison dashboard shows of the differences it is given.
    /// </summary>
    public class ScreensComparisonTests
    {
        [Fact]
        public void TheDashboardShowsTheTermsAddedAndRemovedAndTheSpecialSentences()
        {
            SessionEngine current = new SessionEngine();
            SessionEngine baseline = new SessionEngine();
            current.AddTerm("pump", current.NounType);
            current.AddTerm("valve", current.NounType);
            baseline.AddTerm("pump", baseline.NounType);
            baseline.AddTerm("hose", baseline.NounType);
            ChangesOnCMElements changes = null;
            string error = null;
            Assert.True(current.CM_GetDifferencesForCAKEElements(baseline, null, null, null, ref changes, ref error, null));
            changes.AddedSpecialSentences.Add("Warning");

            string[] lines = CM_DiffDashboardWindow.Summary(changes, baseline, current).Split('\n');

            Assert.Equal("Added terms: 1 (valve)", lines[0].TrimEnd());
            Assert.Equal("Removed terms: 1 (hose)", lines[1].TrimEnd());
            Assert.Equal("Added special sentences: 1 (Warning)", lines[6].TrimEnd());
        }
    }
}
