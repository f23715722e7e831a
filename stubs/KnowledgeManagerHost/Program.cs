// Example host (stands in for 017 knowledgeManager's part): fills an engine in memory, builds the data store
// over it and opens 029's WinForms forms on it, driving them as a user would.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Semantics;
using KnowledgeManager.PL.TermTags;
using AffixForm = KnowledgeManager.PL.Stemming.Affixes.Affix;
using RuleForm = KnowledgeManager.PL.Stemming.Rules.Rule;

namespace KnowledgeManagerHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string screenshot = args.Length > 0 ? args[0] : null;

            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            engine.AddTerm("pump", component);
            SemanticItem valves = engine.AddSemanticItem("Valves", null);
            valves.Type = SemanticType.Cluster;
            Affix ing = engine.AddAffix("ing", "S");
            Cake.Engine.Rule verbs = engine.AddRule("Verb forms", engine.VerbType);
            engine.AddSubstitute("e", ing, verbs);
            DataStore dataStore = new DataStore(engine, null);
            Console.WriteLine("Engine: {0} term tags, {1} terms, {2} semantics, {3} affixes, {4} rules", engine.Term_Tags.Count,
                engine.Terms.Count, engine.Semantics.Count, engine.Affixes.Count, engine.Rules.Count);

            using (QuestionForm question = new QuestionForm())
            {
                Console.WriteLine("QuestionForm.Init: {0}", question.Init(dataStore, "Save the changes to the term tag 'COMPONENT'?", "Save", "Discard"));
                question.Shown += (s, e) => ((Button)question.Controls.Find("firstButton", true).FirstOrDefault())?.PerformClick();
                Console.WriteLine("QuestionForm: {0}", question.ShowDialog());
            }

            // Edits the term tag: first to an empty name (the form refuses it), then to a new name and comments.
            using (TermTag form = new TermTag())
            {
                Console.WriteLine("TermTag.Init: {0}, name box '{1}'", form.Init(dataStore, component, false), Find<TextBox>(form, "nameTextBox").Text);
                Drive(form, () =>
                {
                    Find<TextBox>(form, "nameTextBox").Text = "  ";
                    Find<Button>(form, "okButton").PerformClick();
                    Console.WriteLine("Term tag renamed to '  ': refused (dialog result {0}), engine still '{1}'",
                        form.DialogResult, engine.Term_TagFromCode(component.InternalCode).Description);
                }, () => Screenshot(form, screenshot), () =>
                {
                    Find<TextBox>(form, "nameTextBox").Text = "Part";
                    Find<TextBox>(form, "commentsTextBox").Text = "physical parts";
                    Find<Button>(form, "okButton").PerformClick();
                });
                Term_Tag saved = engine.Term_TagFromCode(component.InternalCode);
                Console.WriteLine("Term tag renamed to 'Part': {0}, engine: '{1}' ({2}) under '{3}'", form.DialogResult, saved.Description, saved.Comments, saved.Parent.Description);
            }

            // Edits the semantic cluster's name and description.
            using (Semantic form = new Semantic())
            {
                Console.WriteLine("Semantic.Init: {0}, name box '{1}'", form.Init(dataStore, valves, false, true), Find<TextBox>(form, "nameTextBox").Text);
                Drive(form, () =>
                {
                    Find<TextBox>(form, "nameTextBox").Text = "Valve types";
                    Find<TextBox>(form, "commentsTextBox").Text = "kinds of valve";
                    Find<Button>(form, "okButton").PerformClick();
                });
                SemanticItem saved = engine.SemanticItem("Valve types");
                Console.WriteLine("Semantic renamed to 'Valve types': {0}, engine: '{1}' ({2}), 'Valves' left: {3}", form.DialogResult, saved?.Name, saved?.Description, engine.SemanticItem("Valves") != null);
            }

            // The single affix and rule editors: each holds its substitutes grid (WPF) in an ElementHost, which Mono
            // lacks. Where they don't open, the data store calls their Accept makes run without them.
            Try("Affix", () => EditAffix(dataStore, ing), () => Console.WriteLine("Affix editor's Accept calls: '' {0}, 'ed' {1}, engine: '{2}' ({3})",
                dataStore.Affixes.UpdateAffixes(ing, "", "S"), dataStore.Affixes.UpdateAffixes(ing, "ed", "S"), ing.Item, ing.Type));
            Try("Rule", () => EditRule(dataStore, verbs), () => Console.WriteLine("Rule editor's Accept calls: '' {0}, 'Past forms' {1}, engine: '{2}' ({3})",
                dataStore.Rules.UpdateRules(verbs, "", verbs.Term_Tag, true), dataStore.Rules.UpdateRules(verbs, "Past forms", verbs.Term_Tag, true), verbs.Name, verbs.Term_Tag.Description));

            // The list forms Affixes and Rules are WPF grids in an ElementHost, which Mono lacks: their rows from the data store.
            Console.WriteLine("Affixes (list form's rows): {0}", string.Join(", ", dataStore.Engine.Affixes.ObservableCollection.Select(affix => affix.Item + " (" + affix.Type + ")")));
            Console.WriteLine("Rules (list form's rows): {0}", string.Join(", ", dataStore.Rules.GetRulesForDataGridView(false).Rows.Cast<RulesDataSet.RULESRow>().Select(row => row.DESCRIPTION + " (" + row.Rules.Term_Tag?.Description + ")")));
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EditAffix(DataStore dataStore, Affix affix)
        {
            using (AffixForm form = new AffixForm())
            {
                Console.WriteLine("Affix.Init: {0}", form.Init(dataStore, affix, false));
                Drive(form, () =>
                {
                    Find<TextBox>(form, "affixTextBox").Text = "ed";
                    Find<Button>(form, "okButton").PerformClick();
                });
                Console.WriteLine("Affix changed to 'ed': {0}, engine: '{1}' ({2})", form.DialogResult, affix.Item, affix.Type);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EditRule(DataStore dataStore, Cake.Engine.Rule rule)
        {
            using (RuleForm form = new RuleForm())
            {
                Console.WriteLine("Rule.Init: {0}", form.Init(dataStore, rule, false));
                Drive(form, () =>
                {
                    Find<TextBox>(form, "descriptionTextBox").Text = "Past forms";
                    Find<Button>(form, "okButton").PerformClick();
                });
                Console.WriteLine("Rule renamed to 'Past forms': {0}, engine: '{1}'", form.DialogResult, rule.Name);
            }
        }

        private static void Try(string form, Action action, Action fallback)
        {
            try
            {
                action();
            }
            catch (Exception error)
            {
                Console.WriteLine("{0} editor does not open under Mono: {1}: {2}", form, error.GetType().Name, error.Message);
                fallback();
            }
        }

        /// <summary>
        /// Shows the form as a dialog and runs the steps one by one on a timer, as a user would act on it.
        /// </summary>
        private static void Drive(Form form, params Action[] steps)
        {
            form.StartPosition = FormStartPosition.CenterScreen;
            Timer timer = new Timer { Interval = 300 };
            int step = 0;
            timer.Tick += (s, e) =>
            {
                if (step < steps.Length)
                    steps[step++]();
                else
                    timer.Stop();
                if (!form.Visible)
                    timer.Stop();
            };
            form.Shown += (s, e) => timer.Start();
            form.ShowDialog();
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The screen under the form, saved as PNG.
        /// </summary>
        private static void Screenshot(Form form, string file)
        {
            if (file == null)
                return;
            using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(form.Location, Point.Empty, form.Size);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
            Console.WriteLine("Screenshot: {0}", file);
        }
    }
}
