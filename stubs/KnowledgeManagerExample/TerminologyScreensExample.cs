// Example host (stands in for 017 knowledgeManager's main window): opens the terminology area's list screens under Mono
// and Xvfb on an engine filled in memory: the term-tag selector (a tag picked and accepted), the tagging-rule editor (a
// weight another rule has refused, a free one saved back), the single-bigram editor (a pair another bigram has refused,
// a free one added), the clusters screen (a cluster edited from its list) and the documents-without-vocabulary screen
// (two text files added through its file dialog, a .doc refused, the terms generated from them with their frequencies).
// Command: `xvfb-run -a mono KnowledgeManagerExample.exe screens [screenshot.png]` (the documents screen's shot beside
// it, named *-documents.png).
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using ClusterForm = Cake.DomainReuser.Domain.Clusterization.Cluster;
using Clusters = Cake.DomainReuser.Domain.Clusterization.Clusters;
using Cake.DomainReuser.Domain.LightOntology.TermTags;
using Cake.DomainReuser.Domain.Tagging.TaggingRules;
using Cake.Engine;

namespace KnowledgeManagerExample
{
    public static class TerminologyScreensExample
    {
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;

            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term_Tag actuator = engine.AddTerm_Tag("Actuator", component, 102);
            engine.AddTerm("pump", component);
            engine.AddTerm("valve", actuator);
            DataStore dataStore = new DataStore(engine, null, new Cake.Indexer.Indexer(engine, new Cake.Indexer.IndexerConfiguration(engine)), null, DateTime.Now);
            ClarifierRule first = dataStore.ClarifierRules.InsertBlankClarifierRule();
            dataStore.ClarifierRules.UpdateClarifierRule(first, 10, "Noun after article", true);
            ClarifierRule second = dataStore.ClarifierRules.InsertBlankClarifierRule();
            dataStore.ClarifierRules.UpdateClarifierRule(second, 20, "Verb after noun", true);
            Cake.Engine.Cluster hydraulics = engine.AddCluster("Hydraulics", "pump OR valve");
            engine.AddCluster("Electrics", "wire OR fuse");

            // The term-tag selector: 'Component' given as selected, 'Actuator' checked by the user, accepted.
            using (TermTagSelector form = new TermTagSelector())
            {
                Console.WriteLine("TermTagSelector.Init: {0}", form.Init(dataStore, new System.Collections.Generic.HashSet<Term_Tag> { component }, false));
                form.Shown += (s, e) =>
                {
                    TreeView tree = (TreeView)form.Controls.Find("termTagsTreeView", true).Single();
                    Console.WriteLine("Term tags: {0}", string.Join(", ", Nodes(tree.Nodes).Select(node => node.Text + (node.Checked ? " [x]" : " [ ]"))));
                    Nodes(tree.Nodes).Single(node => node.Text == "Actuator").Checked = true;
                    Application.DoEvents();
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls.Find("acceptButton", true).Single()).PerformClick();
                };
                Console.WriteLine("TermTagSelector: {0}, selected: {1}", form.ShowDialog(), string.Join(", ", form.SelectedTermTags.Select(tag => tag.Description).OrderBy(name => name)));
            }

            // The tagging-rule editor: the weight of another rule is refused, a free weight is saved back.
            using (TaggingRule form = new TaggingRule())
            {
                Console.WriteLine("TaggingRule.Init: {0}", form.Init(dataStore, second, false));
                form.Shown += (s, e) =>
                {
                    NumericUpDown weight = (NumericUpDown)form.Controls.Find("weightNumericUpDown", true).Single();
                    Button ok = (Button)form.Controls.Find("okButton", true).Single();
                    weight.Value = 10;
                    ok.PerformClick();
                    Console.WriteLine("Weight 10 (rule '{0}' has it): {1}, rule still weighs {2}", first.Description,
                        form.DialogResult == DialogResult.OK ? "saved" : "refused", second.Rule_Weight);
                    weight.Value = 30;
                    ok.PerformClick();
                };
                Console.WriteLine("Weight 30: {0}, saved back: '{1}' weighs {2} ({3})", form.ShowDialog(), second.Description, second.Rule_Weight, second.State);
            }

            // The single-bigram editor (the bigram list's grid is WPF in an ElementHost, which Mono lacks): the pair of an
            // existing bigram is refused, a free pair is added.
            engine.AddBigramStatistics(component, engine.VerbType, engine.WorkingLanguage);
            using (Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams.DisambiguationBigram form = new Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams.DisambiguationBigram())
            {
                form.Init(dataStore, null, true);
                form.Shown += (s, e) =>
                {
                    ComboBox first = (ComboBox)form.Controls["firstTermTagComboBox"];
                    ComboBox second = (ComboBox)form.Controls["secondTermTagComboBox"];
                    first.SelectedItem = component;
                    foreach (Term_Tag tag in new[] { engine.VerbType, actuator })
                    {
                        second.SelectedItem = tag;
                        ((Button)form.Controls["acceptButton"]).PerformClick();
                        Console.WriteLine("Bigram {0} -> {1}: {2}", component.Description, tag.Description, form.DialogResult == DialogResult.OK ? "added" : "refused");
                    }
                };
                form.ShowDialog();
                Console.WriteLine("Bigrams: {0}", string.Join(", ", engine.BigramsStatistics.Values.Select(bigram => bigram.Term_Tag1.Description + " " + bigram.Term_Tag2.Description)));
            }

            // The clusters screen: lists the engine's clusters; a row edited through the screen's context menu.
            using (Form host = new Form { Text = "Clusters", Width = 700, Height = 500 })
            {
                Clusters clusters = new Clusters { Dock = DockStyle.Fill };
                host.Controls.Add(clusters);
                Console.WriteLine("Clusters.Init: {0}", clusters.Init(dataStore));
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    ClusterForm dialog = Application.OpenForms.OfType<ClusterForm>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        dialog.Controls["nameTextBox"].Text = "Hydraulic parts";
                        ((Button)dialog.Controls["acceptButton"]).PerformClick();
                    }
                };
                host.Shown += (s, e) =>
                {
                    DataGridView grid = (DataGridView)clusters.Controls.Find("clustersDataGridView", true).Single();
                    Console.WriteLine("Clusters listed: {0} ({1})", grid.RowCount, clusters.Controls.Find("clustersNumberLabel", true).Single().Text);
                    grid.ClearSelection();
                    grid.Rows[Enumerable.Range(0, grid.RowCount).Single(row => (string)grid["nameColumn", row].Value == "Hydraulics")].Selected = true;
                    timer.Start();
                    ((ToolStripMenuItem)grid.ContextMenuStrip.Items["editClusterToolStripMenuItem"]).PerformClick();
                    Console.WriteLine("Edited from the list: cluster '{0}' ({1}); rows: {2}", hydraulics.Name, hydraulics.State,
                        string.Join(", ", Enumerable.Range(0, grid.RowCount).Select(row => grid["nameColumn", row].Value)));
                    host.Close();
                };
                Application.Run(host);
            }
            Documents(dataStore, engine, screenshot == null ? null : System.IO.Path.ChangeExtension(screenshot, null) + "-documents.png");
            return 0;
        }

        /// <summary>
        /// The documents-without-vocabulary screen: documents added through its file dialog (answered here), a .doc refused,
        /// then Generate: the checked documents indexed (IndexFileForm) and the terms' frequencies replaced.
        /// </summary>
        private static void Documents(DataStore dataStore, SessionEngine engine, string screenshot)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "km-documents");
            System.IO.Directory.CreateDirectory(folder);
            string[] files = { System.IO.Path.Combine(folder, "pumps.txt"), System.IO.Path.Combine(folder, "notes.doc"), System.IO.Path.Combine(folder, "seals.txt") };
            System.IO.File.WriteAllText(files[0], "The pump feeds the valve. The pump stops when the valve closes.");
            System.IO.File.WriteAllText(files[1], "pump");
            System.IO.File.WriteAllText(files[2], "Each valve has a seal.");
            using (Form host = new Form { Text = "Documents without vocabulary", Width = 700, Height = 500 })
            {
                var screen = new Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary.AddDocuments { Dock = DockStyle.Fill };
                host.Controls.Add(screen);
                Console.WriteLine("AddDocuments.Init: {0}", screen.Init(dataStore));
                string answer = null;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            var text = open.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            Console.WriteLine("  [message box] {0}", text != null ? text.GetValue(open) : open.Text);
                            open.Close();
                        }
                        else if (answer != null && open.GetType().Name == "DialogForm")
                        {
                            // Mono's file dialog: the name typed in its name box, then Open.
                            All(open).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
                            answer = null;
                            All(open).OfType<Button>().First(button => button.Text.Replace("&", "") == "Open").PerformClick();
                        }
                    }
                };
                host.Shown += (s, e) =>
                {
                    timer.Start();
                    DataGridView grid = (DataGridView)screen.Controls.Find("documentsDataGridView", true).Single();
                    foreach (string file in files)
                    {
                        answer = file;
                        ((Button)screen.Controls.Find("addDocumentButton", true).Single()).PerformClick();
                        Console.WriteLine("Add document {0}: {1} rows ({2})", System.IO.Path.GetFileName(file), grid.RowCount, screen.Controls.Find("documentsNumberLabel", true).Single().Text);
                    }
                    Application.DoEvents();
                    Program.Screenshot(host, screenshot);
                    try
                    {
                        ((Button)screen.Controls.Find("generateButton", true).Single()).PerformClick();
                    }
                    catch (Exception ex)
                    {
                        // After indexing, the screen opens the frequencies' results window (029's SelectTermsWindow, WPF).
                        Console.WriteLine("Results window (WPF, not in Mono): {0}", ex.GetType().Name);
                    }
                    Console.WriteLine("Frequencies: {0}", string.Join(", ", engine.Terms.Values.Where(term => term.TF > 0).OrderByDescending(term => term.TF).ThenBy(term => term.Name)
                        .Select(term => string.Format("{0} [{1}] TF {2} DF {3:0.##}", term.Name, term.Kind.Description, term.TF, term.DF_Double))));
                    timer.Stop();
                    host.Close();
                };
                Application.Run(host);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }
    }
}
