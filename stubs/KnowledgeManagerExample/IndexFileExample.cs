// Example host's indexing part (stands in for 017 knowledgeManager's main window opening its index-a-file tester): an
// engine in memory with terms, word types and the rule "<noun> shall <verb> <noun>" (a relationship and a
// metaproperty), its data store and indexer; a text file written for the run is indexed through the tester, and the
// artifact it makes is listed from the results panel with its occurrences and relationships.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class IndexFileExample
    {
        /// <summary>
        /// `index-file [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            SemanticItem component = engine.AddSemanticItem("Component", null);
            SemanticItem supplies = engine.AddSemanticItem("supplies", null);
            engine.AddTerm("pump", engine.NounType).AddCluster(component);
            engine.AddTerm("valve", engine.NounType).AddCluster(component);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("engineer", engine.NounType);
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = supplies;
            engine.AddTerm("the", engine.StopWordType);
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType, SemanticRestriction = component });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            Pattern_SLOT target = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            rule.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = target, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            rule.AddMETAPROPERTY(new Pattern_METAPROPERTY_Info { ATTRIBUTE_As_String = "action", VALUE_As_Pattern_SLOT = action });
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);

            string file = Path.Combine(Path.GetTempPath(), "km-index-file-example.txt");
            File.WriteAllText(file, "The pump shall supply fuel to the engineer.\nThe valve shall supply fuel.\nThe engineer checks the valve.\n");
            Console.WriteLine("Text file {0}:", file);
            Console.Write(File.ReadAllText(file));

            using (Form form = new Form { Text = "Index a file", Width = 800, Height = 520, StartPosition = FormStartPosition.CenterScreen })
            {
                IndexFile indexFile = new IndexFile { Dock = DockStyle.Fill };
                form.Controls.Add(indexFile);
                // All patterns (no group chosen) and every tab, relationships and metaproperties in their own tabs.
                Console.WriteLine("IndexFile.Init: {0}", indexFile.Init(dataStore, null, true, true, true, true, true, true, false));
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                int failed = 0;
                timer.Tick += (s, e) =>
                {
                    Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                    if (step == 0)
                    {
                        ((TabControl)find("resultsTabControl")).SelectedTab = (TabPage)find("relationshipsTabPage");
                        find("filePathTextBox").Text = file;
                        ((Button)find("indexButton")).PerformClick();
                        foreach (string list in new[] { "artifactInfoListView", "occurrencesListView", "relationshipsListView", "metapropertiesListView", "statisticsListView" })
                        {
                            Console.WriteLine("--- {0}:", find(list).Parent.Text);
                            foreach (ListViewItem item in ((ListView)find(list)).Items)
                            {
                                Console.WriteLine("    " + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)));
                            }
                        }
                        Console.WriteLine("--- {0}:", find("syntaxTreeView").Parent.Text);
                        PrintNodes(((TreeView)find("syntaxTreeView")).Nodes, "    ");
                        Console.WriteLine("--- {0}:", find("indexLogTextBox").Parent.Text);
                        Console.WriteLine(find("indexLogTextBox").Text);
                        failed = ((ListView)find("relationshipsListView")).Items.Count == 2 ? 0 : 1;
                    }
                    else
                    {
                        form.Refresh();
                        Program.Screenshot(form, screenshot);
                        timer.Stop();
                        form.Close();
                    }
                    step++;
                };
                form.Shown += (s, e) => timer.Start();
                form.ShowDialog();
                return failed;
            }
        }

        private static void PrintNodes(TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                Console.WriteLine(indent + node.Text);
                PrintNodes(node.Nodes, indent + "    ");
            }
        }
    }
}
