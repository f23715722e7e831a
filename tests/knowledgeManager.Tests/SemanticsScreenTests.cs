/*
 * Exercises the data store's semantic operations against a fresh in-memory SessionEngine for each
 * test: DeleteSemantics on a three-cluster tree, and DuplicateSemantic with its naming and
 * breadcrumb. Every test instance builds its own engine and DataStore, so items added in one test
 * never reach another. Clusters are made through the Cluster helper, which adds the item under its
 * parent and then marks it as a cluster.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The rules the semantics screen (clusters and relationship types) rests on: deleting a subtree, duplicating an
    /// item, the tree's roots and breadcrumb.
    /// </summary>
    public class SemanticsScreenTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;

        public SemanticsScreenTests()
        {
            // The DataStore wraps the same engine the tests add items to, so whatever the store
            // deletes or copies is read back from engine.Semantics. Its other collaborators are
            // passed as null, and the semantic calls tested here succeed without them.
            dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
        }

        private SemanticItem Cluster(string name, SemanticItem parent)
        {
            SemanticItem item = engine.AddSemanticItem(name, parent);
            item.Type = SemanticType.SemanticCluster;
            return item;
        }

        [Fact]
        public void SubtreeIsDeletedDeepestFirstAndAnItemInUseStays()
        {
            SemanticItem hydraulics = Cluster("Hydraulics", null);
            SemanticItem pumps = Cluster("Pumps", hydraulics);
            SemanticItem valves = Cluster("Valves", hydraulics);
            engine.AddTerm("valve", engine.NounType).Add_Cluster_To_List(valves);
            int progress = 0;

            // The list is given deepest first, and the progress callback runs once per item (3 in
            // all). Pumps is removed. Valves is refused because a term still belongs to it.
            // Hydraulics is then refused because Valves is still its child. The call therefore
            // returns false, with one error line per refused item, and reports Hydraulics as the
            // parent touched.
            Assert.False(dataStore.Semantic.DeleteSemantics(new List<SemanticItem> { pumps, valves, hydraulics }, "cluster", "clusters", false,
                count => count == 3, () => progress++, null, out string error, out bool wasRoot, out List<SemanticItem> parents));
            Assert.Equal(3, progress);
            Assert.Equal(new[] { "cluster Valves: in use", "cluster Hydraulics: it has child clusters" }, error.TrimEnd().Split('\n').Select(line => line.TrimEnd('\r')));
            Assert.False(wasRoot);
            Assert.Equal(new[] { hydraulics }, parents);
            Assert.False(engine.Semantics.ContainsKey(pumps.InternalCode));

            // Once the term leaves Valves nothing holds it, so the second call removes both items.
            // Hydraulics had no parent, hence wasRoot is true and parents comes back empty.
            foreach (Term term in valves.Terms())
            {
                term.Delete_Cluster_From_List(valves);
            }
            Assert.True(dataStore.Semantic.DeleteSemantics(new List<SemanticItem> { valves, hydraulics }, "cluster", "clusters", false,
                null, null, null, out error, out wasRoot, out parents));
            Assert.True(wasRoot);
            Assert.Empty(parents);
        }

        [Fact]
        public void DuplicateTakesAFreeNameUnderTheSameParentAndMakeRootMovesItUp()
        {
            SemanticItem hydraulics = Cluster("Hydraulics", null);
            SemanticItem pumps = Cluster("Pumps", hydraulics);
            Cluster("Pumps (2)", null);

            // Pumps (2) exists only at the root, yet it still blocks that name, so the copy under
            // Hydraulics becomes Pumps (3). The free-name search therefore spans every item, not
            // just the siblings.
            Assert.True(dataStore.Semantic.DuplicateSemantic(pumps, out SemanticItem copy, out bool isRoot));
            Assert.Equal("Pumps (3)", copy.Name);
            Assert.False(isRoot);
            Assert.Equal(new[] { hydraulics, copy }, copy.GetBreadCrumb());

            // Pointing NormalizedSemanticItem_Simple at the item itself makes the item a root and
            // removes it from Hydraulics' children.
            copy.NormalizedSemanticItem_Simple = copy;
            Assert.True(copy.IsRoot);
            Assert.DoesNotContain(copy, hydraulics.SemanticChildren);
        }
    }
}
