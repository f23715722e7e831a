/*
 * Builds a current engine that has one added term and one special sentence, plus an empty
 * baseline. It computes their differences with the main window's private method and checks the
 * first and seventh lines of the dashboard summary.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Cake.DomainReuser;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.CM;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the comparison dashboard shows of the differences the main window finds.
    /// </summary>
    public class ScreensComparisonTests
    {
        [Fact]
        public void TheDashboardShowsTheAddedTermsAndSpecialSentences()
        {
            SessionEngine current = new SessionEngine();
            SessionEngine baseline = new SessionEngine();
            current.AddTerm("valve", current.NounType);
            current.AddSpecialSentence("check the valve", 1);
            // The third slot receives the method's out value: reflection copies out and ref
            // arguments back into this array, where args[2] is read afterwards.
            object[] args = { current, baseline, null };
            // GetUninitializedObject creates the ribbon window without running any constructor, so
            // none of its UI is built just to call the private method.
            typeof(FluentRibbonKnowledgeMANAGERMenu).GetMethod("CM_HACK_GetSpecialSentencesDifferences", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(FluentRibbonKnowledgeMANAGERMenu)), args);

            string[] lines = CM_DiffDashboardWindow.Summary((ChangesOnCMElements)args[2], baseline, current).Split('\n');

            // The summary is split on '\n' only, so TrimEnd removes any '\r' left at the end of a
            // line.
            Assert.Equal("Added terms: 1 (valve)", lines[0].TrimEnd());
            // The parentheses hold 1, the number passed with the sentence, and not the sentence
            // text.
            Assert.Equal("Added special sentences: 1 (1)", lines[6].TrimEnd());
        }
    }
}
