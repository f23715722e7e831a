/*
 * Indexes a two-sentence text against one rule, once through the IndexFile control and otherwise
 * through the Indexer directly. It checks the resulting relationships, occurrences, syntax
 * analyses, pattern trees and artifact. Store builds the engine and rule that every test shares,
 * and the direct tests call RefreshPatternsTreeWithAllIndexablePatterns before indexing. TextFile
 * writes the text to a new temporary file on each call, and Rows flattens a named list view into
 * one pipe-joined string per row.
 */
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
using Cake.Indexer.PatternsTree;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// Index a file: the text file indexed into a test artifact with the rule "&lt;noun&gt; shall &lt;verb&gt; &lt;noun&gt;",
    /// the results panel listing its relationships, occurrences and syntax analysis; the sentences' analyses and their
    /// trees of patterns and tokens; the file's text kept as the artifact's content.
    /// </summary>
    public class IndexingTests
    {
        /// <summary>
        /// Only the first sentence contains shall, so only it can match the rule; the second
        /// sentence shows how a sentence without a pattern is handled.
        /// </summary>
        private const string Text = "The pump shall supply fuel to the engineer.\nThe engineer checks the pump.\n";

        private static DataStore Store()
        {
            SessionEngine engine = new SessionEngine();
            SemanticItem component = engine.AddSemanticItem("Component", null);
            // pump is put in the Component cluster, and the subject slot below requires that
            // semantic, so of the nouns here only pump can fill it.
            engine.AddTerm("pump", engine.NounType).AddCluster(component);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("engineer", engine.NounType);
            // The verb's RSHP_Type gives the emitted relationship its name, supplies.
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = engine.AddSemanticItem("supplies", null);
            engine.AddTerm("the", engine.StopWordType);
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType, SemanticRestriction = component });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            Pattern_SLOT target = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            // Relationship 1 is built from the verb slot, then the subject as concept 1 and the
            // target as concept 2. For the first sentence this gives supplies|pump|fuel.
            rule.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = target, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            return new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);
        }

        private static string TextFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(file, Text);
            return file;
        }

        private static string[] Rows(Control control, string list)
        {
            return ((ListView)control.Controls.Find(list, true).Single()).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToArray();
        }

        [Fact]
        public void IndexedFileIsListedWithItsRelationshipsAndOccurrences()
        {
            using (Form form = new Form())
            {
                IndexFile indexFile = new IndexFile();
                form.Controls.Add(indexFile);
                form.Show();
                Assert.True(indexFile.Init(Store(), null, true, true, true, true, true, true, false));
                indexFile.Controls.Find("filePathTextBox", true).Single().Text = TextFile();

                ((Button)indexFile.Controls.Find("indexButton", true).Single()).PerformClick();

                // There is one relationship row, holding its type, left side, right side and the
                // rule that produced it.
                Assert.Equal(new[] { "supplies|pump|fuel|<noun> shall <verb> <noun>" }, Rows(indexFile, "relationshipsListView"));
                // Occurrence terms are sorted before the comparison, so the list's own order does
                // not matter.
                Assert.Equal(new[] { "engineer", "engineer", "pump" }, Rows(indexFile, "occurrencesListView").Select(row => row.Split('|')[0]).OrderBy(term => term));
                Assert.Contains("Test KM", Rows(indexFile, "artifactInfoListView").Select(row => row.Split('|')[1]));
                TreeView syntax = (TreeView)indexFile.Controls.Find("syntaxTreeView", true).Single();
                // The syntax tree holds one node per sentence, shown without its closing full
                // stop.
                Assert.Equal(new[] { "The pump shall supply fuel to the engineer", "The engineer checks the pump" }, syntax.Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
        }

        [Fact]
        public void SentencesWithoutPatternsAreAnalysedOnlyWhenAsked()
        {
            DataStore dataStore = Store();
            dataStore.Indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            List<AuthoringInfo> infos = dataStore.Indexer.IndexText(Text, null);

            // With the last flag false, only the sentence that matched a pattern gets an analysis.
            // Setting it true adds the unmatched sentence, and null infos give an empty array.
            Assert.Single(Indexer.GetSyntaxAnalysissFromAuthoringInfos(infos, Text, false, false));
            Assert.Equal(2, Indexer.GetSyntaxAnalysissFromAuthoringInfos(infos, Text, false, true).Length);
            Assert.Empty(Indexer.GetSyntaxAnalysissFromAuthoringInfos(null, Text, false, true));
        }

        [Fact]
        public void PatternNodeHoldsTheTokensItCoversAndTheOthersStandBesideIt()
        {
            DataStore dataStore = Store();
            dataStore.Indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            SyntaxAnalysis analysis = Indexer.GetSyntaxAnalysissFromAuthoringInfos(dataStore.Indexer.IndexText(Text, null), Text, false, false).Single();

            SyntaxAnalysisComposite tree = SyntaxAnalysisComposite.CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(analysis);

            // Tokens outside the match stand beside the pattern node as siblings, in sentence
            // order. The four covered tokens appear inside the pattern node's text.
            Assert.Equal(new[] { "The", "<noun> shall <verb> <noun> [pump shall supply fuel]", "to", "the", "engineer" },
                tree.Children.Select(node => node.FormattedSemanticAnalysis));
            // A null analysis gives no tree.
            Assert.Null(SyntaxAnalysisComposite.CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(null));
        }

        [Fact]
        public void FileTextBecomesTheArtifactsContentAndAMissingFileIndexesNothing()
        {
            DataStore dataStore = Store();
            dataStore.Indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            string file = TextFile();
            Artifact artifact = null;
            string html = null;
            bool changed = false;

            // The first indexing of the file creates an artifact of the test type, named after the
            // file, and reports a change.
            Assert.NotNull(dataStore.Indexer.IndexTextFile(file, dataStore.Engine.Test_KM_ArtifactType, ref artifact, ref html, ref changed));
            Assert.True(changed);
            Assert.Equal(Path.GetFileName(file), artifact.Name);
            // Indexing the same file again, with the same text, into that artifact reports no
            // change.
            dataStore.Indexer.IndexTextFile(file, null, ref artifact, ref html, ref changed);
            Assert.False(changed);
            // A path that does not exist returns null.
            Assert.Null(dataStore.Indexer.IndexTextFile(file + ".missing", null, ref artifact, ref html, ref changed));
        }
    }
}
