using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;
using OptimizationControl = Cake.DomainReuser.Configuration.OptimizationProcesses.OptimizationProcesses.OptimizationProcesses;
using WordsToNumbersControl = Cake.DomainReuser.Configuration.OptimizationProcesses.WordsToNumbers.WordsToNumbers;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// 017's optimization screens on an engine in memory: accented compound terms get a tokenization rule from
    /// their unaccented spelling; the words-to-numbers screen offers to create the number words only while the
    /// engine lacks them.
    /// </summary>
    public class OptimizationProcessesTests
    {
        [Fact]
        public void AccentedCompoundTermsGetARuleFromTheirUnaccentedSpelling()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm("válvula de paso", engine.NounType);
            engine.AddTerm("válvula", engine.NounType);
            engine.AddTerm("pump body", engine.NounType);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            using (OptimizationControl control = new OptimizationControl())
            {
                Assert.True(control.Init(dataStore));
                ((Button)control.Controls.Find("ttComplexInThesaurusButton", true).Single()).PerformClick();
            }
            Abc rule = engine.Abcs.Values.Single();
            Assert.Equal(3, rule.C);
            Assert.Equal("valvula de paso", rule.A);
            Assert.Equal("válvula de paso", rule.B);
        }

        [Fact]
        public void WordsToNumbersOffersTheNumberWordsOnlyWhileTheyAreMissing()
        {
            DataStore dataStore = new DataStore(new SessionEngine(), null, null, null, DateTime.Now);
            string error = null;
            foreach (bool created in new[] { false, true })
            {
                if (created)
                {
                    Assert.True(dataStore.Abc.CreateABCsForAlgorithm(ref error));
                }
                using (Form host = new Form())
                using (WordsToNumbersControl control = new WordsToNumbersControl())
                {
                    host.Controls.Add(control);
                    host.Show();
                    Assert.True(control.Init(dataStore));
                    Assert.Equal(!created, control.Controls.Find("wordsToNumbersCreateAbcsButton", true).Single().Visible);
                }
            }
        }
    }
}
