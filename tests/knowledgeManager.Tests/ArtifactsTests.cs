/*
 * Checks the indexed artifact views: the rows GetArtifactsForDataGridView produces, the
 * RSHPKEComposite tree built from an artifact, and the light versions stored under an artifact's
 * consistency token. NewArtifact builds and registers artifacts, and IndexedText builds a small
 * indexed text that every tree test starts from. The code counter gives every relationship, KE and
 * meta a fresh code. The expected strings show the tree's display format: a relationship as its
 * item followed by its terms joined with dashes, a loose occurrence by its term, and
 * metaproperties as tag = value, joined with a semicolon when they share a ComplexMetaID.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The indexed artifacts: the artifact grid's rows from the data store, and an artifact's content tree
    /// (relationships with their KEs, the other occurrences, sub-artifacts, artifacts by reference, metaproperties).
    /// </summary>
    public class ArtifactsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own engine and
        /// counter.
        /// </summary>
        private readonly SessionEngine engine = new SessionEngine();

        /// <summary>
        /// Incremented before each use, so the first code handed out is 100001 and none repeats
        /// within a test.
        /// </summary>
        private int code = 100000;

        private Artifact NewArtifact(string name, ArtifactType type)
        {
            // The physical name is /docs/ followed by the name, and the grid row shows it; the
            // artifact is registered under its InternalCode.
            Artifact artifact = new Artifact(engine, name, type, name, string.Empty, engine.WorkingLanguage, false, null, false, null, null, null, null, null, string.Empty) { Physical_Name = "/docs/" + name };
            engine.Artifacts.Add(artifact.InternalCode, artifact);
            return artifact;
        }

        /// <summary>
        /// "The pump supplies fuel. The engineer ...": one relationship (supply: pump, fuel) and an occurrence of
        /// engineer outside it.
        /// </summary>
        private Artifact IndexedText()
        {
            Artifact artifact = NewArtifact("pump.txt", engine.Test_KM_ArtifactType);
            // The relationship is made first, and its KEs join it through their constructors; the
            // tree later lists them in the order supply, pump, fuel.
            RSHP rshp = new RSHP(artifact, true, engine.AddSemanticItem("supplies", null), null, 0, false, false, 0, false, false, false, false, 0, 0, ++code);
            new KE(rshp, engine.AddTerm("supply", engine.VerbType), 0, 2, 1, 1, ++code);
            new KE(rshp, engine.AddTerm("pump", engine.NounType), 1, 1, 0, 1, ++code);
            new KE(rshp, engine.AddTerm("fuel", engine.NounType), 2, 3, 2, 1, ++code);
            // This KE is built on the artifact, not on a relationship, so it is the loose
            // occurrence shown beside the relationship.
            new KE(artifact, engine.AddTerm("engineer", engine.NounType), 0, 5, 0, 1, ++code);
            return artifact;
        }

        [Fact]
        public void IndexedArtifactIsListedInTheGridWithItsRelationshipsAndOccurrences()
        {
            Artifact artifact = IndexedText();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            ArtifactsDataGridViewModel grid = new ArtifactsDataGridViewModel { DataStore = dataStore };

            // Passing null for both arguments lists artifacts of every type; here pump.txt is the
            // only one.
            grid.ArtifactResultsDataTable = dataStore.Artifact.GetArtifactsForDataGridView(null, null);
            // With true as the second argument, the result is one root node for the artifact with
            // the relationship and the occurrence beneath it; the third test passes false and gets
            // those nodes at the top level.
            ObservableCollection<RSHPKEComposite> tree = RSHPKEComposite.LoadCompositesFromArtifact(artifact, true, false);

            ArtifactDataSet.ArtifactsRow row = grid.ArtifactResultsDataTable.Single();
            // Row columns in order: code, name, the type's NameFormat, physical name and language
            // name.
            Assert.Equal(new object[] { artifact.InternalCode, "pump.txt", engine.Test_KM_ArtifactType.NameFormat, "/docs/pump.txt", engine.WorkingLanguage.Name }, row.ItemArray);
            RSHPKEComposite root = tree.Single();
            Assert.Same(artifact, root.EngineKE);
            Assert.Equal(new[] { "supplies: supply - pump - fuel", "engineer" }, root.Children.Select(node => node.ToString()));
            Assert.Equal(new[] { "supply", "pump", "fuel" }, root.Children[0].Children.Select(node => node.EngineKE.Term.Name));
            // Child nodes link back to their parent node.
            Assert.Same(root, root.Children[0].Parent);
        }

        [Fact]
        public void GridListsTheArtifactsOfTheTypeAskedAndNoDeletedOne()
        {
            // Specification is never added to engine.ArtifactTypes, yet passing it as the filter
            // still selects the artifact made with it.
            ArtifactType other = new ArtifactType(engine, ++code, "Specification");
            Artifact kept = NewArtifact("kept", engine.Test_KM_ArtifactType);
            // One artifact is marked Deleted through its state and the next is removed with
            // Delete; neither appears in the grid.
            NewArtifact("deleted", engine.Test_KM_ArtifactType).State = CAKEElementState.Deleted;
            NewArtifact("hidden", engine.Test_KM_ArtifactType).Delete();
            Artifact specification = NewArtifact("spec", other);
            ArtifactsRepository repository = new DataStore(engine, null, null, null, System.DateTime.Now).Artifact;

            // The assertion is order-sensitive: rows come in creation order, kept before spec.
            Assert.Equal(new[] { kept.InternalCode, specification.InternalCode }, repository.GetArtifactsForDataGridView(null, null).Select(row => row.Id));
            Assert.Equal(new[] { "spec" }, repository.GetArtifactsForDataGridView(other, null).Select(row => row.Name));
        }

        [Fact]
        public void TreeOpensSubArtifactsAndArtifactsByReferenceAndGroupsComplexMetaproperties()
        {
            Artifact artifact = IndexedText();
            Artifact section = NewArtifact("section", engine.Test_KM_ArtifactType);
            // Setting FatherArtifact makes section a sub-artifact of the text, listed as the
            // section node.
            section.FatherArtifact = artifact;
            new KE(section, engine.AddTerm("valve", engine.NounType), 0, 0, 0, 1, ++code);
            // The text's last KE, engineer, now points at section, so its node becomes an
            // artifact-by-reference node whose children are section's KEs, here valve.
            artifact.KEs.Last().ArtifactAsReference = section;
            // Two metas sharing ComplexMetaID 1 become one node holding both properties; the third
            // has no such id and gets its own node.
            new Meta(artifact, true, ++code) { TagAsString = "action", ValueAsString = "supply", ComplexMetaID = 1 };
            new Meta(artifact, true, ++code) { TagAsString = "object", ValueAsString = "fuel", ComplexMetaID = 1 };
            new Meta(artifact, true, ++code) { TagAsString = "status", ValueAsString = "draft" };

            ObservableCollection<RSHPKEComposite> nodes = RSHPKEComposite.LoadCompositesFromArtifact(artifact, false, false);

            Assert.Equal(new[] { "supplies: supply - pump - fuel", "engineer", "section", "action = supply; object = fuel", "status = draft" }, nodes.Select(node => node.ToString()));
            RSHPKEComposite byReference = nodes[1];
            Assert.True(byReference.IsArtifactByRef);
            Assert.Equal(new[] { "valve" }, byReference.Children.Select(node => node.ToString()));
            Assert.True(nodes[2].IsSubArtifact);
            Assert.Same(section, nodes[2].Children.Single().ScopeArtifact);
            Assert.Equal(2, nodes[3].EngineProperty.Count);
            // With the third argument true, only the relationship and the sub-artifact remain; the
            // loose occurrence and the metaproperties are dropped.
            Assert.Equal(new[] { "supplies: supply - pump - fuel", "section" }, RSHPKEComposite.LoadCompositesFromArtifact(artifact, false, true).Select(node => node.ToString()));
        }

        [Fact]
        public void LightVersionKeepsTheArtifactAsItStoodUnderItsToken()
        {
            Artifact artifact = IndexedText();
            // The first light version is stored before valve is added and the second after it, so
            // the two versions differ by that one KE.
            Assert.True(artifact.CM_InsertThisElementInLightCM());
            new KE(artifact, engine.AddTerm("valve", engine.NounType), 0, 7, 0, 1, ++code);
            artifact.CM_InsertThisElementInLightCM();

            // Each insert raises the token, which stands at 3 after two inserts; versions are
            // stored under 1 and 2, and token 3 has none, so loading it gives null.
            Assert.Equal(3, artifact.ConsistencyToken);
            Assert.Equal(new[] { 1, 2 }, artifact.CM_GetLightVersions().Select(row => row.CT));
            // The loaded version is disconnected from the engine; removing it must leave the live
            // artifact registered with both its KEs.
            Artifact first = Artifact.Load_CM_ArtifactWithoutSubartifactsContent(engine, artifact.InternalCode, 1, true).Values.Single();
            Assert.True(first.IsDisconnectedFromEngine);
            Assert.Equal(new[] { "supplies: supply - pump - fuel", "engineer" }, RSHPKEComposite.LoadCompositesFromArtifact(first, false, false).Select(node => node.ToString()));
            Assert.Equal(new[] { "engineer", "valve" }, Artifact.Load_CM_ArtifactWithoutSubartifactsContent(engine, artifact.InternalCode, 2, false).Values.Single().KEs.Select(ke => ke.Term.Name));
            Assert.Null(Artifact.Load_CM_ArtifactWithoutSubartifactsContent(engine, artifact.InternalCode, 3, true));
            first.Remove();
            Assert.Same(artifact, engine.Artifacts[artifact.InternalCode]);
            Assert.Equal(2, artifact.KEs.Count);
        }
    }
}
