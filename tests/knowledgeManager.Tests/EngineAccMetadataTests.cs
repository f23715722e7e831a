/*
 * Builds two engines that differ only in one catalog value and checks how
 * CM_GetDifferencesForAccMetadata classifies that difference. Metadata adds a metadata-catalog
 * relationship between two fixed terms, plus a KE holding the given owner term. The comparison
 * fills the ChangesOnCMElements passed by ref and uses error as the assertion message.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The ACC metadata commit's comparison of the current metadata with the last snapshot.
    /// </summary>
    public class EngineAccMetadataTests
    {
        private static SessionEngine Metadata(string owner)
        {
            SessionEngine engine = new SessionEngine();
            RSHP rshp = engine.AddRSHP(engine.DomainArtifact, engine.Semantics_Acc_MetadataCatalog, engine.AddTerm("report", engine.NounType),
                engine.AddTerm("owner", engine.NounType));
            // The new KE is not stored by the test; the assertion expects it as the relationship's
            // KEs[2].
            new KE(rshp, engine.AddTerm(owner, engine.NounType), 3, 0, 0, 0, 9999);
            return engine;
        }

        [Fact]
        public void AChangedCatalogValue_IsReportedAsModified()
        {
            ChangesOnCMElements changes = null;
            string error = null;

            // The receiver is compared with the other engine, and the single modified element must
            // be the receiver's relationship, which carries its owner value.
            Assert.True(Metadata("bob").CM_GetDifferencesForAccMetadata(Metadata("alice"), ref changes, ref error), error);

            Assert.Empty(changes.SCM_AddedRSHPs);
            Assert.Empty(changes.SCM_RemovedRSHPs);
            ModifiedCMElement modified = Assert.Single(changes.ACC_CatalogRshps_Modified);
            Assert.Equal("bob", ((RSHP)modified.Element).KEs[2].Term.Name);
            Assert.Empty(changes.ACC_InstancesRshps_Modified);
        }
    }
}
