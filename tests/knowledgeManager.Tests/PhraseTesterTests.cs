/*
 * Drives the phrase-identifier tester control inside a shown form. A store is built whose engine
 * has a "Component" tag holding the compound term "fuel pump" and the term "valve". The control is
 * initialised with a sentence, a term is set as the chosen one, and the check button is clicked.
 * The first test expects the token trace to reach "pump" and join it into the chain "fuel pump",
 * while the term box stays empty because no term is chosen. The second test expects the chosen
 * term's entries, and expects a fresh control on the same store to show that term again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator;
using Cake.Engine;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The phrase-identifier tester: a sentence's words traced while they are joined into the engine's compound
    /// terms, the dictionary entries of the chosen term, and the chosen term kept for the next time.
    /// </summary>
    public class PhraseTesterTests
    {
        /// <summary>
        /// Hands back the compound term through fuelPump so a test can choose it, and returns a
        /// store whose indexer is built on the same engine that holds the terms.
        /// </summary>
        private static DataStore Store(out Term fuelPump)
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            fuelPump = engine.AddTerm("fuel pump", component);
            engine.AddTerm("valve", component);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            dataStore.Indexer = new Indexer(engine, new IndexerConfiguration(engine));
            return dataStore;
        }

        /// <summary>
        /// Searches the whole control tree for checkButton, clicks it, then reads the named box. If
        /// no control has a given name, the [0] index throws and the test fails.
        /// </summary>
        private static string Check(PhraseIdentificatorTesterUserControl tester, string box)
        {
            ((Button)tester.Controls.Find("checkButton", true)[0]).PerformClick();
            return tester.Controls.Find(box, true)[0].Text;
        }

        /// <summary>
        /// Sets the non-public SelectedTerm property by reflection; passing null leaves no term
        /// chosen.
        /// </summary>
        private static void Choose(PhraseIdentificatorTesterUserControl tester, Term term)
        {
            // What the term picker's OK does (the picker hosts WPF, which Mono lacks).
            typeof(PhraseIdentificatorTesterUserControl).GetProperty("SelectedTerm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tester, term);
        }

        [Fact]
        public void SentenceIsTracedUntilTheCompoundTermIsFound()
        {
            using (Form form = new Form())
            {
                PhraseIdentificatorTesterUserControl tester = new PhraseIdentificatorTesterUserControl();
                form.Controls.Add(tester);
                form.Show();
                Assert.True(tester.Init(Store(out Term fuelPump), "The fuel pump shall open."));
                // With no term chosen, the check has no term entries to write, so the term results
                // box is expected to stay empty.
                Choose(tester, null);

                string results = Check(tester, "resultsTextBox");

                // Tokens are numbered from 1, so in this sentence The is 1, fuel is 2 and pump is
                // 3. The second test's two-word input likewise gives Token 1 'fuel'.
                Assert.Contains("Token 3: 'pump'", results);
                // The line break right after "fuel pump" is what shows that the chain stopped
                // there and did not go on to "shall".
                Assert.Contains("Chain to check: fuel pump" + Environment.NewLine, results);
                Assert.Equal(string.Empty, tester.Controls.Find("termResultsTextBox", true)[0].Text);
            }
        }

        [Fact]
        public void ChosenTermShowsItsDictionaryEntryAndIsKept()
        {
            using (Form form = new Form())
            {
                DataStore dataStore = Store(out Term fuelPump);
                PhraseIdentificatorTesterUserControl tester = new PhraseIdentificatorTesterUserControl();
                form.Controls.Add(tester);
                form.Show();
                tester.Init(dataStore, "fuel pump");
                Choose(tester, fuelPump);

                string entries = Check(tester, "termResultsTextBox");

                Assert.Contains("Token 1: 'fuel'", entries);
                Assert.Contains("Token 2: 'pump'", entries);
                Assert.Contains("fuel pump", entries);

                // A second control on the same store, initialised with an empty sentence, is
                // expected to show the term chosen on the first control.
                PhraseIdentificatorTesterUserControl again = new PhraseIdentificatorTesterUserControl();
                form.Controls.Add(again);
                again.Init(dataStore, string.Empty);
                Assert.Equal("fuel pump", again.Controls.Find("termTextBox", true)[0].Text);
                Choose(again, null);
            }
        }
    }
}
