// Example host's indexing part (stands in for 017 knowledgeManager's main window opening its spell-checker tester):
// an engine in memory with a vocabulary, its data store and an indexer whose configuration runs the spell checker;
// the tester checks a misspelt word and shows the correction, its term and the candidates by distance.
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.Engine;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class SpellCheckerExample
    {
        /// <summary>
        /// `spell [word] [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string word = args.Length > 1 ? args[1] : "pumpp";
            string screenshot = args.Length > 2 ? args[2] : null;
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            foreach (string name in new[] { "pump", "pumps", "fuel pump", "pipe", "plump", "valve", "pressure", "document" })
            {
                engine.AddTerm(name, component);
            }
            IndexerConfiguration configuration = new IndexerConfiguration(engine) { Spell_RunBeforeNormalization = true, Spell_MaxAcceptedDistanceBetweenWords = 2 };
            DataStore dataStore = new DataStore(engine, null, new Indexer(engine, configuration), configuration, DateTime.Now);

            using (Form form = new Form { Text = "Spell checker", Width = 620, Height = 440, StartPosition = FormStartPosition.CenterScreen })
            {
                SpellCheckerUserControl tester = new SpellCheckerUserControl { Dock = DockStyle.Fill };
                form.Controls.Add(tester);
                Console.WriteLine("SpellCheckerUserControl.Init: {0}", tester.Init(dataStore));
                form.Shown += (sender, e) =>
                {
                    tester.Controls.Find("spellCheckerTextBox", true)[0].Text = word;
                    ((Button)tester.Controls.Find("spellCheckerButton", true)[0]).PerformClick();
                    foreach (string box in new[] { "inputTextBox", "outPutTextBox", "relatedTermTextBox" })
                    {
                        Console.WriteLine("{0}: {1}", box, tester.Controls.Find(box, true)[0].Text);
                    }
                    Console.WriteLine("--- Results by distance:");
                    Console.Write(tester.Controls.Find("resultsByDistanceTextBox", true)[0].Text);
                    // The screenshot once the results are painted.
                    Timer painted = new Timer { Interval = 300 };
                    painted.Tick += (timer, tick) =>
                    {
                        painted.Stop();
                        Program.Screenshot(form, screenshot);
                        form.Close();
                    };
                    painted.Start();
                };
                form.ShowDialog();
            }
            return 0;
        }
    }
}
