// Example host (stands in for 017 knowledgeManager's main window): fills an engine in memory, builds the data store
// over it and opens the terminology area's WinForms screens on it, driving them as a user would.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.DomainReuser.Domain.Tokenization.TextTransformations;
using Cake.Indexer;
using ClusterForm = Cake.DomainReuser.Domain.Clusterization.Cluster;

namespace KnowledgeManagerExample
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "rules") return RulesExample.Run(args);
            if (args.Length > 0 && args[0] == "libraries") return LibrariesExample.Run(args);
            if (args.Length > 0 && args[0] == "screens") return TerminologyScreensExample.Run(args);
            if (args.Length > 0 && args[0] == "phrases") return PhraseTesterExample.Run(args);
            if (args.Length > 0 && args[0] == "index-file") return IndexFileExample.Run(args);
            if (args.Length > 0 && args[0] == "thesaurus") return ThesaurusExample.Run(args);
            if (args.Length > 0 && args[0] == "thesaurus-editor") return ThesaurusEditorExample.Run(args);
            if (args.Length > 0 && args[0] == "users") return UsersExample.Run(args);
            if (args.Length > 0 && args[0] == "transformations") return TransformationsExample.Run(args);
            if (args.Length > 0 && args[0] == "indexer-config") return IndexerConfigExample.Run(args);
            if (args.Length > 0 && args[0] == "artifact-types") return ArtifactTypesExample.Run(args);
            if (args.Length > 0 && args[0] == "artifacts") return ArtifactsExample.Run(args);
            if (args.Length > 0 && args[0] == "long-question") return LongQuestionExample.Run(args);
            if (args.Length > 0 && args[0] == "terms-grid") return TermsGridExample.Run(args);
            if (args.Length > 0 && args[0] == "spell") return SpellCheckerExample.Run(args);
            if (args.Length > 0 && args[0] == "copy-database") return CopyDatabaseExample.Run(args);
            string screenshot = args.Length > 0 ? args[0] : null;

            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            engine.AddTerm("pump", component);
            engine.AddTerm("valve", component);
            engine.AddAbc(null, null, 14, "-", "hyphen separates words");
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            ClarifierRule rule = dataStore.ClarifierRules.InsertBlankClarifierRule();
            dataStore.ClarifierRules.UpdateClarifierRule(rule, 10, "Noun after article", true);
            ClarifierRule_BIT bit = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(rule);
            dataStore.ClarifierRules.UpdateClarifierRuleBit(bit, ClarifierRuleBitKind.SEMANTIC_EVIDENCE, null, engine.StopWordType, null, -1, false);
            Cake.Engine.Cluster hydraulics = engine.AddCluster("Hydraulics", "pump OR valve");
            engine.AddCluster("Electrics", "wire OR fuse");
            Console.WriteLine("Engine: {0} terms, {1} term tags, {2} tokenization rules, {3} tagging rules, {4} clusters",
                engine.Terms.Count, engine.Term_Tags.Count, engine.Abcs.Count, engine.ClarifierRules.Count, engine.ClusterizationClusters.Count);

            // Edits the cluster: first to a name another cluster has (the screen refuses it), then to a free one.
            using (ClusterForm form = new ClusterForm())
            {
                Console.WriteLine("Cluster.Init: {0}", form.Init(dataStore, hydraulics, false));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    TextBox name = (TextBox)form.Controls["nameTextBox"];
                    Button accept = (Button)form.Controls["acceptButton"];
                    if (step == 0)
                    {
                        name.Text = "electrics";
                        accept.PerformClick();
                        Console.WriteLine("Renamed to 'electrics': refused (dialog result {0}), cluster still '{1}'", form.DialogResult, hydraulics.Name);
                    }
                    else if (step == 1)
                    {
                        // The screen under the dialog, with the refused edit.
                        Screenshot(form, screenshot);
                        name.Text = "Hydraulic parts";
                        accept.PerformClick();
                        timer.Stop();
                    }
                    step++;
                };
                form.Shown += (s, e) => timer.Start();
                DialogResult result = form.ShowDialog();
                Console.WriteLine("Renamed to 'Hydraulic parts': {0}, saved back: '{1}' ({2})", result, hydraulics.Name, hydraulics.State);
            }

            // Adds a cluster through the same screen.
            using (ClusterForm form = new ClusterForm())
            {
                form.Init(dataStore, null, true);
                form.Shown += (s, e) =>
                {
                    form.Controls["nameTextBox"].Text = "Sensors";
                    form.Controls["expressionTextBox"].Text = "sensor OR probe";
                    ((Button)form.Controls["acceptButton"]).PerformClick();
                };
                Console.WriteLine("Added 'Sensors': {0}, engine clusters: {1}", form.ShowDialog(),
                    string.Join(", ", dataStore.ClusterizationRepository.GetClustersForDataGridView().Rows.Cast<Cake.DomainReuser.BLL.ClusterizationDataSet.ClusterizationRow>().Select(row => row.Name)));
            }

            // Adds a tokenization rule through its editor: a rule like one the engine has and a broken expression
            // are refused, then the apostrophe separator is saved and the indexer splits a sentence with it.
            Console.WriteLine("Tokens before: {0}", Tokens(engine));
            using (TextTransformation form = new TextTransformation())
            {
                form.Init(dataStore, null, true);
                form.Shown += (s, e) =>
                {
                    ((ComboBox)form.Controls["typeComboBox"]).SelectedValue = (int)ABCTypes.SeparatorSymbols;
                    form.Controls["descriptionTextBox"].Text = "apostrophe separates words";
                    Button accept = (Button)form.Controls["acceptButton"];
                    foreach (string expression in new[] { "-", "[", "'" })
                    {
                        form.Controls["regularExpressionTextBox"].Text = expression;
                        accept.PerformClick();
                        Console.WriteLine("Tokenization rule '{0}': {1}", expression, form.DialogResult == DialogResult.OK ? "saved" : "refused");
                    }
                };
                form.ShowDialog();
            }
            Console.WriteLine("Tokens after: {0}", Tokens(engine));
            return 0;
        }

        /// <summary>
        /// The indexer's tokens of a sentence, with the rules that split words.
        /// </summary>
        private static string Tokens(CAKEEngine engine)
        {
            const string sentence = "The pump's valve-seat shall open.";
            System.Collections.Generic.List<Cake.Indexer.PatternsTree.TokenizationResultsInfo> results = null;
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            string tokens = string.Join(" | ", indexer.TokenizeTextWithResults(sentence, ref results).Single().Select(token => token.InputText));
            return string.Format("'{0}' -> {1} (split by: {2})", sentence, tokens, string.Join(", ", results.Select(result => result.MatchedText + " by '" + result.Rule.RegularExpression + "'")));
        }

        /// <summary>
        /// Saves the screen under the form as a PNG at the path; nothing when no path was given.
        /// </summary>
        internal static void Screenshot(Form form, string path)
        {
            if (path == null)
            {
                return;
            }
            using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(form.Location, Point.Empty, form.Size);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            Console.WriteLine("Screenshot: {0}", path);
        }
    }
}
