// Example host's top-level part (stands in for 017 knowledgeManager's main window asking a long question): the long
// question dialog answered with its second button, and which terms the metadata converter gives the metadata icon.
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManagerExample
{
    public static class LongQuestionExample
    {
        /// <summary>
        /// `long-question [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            string question = "The vocabulary holds 2 terms that no relationship uses (pump, valve)." + Environment.NewLine
                + "Deleting them also drops their translations and the suggestions made on them." + Environment.NewLine
                + "Delete them now?";
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                LongQuestionForm form = Application.OpenForms.OfType<LongQuestionForm>().FirstOrDefault();
                if (form != null)
                {
                    timer.Stop();
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls.Find("secondButton", true)[0]).PerformClick();
                }
            };
            timer.Start();
            DialogResult answer = LongQuestionForm.Show(null, question);
            Console.WriteLine("Long question answered with the second button: {0}", answer);

            SessionEngine engine = new SessionEngine();
            Term author = engine.AddTerm("author", engine.NounType);
            Term smith = engine.AddTerm("smith", engine.NounType);
            new DataStore(engine, null, null, null, DateTime.Now).Vocabulary.ThesaurusRepository
                .RSHP_Add(engine.Semantics_Acc_MetadataCatalog, null, 0, author, smith, false, "1", "1");
            foreach (Term term in new[] { author, smith })
            {
                Console.WriteLine("Term '{0}' in the metadata catalog: {1}", term.Name, term.IsMetadata ? "metadata (metadata icon)" : "value (term icon)");
            }
            return 0;
        }
    }
}
