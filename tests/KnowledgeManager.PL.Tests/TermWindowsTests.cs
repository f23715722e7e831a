/*
 * Tests the relationship panel view model and the loading of the headers translation artifact,
 * both against a session engine held in memory. Each panel test builds terms and a semantic item
 * on a fresh engine and wraps the engine in a data store. It then calls Init before anything else
 * on the panel. Adding stays refused until EnableCreate is called. The artifact test shows that
 * LoadContents remembers what it loaded in the dictionary passed by reference, so one dictionary
 * stands for one loading pass.
 */
using System.Collections.Generic;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Thesaurus.RelationshipsWPF;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermWindowsTests
    {
        [Fact]
        public void TheRelationshipPanelAddsListsAndRemovesATermsRelationships()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term impeller = engine.AddTerm("impeller", engine.NounType);
            SemanticItem partOf = engine.AddSemanticItem("Part of", null);
            RelationshipUserControlViewModel panel = new RelationshipUserControlViewModel();
            List<ActionForRelationships> raised = new List<ActionForRelationships>();
            // The handler keeps only the action, so the whole sequence of raised events can be
            // compared at the end.
            panel.UpdateRSHP += (source, destination, kind, action, relationships) => raised.Add(action);
            // The third argument is true here; with false, as in the next test, Remove is refused.
            panel.Init(new DataStore(engine, null), pump, true, null);

            // Before EnableCreate, Add returns null and sets the CANNOT_INSERT_RELATIONSHIP
            // message instead of throwing.
            Assert.Null(panel.Add(impeller, partOf));
            Assert.Equal(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_RELATIONSHIP, panel.ErrorMessage);

            panel.EnableCreate();
            // The panel's own term is never offered as a candidate target.
            Assert.DoesNotContain(pump, panel.CandidateTerms());
            RSHP rshp = panel.Add(impeller, partOf);
            Assert.NotNull(rshp);
            Assert.Single(panel.Relationships.Rows);
            // Adding impeller from the pump panel makes pump a parent of impeller.
            Assert.Contains(pump, impeller.Parents);
            // Adding the same target with the same type a second time is refused.
            Assert.Null(panel.Add(impeller, partOf));

            Assert.True(panel.Remove(rshp));
            Assert.Empty(panel.Relationships.Rows);
            Assert.DoesNotContain(pump, impeller.Parents);
            // Only the successful add and remove raise UpdateRSHP; the refused adds raise nothing.
            Assert.Equal(new List<ActionForRelationships> { ActionForRelationships.Add, ActionForRelationships.Remove }, raised);
        }

        [Fact]
        public void TheRelationshipPanelRefusesCyclesAndRemovingWhenNotEditable()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term impeller = engine.AddTerm("impeller", engine.NounType);
            SemanticItem partOf = engine.AddSemanticItem("Part of", null);
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Synonym", null);
            DataStore dataStore = new DataStore(engine, null);
            // The relationship is created straight through the repository, pump above impeller, so
            // the panel opened next on impeller finds it already in place.
            RSHP rshp = dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(partOf, null, 0, pump, impeller, false, null, null);

            RelationshipUserControlViewModel panel = new RelationshipUserControlViewModel();
            panel.Init(dataStore, impeller, false, null);
            panel.EnableCreate();
            // Making pump part of impeller would close a cycle with the existing link, so Add
            // refuses it and leaves a message.
            Assert.Null(panel.Add(pump, partOf));
            Assert.NotNull(panel.ErrorMessage);
            // With the panel opened as not editable, Remove returns false and the row stays.
            Assert.False(panel.Remove(rshp));
            Assert.Single(panel.Relationships.Rows);

            RelationshipUserControlViewModel synonyms = new RelationshipUserControlViewModel();
            // The fourth argument limits the panel to one relationship type, and RelationshipTypes
            // then lists only that type.
            synonyms.Init(dataStore, pump, true, engine.Semantics_EquivalenceType);
            synonyms.EnableCreate();
            Assert.Equal(new List<SemanticItem> { engine.Semantics_EquivalenceType }, synonyms.RelationshipTypes());
            // Adding with any other type is refused, and the message names the target term.
            Assert.Null(synonyms.Add(impeller, partOf));
            Assert.Contains("impeller", synonyms.ErrorMessage);
            Assert.Empty(synonyms.Relationships.Rows);
        }

        [Fact]
        public void TheImolaHeadersArtifactIsLoadedOnceAPass()
        {
            SessionEngine engine = new SessionEngine();
            ArtifactType headers = engine.HeadersTranslationArtifactType;
            // The property hands back the same instance on every read.
            Assert.Same(headers, engine.HeadersTranslationArtifactType);
            Artifact artifact = new Artifact(engine, "Headers", headers, null, null, null, false, null, false, null, null, null, null, null, (string)null);
            artifact.IsLoaded = false;
            engine.Artifacts.Add(artifact.InternalCode, artifact);

            engine.LoadArtifacts(headers, false, false);
            // The test expects LoadArtifacts with both flags false to leave this artifact
            // unloaded.
            Assert.False(artifact.IsLoaded);
            CakeIntegerDictionary<Artifact> loaded = null;
            Assert.True(artifact.LoadContents(false, false, ref loaded));
            Assert.True(artifact.IsLoaded);
            // The same dictionary already holds the artifact, so even the forcing flag loads
            // nothing again in this pass.
            Assert.False(artifact.LoadContents(true, false, ref loaded));
            CakeIntegerDictionary<Artifact> nextPass = null;
            // With a new dictionary, an artifact already loaded is loaded again only when the
            // first flag is true.
            Assert.False(artifact.LoadContents(false, false, ref nextPass));
            Assert.True(artifact.LoadContents(true, false, ref nextPass));
        }
    }
}
