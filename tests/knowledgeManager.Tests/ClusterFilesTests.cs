/*
 * Tests the semantic repository's cluster tools on engines held in memory. A hierarchical file of
 * clusters and their terms is exported from one engine and imported into a fresh one. The result
 * is exported again and the two files are compared line by line. ClusterFromSubstitutes builds
 * clusters from a stemming substitute. Only the exported files touch disk, as temp files.
 */
using System.IO;
using System.Linq;
using System.Text;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.Engine;
using Xunit;
using Resources = Cake.DomainReuser.Properties.Resources;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The main window's cluster tools: the thesaurus' hierarchical file written and read back into an empty engine,
    /// and the clusters made from the stemming substitutes.
    /// </summary>
    public class ClusterFilesTests
    {
        [Fact]
        public void AHierarchicalFileReadIntoAnEmptyEngineGivesTheSameTermsUnderTheSameClusters()
        {
            SessionEngine source = new SessionEngine();
            // Local helper that marks an item as SemanticType.Cluster after adding it, so exactly
            // these two items count as clusters.
            SemanticItem Cluster(string name, SemanticItem parent)
            {
                SemanticItem cluster = source.AddSemanticItem(name, parent);
                cluster.Type = SemanticType.Cluster;
                return cluster;
            }
            SemanticItem hydraulics = Cluster("Hydraulics", null);
            SemanticItem pumps = Cluster("Pumps", hydraulics);
            source.AddTerm("hose", source.NounType).AddCluster(hydraulics);
            source.AddTerm("gear pump", source.NounType).AddCluster(pumps);
            source.AddTerm("piston pump", source.NounType).AddCluster(pumps);
            // wire has no cluster and is left out of the file, so the export counts 2 clusters and
            // 3 terms, and the target never gets wire.
            source.AddTerm("wire", source.NounType);
            string file = Path.GetTempFileName();
            Assert.True(new DataStore(source, null, null, null, System.DateTime.Now).Semantic
                .ExportHierarchicalFileWithTerms(file, source, true, out string errors, out bool? _, out int clusters, out int terms), errors);
            Assert.Equal((2, 3), (clusters, terms));

            SessionEngine target = new SessionEngine();
            StringBuilder importErrors = null;
            bool? fromXml = null;
            int clustersInFile = 0, clustersImported = 0, termsInFile = 0, termsImported = 0;
            // Read into an empty engine, everything in the file is imported: 2 of 2 clusters and 3
            // of 3 terms.
            Assert.True(new DataStore(target, null, null, null, System.DateTime.Now).Semantic.ImportHierarchicalFileWithTerms(file, false, true,
                ref importErrors, ref fromXml, ref clustersInFile, ref clustersImported, ref termsInFile, ref termsImported));
            Assert.Equal((2, 2, 3, 3), (clustersInFile, clustersImported, termsInFile, termsImported));

            // Lists each clustered term as parent/cluster: term, sorted ordinally, so the
            // comparison does not depend on the order of the engine's collections.
            string Tree(CAKEEngine engine) => string.Join("; ", engine.Terms.Values.Where(t => t.Clusters != null)
                .SelectMany(t => t.Clusters.Select(c => (c.Parent == null ? "" : c.Parent.Name + "/") + c.Name + ": " + t.Name)).OrderBy(s => s, System.StringComparer.Ordinal));
            Assert.Equal("Hydraulics/Pumps: gear pump; Hydraulics/Pumps: piston pump; Hydraulics: hose", Tree(target));
            Assert.Empty(target.Term("wire", false, false));

            // The clusters read are the engine's clusters: written again, they give the same file.
            string again = Path.GetTempFileName();
            new DataStore(target, null, null, null, System.DateTime.Now).Semantic.ExportHierarchicalFileWithTerms(again, target, true, out errors, out bool? _, out clusters, out terms);
            Assert.Equal(File.ReadAllLines(file), File.ReadAllLines(again));
        }

        [Fact]
        public void ATermEndingWithASubstitutesAffixJoinsItsStemsClusterOnlyWhenTheStemIsATerm()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term pumps = engine.AddTerm("pumps", engine.NounType);
            Term valves = engine.AddTerm("valves", engine.NounType);
            // The same Resources.ISEMPTY value names the substitute here and selects it in the
            // call below; the substitute's affix is s.
            engine.AddSubstitute(Resources.ISEMPTY, engine.AddAffix("s", "S"), null);

            // pumps ends with s and its stem pump is a term, so the call returns 2 here with one
            // cluster named pump holding both terms. The stem of valves is not a term, so valves
            // joins no cluster and no valve cluster is made.
            Assert.Equal(2, ClusterFromSubstitutes.CreateClusterFromSubstitute(engine, Resources.ISEMPTY));

            SemanticItem cluster = engine.SemanticItemFromNameAndType("pump", SemanticType.Cluster, false);
            Assert.NotNull(cluster);
            Assert.Equal(new[] { pump, pumps }, cluster.Terms().OrderBy(t => t.Name));
            Assert.True(valves.Clusters == null || valves.Clusters.Count == 0);
            Assert.Null(engine.SemanticItemFromNameAndType("valve", SemanticType.Cluster, true));
        }
    }
}
