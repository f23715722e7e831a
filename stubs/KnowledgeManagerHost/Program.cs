// Example host (stands in for 017 knowledgeManager's part): fills an engine in memory, builds the data store
// over it and opens 029's WinForms forms on it.
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace KnowledgeManagerHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int seconds = args.Length > 0 ? int.Parse(args[0]) : 0;

            SessionEngine engine = new SessionEngine();
            engine.AddTerm_Tag("Component", engine.NounType, 101);
            engine.AddTerm("pump", engine.NounType);
            engine.AddSemanticItem("Part of", engine.Semantics_AssociationType);
            DataStore dataStore = new DataStore(engine, null);
            Console.WriteLine("Engine: {0} term tags, {1} terms, {2} semantics", engine.Term_Tags.Count, engine.Terms.Count, engine.Semantics.Count);

            using (QuestionForm question = new QuestionForm())
            {
                Console.WriteLine("QuestionForm.Init: {0}", question.Init(dataStore, "Save the changes to the term tag 'COMPONENT'?", "Save", "Discard"));
                Show(question, seconds);
            }
            return 0;
        }

        /// <summary>
        /// Shows the form for the given seconds (for a screenshot), or closes it as soon as it has shown.
        /// </summary>
        private static void Show(Form form, int seconds)
        {
            Timer timer = new Timer { Interval = Math.Max(1, seconds) * 1000 };
            timer.Tick += (s, e) => { timer.Stop(); form.Close(); };
            form.Shown += (s, e) => timer.Start();
            form.StartPosition = FormStartPosition.CenterScreen;
            Application.Run(form);
            Console.WriteLine("{0} shown: '{1}'", form.GetType().Name, form.Text);
        }
    }
}
