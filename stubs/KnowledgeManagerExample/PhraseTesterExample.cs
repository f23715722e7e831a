// Example host's indexing part (stands in for 017 knowledgeManager's main window opening its phrase-identifier tester):
// an engine in memory with compound terms, its data store and indexer; the tester traces how one term enters the
// phrase dictionary and how a sentence's words are joined into the compound terms.
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator;
using Cake.Engine;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class PhraseTesterExample
    {
        /// <summary>
        /// `phrases [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term fuelPump = engine.AddTerm("fuel pump", component);
            engine.AddTerm("pressure relief valve", component);
            engine.AddTerm("valve", component);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            dataStore.Indexer = new Indexer(engine, new IndexerConfiguration(engine));

            using (PhraseIdentificatorTesterWindow form = new PhraseIdentificatorTesterWindow())
            {
                Console.WriteLine("PhraseIdentificatorTesterWindow.Init: {0}",
                    form.Init(dataStore, "The fuel pump shall open the pressure relief valve."));
                PhraseIdentificatorTesterUserControl tester = (PhraseIdentificatorTesterUserControl)form.Controls.Find("phraseIdentificatorTesterUserControl", true)[0];
                // The term picker (029's SelectTerm) hosts WPF, which Mono lacks: the example sets the chosen term
                // where the picker's OK puts it.
                typeof(PhraseIdentificatorTesterUserControl).GetProperty("SelectedTerm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(tester, fuelPump);
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    if (step == 0)
                    {
                        ((Button)form.Controls.Find("checkButton", true)[0]).PerformClick();
                        Console.WriteLine("--- Dictionary entries made for 'fuel pump':");
                        Console.WriteLine(form.Controls.Find("termResultsTextBox", true)[0].Text);
                        Console.WriteLine("--- Phrase identification of the sentence:");
                        Console.WriteLine(form.Controls.Find("resultsTextBox", true)[0].Text);
                    }
                    else
                    {
                        Program.Screenshot(form, screenshot);
                        timer.Stop();
                        form.Close();
                    }
                    step++;
                };
                timer.Start();
                form.ShowDialog();
            }
            foreach (System.Collections.Generic.List<InputInfo> sentence in dataStore.Indexer.TokenizeText("The fuel pump shall open the pressure relief valve."))
            {
                Console.WriteLine("Tokens after joining: {0}", string.Join(" | ", dataStore.Indexer.ProcessSentence(sentence).ConvertAll(t => t.InputText)));
            }
            return 0;
        }
    }
}
