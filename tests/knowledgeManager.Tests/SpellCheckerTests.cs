/*
 * Checks spelling correction against a vocabulary seeded by the Store helper. One test drives the
 * WinForms SpellCheckerUserControl by its control names; the other calls the indexer's SpellWord
 * directly. Store builds a new engine and adds each word as a noun under one term tag. It then
 * wires an Indexer whose configuration runs spelling before normalization and accepts words at
 * most two edits away.
 */
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.Engine;
using Cake.Indexer;
using Cake.SpellChecker;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The spell-checker tester: a misspelt word corrected from the engine's vocabulary, its term and the
    /// candidates by distance.
    /// </summary>
    public class SpellCheckerTests
    {
        private static DataStore Store(params string[] words)
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag noun = engine.AddTerm_Tag("Noun", engine.NounType, 101);
            foreach (string word in words)
            {
                engine.AddTerm(word, noun);
            }
            // With a maximum distance of 2, valve is excluded: it is four edits from houze (h, o,
            // u and z all differ), so it never appears among the candidates.
            IndexerConfiguration configuration = new IndexerConfiguration(engine) { Spell_RunBeforeNormalization = true, Spell_MaxAcceptedDistanceBetweenWords = 2 };
            return new DataStore(engine, null, new Indexer(engine, configuration), configuration, DateTime.Now);
        }

        [Fact]
        public void MisspeltWordIsCorrectedWithItsCandidatesByDistance()
        {
            // The control is hosted in a form that is shown before Init, so it is used as it would
            // be on screen.
            using (Form form = new Form())
            {
                SpellCheckerUserControl tester = new SpellCheckerUserControl();
                form.Controls.Add(tester);
                form.Show();
                Assert.True(tester.Init(Store("house", "horse", "mouse", "valve")));
                tester.Controls.Find("spellCheckerTextBox", true)[0].Text = "Houze";

                ((Button)tester.Controls.Find("spellCheckerButton", true)[0]).PerformClick();

                Assert.Equal("house", tester.Controls.Find("outPutTextBox", true)[0].Text);
                Assert.Equal("house", tester.Controls.Find("relatedTermTextBox", true)[0].Text);
                // Candidates are listed one per line as distance - word, in ascending distance.
                // Houze is one edit from house (z to s) and two from both horse and mouse, while
                // valve is left out.
                Assert.Equal("1 - house" + Environment.NewLine + "2 - horse" + Environment.NewLine + "2 - mouse" + Environment.NewLine,
                    tester.Controls.Find("resultsByDistanceTextBox", true)[0].Text);
            }
        }

        [Fact]
        public void SwappedLettersCountOneEdit()
        {
            DataStore dataStore = Store("document", "comment");
            string output = null;
            SpellInfo spellInfo = null;
            Term relatedTerm = null;
            CakeDictionary<int, SpellInfo> resultsByDistance = null;

            // The swapped n and e count as a single edit, so documnet reaches document at distance
            // 1 and resultsByDistance[1] holds document rather than comment.
            Assert.True(dataStore.Indexer.SpellWord("documnet", ref output, ref spellInfo, ref relatedTerm, ref resultsByDistance));

            Assert.Equal("document", output);
            Assert.Equal("document", resultsByDistance[1].Word);
        }
    }
}
