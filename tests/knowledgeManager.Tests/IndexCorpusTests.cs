/*
 * Builds an in-memory engine with one rule that turns "noun shall verb noun" into a relationship,
 * then indexes two text files through the IndexCorpus control. It checks the control's result
 * text, the artifact rows and the relationship stored on the first artifact. The DataStore ties
 * the engine to an Indexer built over it, and the control reaches both through Init.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The main window's "Index files" (behind the licence: an engine in memory): each file indexed is kept as an
    /// artifact of the engine, which the artifact grid lists with its relationships.
    /// </summary>
    public class IndexCorpusTests
    {
        [Fact]
        public void IndexedFilesAreKeptAsArtifactsTheGridLists()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            // The verb's RSHP_Type names the relationship the rule emits, which is why the stored
            // composite reads "feeds".
            engine.AddTerm("feed", engine.VerbType).RSHP_Type = engine.AddSemanticItem("feeds", null);
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            // A null in the tag list marks the slot that must be the literal word shall. Every
            // other slot is restricted to a term tag.
            Pattern_SLOT[] slots = new[] { engine.NounType, null, engine.VerbType, engine.NounType }
                .Select(tag => rule.AddSLOT(tag == null ? new Pattern_SLOT { NameRestriction = "shall" } : new Pattern_SLOT { TermTagRestriction = tag })).ToArray();
            // Slot 2 becomes the verb side, slot 0 the left side and slot 3 the right side, all of
            // relationship 1. Concept order is taken from the position in this list (0, 1, 2),
            // which is why the composite prints feed - pump - fuel.
            rule.AddRSHPToGenerate(new[] { (slot: 2, role: PatternSLOTKind.VERBSide), (slot: 0, role: PatternSLOTKind.LeftSide), (slot: 3, role: PatternSLOTKind.RightSide) }
                .Select((side, order) => new Pattern_SLOT_RSHP_Info { PatternSLOT = slots[side.slot], RoleOfTheSLOT = side.role, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = (byte)order }).ToList());
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string[] files = { Path.Combine(folder, "pump.txt"), Path.Combine(folder, "empty.txt") };
            File.WriteAllText(files[0], "The pump shall feed fuel.");
            File.WriteAllText(files[1], string.Empty);

            using (IndexCorpus indexCorpus = new IndexCorpus())
            {
                indexCorpus.Init(dataStore, true, true, true, true, true, true, false);
                indexCorpus.IndexFiles(files);
                // Each file gets one line of path, tab and a count: 1 for the sentence file and 0
                // for the empty one.
                Assert.Equal(files[0] + "\t1" + Environment.NewLine + files[1] + "\t0", indexCorpus.Controls.Find("resultTextBox", true).Single().Text);
            }

            ArtifactDataSet.ArtifactsDataTable grid = dataStore.Artifact.GetArtifactsForDataGridView(null, null);
            // Both files are listed, the empty one included, in the order they were indexed.
            Assert.Equal(files, grid.Select(row => (string)row["PhysicalName"]));
            Assert.Equal("feeds: feed - pump - fuel", RSHPKEComposite.LoadCompositesFromArtifact(engine.Artifacts[grid[0].Id], true, false).Single().Children.Single().ToString());
        }
    }
}
