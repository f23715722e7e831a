/*
 * Checks the business rules of semantic items through the engine and a SemanticRepository built on
 * a DataStore. These are deletion guards, listing relationship types for the thesaurus, and
 * refusing duplicate names or codes in CreateOrUpdateSemanticItem. Each test builds a new
 * SessionEngine, so no state passes between them.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class SemanticRulesTests
    {
        [Fact]
        public void NativeItemsAndClustersInUseAreNotDeleted()
        {
            SessionEngine engine = new SessionEngine();
            SemanticItem valves = engine.AddSemanticItem("Valves", null);
            SemanticItem unused = engine.AddSemanticItem("Unused", null);
            // Linking a term to Valves puts that cluster in use, which is what the second Delete
            // below must refuse.
            engine.AddTerm("gate valve", engine.NounType).Add_Cluster_To_List(valves);

            // The built-in association type can't be deleted, and neither can a cluster a term
            // uses. An unused item is deleted and can no longer be found by name.
            Assert.False(engine.Semantics_AssociationType.Delete());
            Assert.False(valves.Delete());
            Assert.True(unused.Delete());
            Assert.Null(engine.SemanticItem("Unused"));
        }

        [Fact]
        public void FormalizationsListOnlyAsymmetricalRelationshipTypesWhenAsked()
        {
            SessionEngine engine = new SessionEngine();
            SemanticRepository semantics = new DataStore(engine, null).Semantic;
            SemanticItem partOf = null, near = null, outItem = null;
            string message = null;
            // The two relationship types differ only in the role values and the flag pattern
            // passed here. The query below must keep "part of" and leave "near" out.
            Assert.True(semantics.CreateOrUpdateSemanticItem(ref partOf, "type", false, SemanticType.RelationshipType, "part of", null, null, 1, 0,
                "whole", "part", "W", "P", false, false, false, true, false, null, null, ref outItem, ref message));
            Assert.True(semantics.CreateOrUpdateSemanticItem(ref near, "type", false, SemanticType.RelationshipType, "near", null, null, 1, 0,
                null, null, null, null, false, true, false, false, true, null, null, ref outItem, ref message));

            GrammaticalDataSet.GrammaticalForThesaurusDataTable table = semantics.GetSemanticsForThesaurus(null, true, true, false);

            // The table is expected to hold exactly one row, and it carries the same "part of"
            // object, not a copy. Its role A still reads "whole".
            Assert.Equal(1, table.Rows.Count);
            Assert.Same(partOf, ((GrammaticalDataSet.GrammaticalForThesaurusRow)table.Rows[0]).Grammatical);
            Assert.Equal("whole", partOf.RoleA);
        }

        [Fact]
        public void ANameOrCodeAnotherItemOfTheTypeHoldsIsRefused()
        {
            SessionEngine engine = new SessionEngine();
            SemanticRepository semantics = new DataStore(engine, null).Semantic;
            SemanticItem valves = null, other = null, outItem = null;
            string message = null;
            // The first cluster takes the name "Valves" and the code 7, which the next two calls
            // each try to reuse.
            semantics.CreateOrUpdateSemanticItem(ref valves, "cluster", false, SemanticType.Cluster, "Valves", null, null, 1, 7,
                null, null, null, null, false, false, false, false, false, null, null, ref outItem, ref message);

            // "VALVES" differs from "Valves" only in case and is still refused. outItem returns
            // the item that already holds the name.
            Assert.False(semantics.CreateOrUpdateSemanticItem(ref other, "cluster", false, SemanticType.Cluster, "VALVES", null, null, 1, 0,
                null, null, null, null, false, false, false, false, false, null, null, ref outItem, ref message));
            Assert.Same(valves, outItem);
            // A new name with the code 7, which Valves holds, is refused too. The ref item stays
            // null, so no item is made on refusal.
            Assert.False(semantics.CreateOrUpdateSemanticItem(ref other, "cluster", false, SemanticType.Cluster, "Pumps", null, null, 1, 7,
                null, null, null, null, false, false, false, false, false, null, null, ref outItem, ref message));
            Assert.Null(other);
        }
    }
}
