// Example host's artifacts part (stands in for 017 knowledgeManager's main window: "index a file", then the Artifacts
// tab): an engine in memory with the rule "<noun> shall <verb> <noun>" (a relationship), a text file written for the run
// indexed as the index-a-file tester does and kept among the engine's artifacts, then listed as the artifact grid lists
// it (its view model's rows from the data store) with its content tree (relationships with their KEs, occurrences).
// The grid and the tree are WPF, which Mono does not run: the rows and the tree are shown in WinForms for the screenshot.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class ArtifactsExample
    {
        /// <summary>
        /// `artifacts [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            SessionEngine engine = new SessionEngine();
            foreach (string noun in new[] { "pump", "valve", "fuel", "operator" })
            {
                engine.AddTerm(noun, engine.NounType);
            }
            engine.AddTerm("feed", engine.VerbType).RSHP_Type = engine.AddSemanticItem("feeds", null);
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT[] slots = new[] { engine.NounType, null, engine.VerbType, engine.NounType }
                .Select(tag => rule.AddSLOT(tag == null ? new Pattern_SLOT { NameRestriction = "shall" } : new Pattern_SLOT { TermTagRestriction = tag })).ToArray();
            // The verb slot is the relationship's verb (concept order 0), the nouns its left (1) and right (2) sides.
            var sides = new[] { (slot: 2, role: PatternSLOTKind.VERBSide, order: 0), (slot: 0, role: PatternSLOTKind.LeftSide, order: 1), (slot: 3, role: PatternSLOTKind.RightSide, order: 2) };
            rule.AddRSHPToGenerate(sides.Select(side => new Pattern_SLOT_RSHP_Info { PatternSLOT = slots[side.slot], RoleOfTheSLOT = side.role, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = (byte)side.order }).ToList());
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);

            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            string file = Path.Combine(Path.GetTempPath(), "km-artifacts-example.txt");
            File.WriteAllText(file, "The pump shall feed fuel. The operator checks the valve.");
            Console.WriteLine("Text file {0}: {1}", file, File.ReadAllText(file));
            Artifact artifact = null;
            string html = null;
            bool changed = false;
            Console.WriteLine("Indexed: {0}", indexer.IndexTextFile(file, engine.Test_KM_ArtifactType, ref artifact, ref html, ref changed) != null);
            artifact.Physical_Name = file;
            engine.Artifacts.Add(artifact.InternalCode, artifact);

            ArtifactsDataGridViewModel grid = new ArtifactsDataGridViewModel { DataStore = dataStore };
            grid.ArtifactResultsDataTable = dataStore.Artifact.GetArtifactsForDataGridView(null, null);
            Console.WriteLine("--- Artifacts grid ({0}):", grid.ArtifactResultsDataTable.Count);
            foreach (ArtifactDataSet.ArtifactsRow row in grid.ArtifactResultsDataTable)
            {
                Console.WriteLine("    " + string.Join(" | ", row.ItemArray));
            }
            ObservableCollection<RSHPKEComposite> tree = RSHPKEComposite.LoadCompositesFromArtifact(engine.Artifacts[grid.ArtifactResultsDataTable[0].Id], true, false);
            Console.WriteLine("--- Content of artifact {0}:", grid.ArtifactResultsDataTable[0].Id);
            using (Form form = new Form { Text = "Artifacts", Width = 800, Height = 480, StartPosition = FormStartPosition.CenterScreen })
            {
                DataGridView rows = new DataGridView { Dock = DockStyle.Top, Height = 120, DataSource = grid.ArtifactResultsDataTable, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                TreeView content = new TreeView { Dock = DockStyle.Fill };
                AddNodes(content.Nodes, tree, "    ");
                content.ExpandAll();
                form.Controls.Add(content);
                form.Controls.Add(rows);
                form.Shown += (s, e) =>
                {
                    Application.DoEvents();
                    form.Refresh();
                    Program.Screenshot(form, args.Length > 1 ? args[1] : null);
                    form.Close();
                };
                form.ShowDialog();
            }
            return grid.ArtifactResultsDataTable.Count == 1 && tree.Single().Children.Any(node => node.EngineRSHP != null) ? 0 : 1;
        }

        private static void AddNodes(TreeNodeCollection nodes, IEnumerable<RSHPKEComposite> composites, string indent)
        {
            foreach (RSHPKEComposite composite in composites)
            {
                Console.WriteLine(indent + composite);
                AddNodes(nodes.Add(composite.ToString()).Nodes, composite.EngineRSHP != null || composite.EngineKE == composite.ScopeArtifact ? composite.Children : Enumerable.Empty<RSHPKEComposite>(), indent + "    ");
            }
        }
    }
}
