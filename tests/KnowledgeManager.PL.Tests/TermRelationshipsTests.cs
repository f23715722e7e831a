/*
 * Checks how relationships between terms are listed, and the checks on a term's cluster set and
 * document frequency. The first test builds two RSHPs by hand, with KE objects linking terms into
 * them. It then lists them for pump through the Rshps repository, with and without a relationship
 * type.
 */
using System.Collections.Generic;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermRelationshipsTests
    {
        [Fact]
        public void TermsRelationshipsListTheOtherMembersAndMakeTheTermPartOfTheSemanticModel()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term motor = engine.AddTerm("motor", engine.NounType);
            // A term in no relationship is not yet part of the semantic model.
            Assert.False(engine.SCM_TermBelongsToSCM(pump));

            SemanticItem partOf = engine.AddSemanticItem("Part of", null);
            RSHP rshp = new RSHP(engine.DomainArtifact, true, partOf, null, 0, false, false, 0, false, false, false, false, 0, 0, 1);
            // Valve and pump join "part of", and pump and motor join the association. So pump is
            // in both relationships.
            new KE(rshp, valve, 1, 0, 0, 0, 1);
            new KE(rshp, pump, 2, 0, 0, 0, 2);
            RSHP other = new RSHP(engine.DomainArtifact, true, engine.Semantics_AssociationType, null, 0, false, false, 0, false, false, false, false, 0, 0, 2);
            new KE(other, pump, 1, 0, 0, 0, 3);
            new KE(other, motor, 2, 0, 0, 0, 4);

            DataStore dataStore = new DataStore(engine, null);
            // A null type lists every relationship that holds pump, which here is 2.
            RshpDataSet.RSHPDataTable all = dataStore.Rshps.GetRSHPsForRelationshipsView(pump, engine.DomainArtifact, null);
            RshpDataSet.RSHPDataTable partsOf = dataStore.Rshps.GetRSHPsForRelationshipsView(pump, engine.DomainArtifact, partOf);

            Assert.Equal(2, all.Rows.Count);
            RshpDataSet.RSHPRow row = (RshpDataSet.RSHPRow)partsOf.Rows[0];
            // The filtered row names the type and the other member, valve, not pump itself.
            Assert.Equal(new object[] { "Part of", "valve" }, new object[] { row.TypeName, row.Member });
            Assert.Single(partsOf.Rows);
            // Being in a relationship now puts pump in the semantic model.
            Assert.True(engine.SCM_TermBelongsToSCM(pump));
        }

        [Fact]
        public void TermClustersChangeOnlyWhenTheSetDiffers()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            SemanticItem machines = engine.AddSemanticItem("Machines", null);
            pump.Add_Cluster_To_List(machines);

            // The same set of clusters reports no change, and an empty set reports one.
            Assert.False(pump.HasChangesInClusters(new HashSet<SemanticItem> { machines }));
            Assert.True(pump.HasChangesInClusters(new HashSet<SemanticItem>()));
            // A DF of 2500 reads back as 0.0025, which is 2500 divided by 1,000,000.
            pump.DF = 2500;
            Assert.Equal(0.0025, pump.DF_Double);
        }
    }
}
