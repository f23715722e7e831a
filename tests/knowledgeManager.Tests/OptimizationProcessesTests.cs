/*
 * Drives three optimization screens over engines held in memory, clicking their buttons or calling
 * their import as the button would. The tests check the tokenization rule made for an accented
 * compound term and the number-word button shown only before those words exist. They also check
 * how imported classification codes merge into terms. The aliases name the user controls, whose
 * type names repeat their namespaces.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;
using OptimizationControl = Cake.DomainReuser.Configuration.OptimizationProcesses.OptimizationProcesses.OptimizationProcesses;
using WordsToNumbersControl = Cake.DomainReuser.Configuration.OptimizationProcesses.WordsToNumbers.WordsToNumbers;
using ImportClassificationCodeControl = Cake.DomainReuser.Configuration.OptimizationProcesses.ImportClassificationCode.ImportClassificationCode;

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
            // Only the accented compound term gets a rule, with the unaccented spelling in A and
            // the term itself in B. pump body has no accent and válvula is a single word.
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
            // Runs the check twice on one data store: before and after the number words are
            // created.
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
                    // The create button is visible only while the number words are missing.
                    Assert.Equal(!created, control.Controls.Find("wordsToNumbersCreateAbcsButton", true).Single().Visible);
                }
            }
        }

        [Fact]
        public void ImportedCodeGoesFirstOnAnExactNameAndLastOnAContainedOneOnce()
        {
            SessionEngine engine = new SessionEngine();
            Term oak = engine.AddTerm("oak", engine.NounType);
            oak.ClassificationCode = "B2";
            oak.HistoryNote = "planted";
            Term pine = engine.AddTerm("pine", engine.NounType);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            string file = Path.GetTempFileName();
            // The import dialog is not driven under Mono: the file's import is called as the Import button does.
            File.WriteAllText(file, "A1$Oak\nC3$$red oak$x\nno separator oak\nA1$oak\n");
            try
            {
                using (Form host = new Form())
                using (ImportClassificationCodeControl control = new ImportClassificationCodeControl())
                {
                    host.Controls.Add(control);
                    Assert.True(control.Init(dataStore, "Import", "Help", "ImportClassificationCode", false));
                    // ImportCode is private, so it is found by reflection and called with the file
                    // path.
                    MethodInfo import = typeof(ImportClassificationCodeControl).GetMethod("ImportCode", BindingFlags.Instance | BindingFlags.NonPublic);
                    Assert.True((bool)import.Invoke(control, new object[] { file }));
                }
            }
            finally
            {
                File.Delete(file);
            }
            // oak ends with its own B2 plus A1 and C3, each once, although A1 appears on two
            // lines; the line without a separator adds nothing.
            Assert.Equal(new[] { "A1", "B2", "C3" }, oak.GetSortedCatIdsFromClassificationCode());
            // The history note gains one line, placed before the original note.
            Assert.Equal(2, oak.HistoryNote.Split('\n').Length);
            Assert.EndsWith("planted", oak.HistoryNote);
            // pine matches no line and keeps no code.
            Assert.Null(pine.GetSortedCatIdsFromClassificationCode());
        }
    }
}
