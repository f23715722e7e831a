/*
 * Tests the copy-database wizard's copying between engines held in memory. SourceEngine builds a
 * source with two word types, three terms, and a pattern whose slots point at a word type and a
 * term. It also saves an indexer configuration that names a word type by code. The complete-copy
 * test runs the step 3 sequence and checks that every reference in the target points at the
 * target's own objects. The partial-copy test reads the choice from the step 2 form and copies
 * only what was picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Configuration.Configuration.CopyDatabase;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The copy-database wizard: an engine copied into another as the wizard's step 3 copies it.
    /// </summary>
    public class CopyDatabaseTests
    {
        private static SessionEngine SourceEngine()
        {
            SessionEngine source = new SessionEngine();
            Term_Tag component = source.AddTerm_Tag("Component", source.NounType, 101);
            source.AddTerm("pump", component);
            Term_Tag action = source.AddTerm_Tag("Action", source.VerbType, 102);
            source.AddTerm("open", action);
            source.AddTerm("valve", component);
            Pattern pattern = source.AddPattern("<component> shall <action>");
            // The slots hold object references, one to a word type and one to a term, so the copy
            // must map them to the target's objects.
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            pattern.AddSLOT(new Pattern_SLOT { TermRestriction = source.Terms.Values.First(t => t.Name == "open") });
            // The configuration stores the Action type by InternalCode, so its references must be
            // rebuilt after the copy.
            IndexerConfiguration configuration = new IndexerConfiguration(source) { Name = "components", Term_Tag_ToConnectNouns = action.InternalCode };
            // Cleared first so Action is the only classifiable tag, which the copy must translate
            // to the target's code.
            configuration.ClassifiableTags.Clear();
            configuration.ClassifiableTags.Add(action.InternalCode);
            configuration.Save();
            return source;
        }

        [Fact]
        public void CompleteCopyIntoAnEmptyEngineBringsItsTermsPatternsAndConfigurations()
        {
            DataStore dataStore = new DataStore(SourceEngine(), null, null, null, DateTime.Now);
            CAKEEngine target = new SessionEngine();

            // Step 3's complete copy, its save and the configurations' references rebuilt, as the controller runs them.
            NotOntologySourceAndTargetCorrespondence correspondence = new NotOntologySourceAndTargetCorrespondence();
            // The copy fills correspondence with source-to-target maps for word types and
            // configurations, which RebuildReferencesAfterCopy then uses.
            Assert.True(dataStore.Engine.CopyTo_CompleteV18(target, true, true, ref correspondence));
            target.Save(false, true);
            IndexerConfiguration.RebuildReferencesAfterCopy(target, correspondence.TermTagsCorrespondence, correspondence.AIsCorrespondence.Values.ToList());
            CFVerbose verbose = null;
            FederatedConnectionVerbose federatedVerbose = null;
            target.SaveIncremental(KMSavingMode.Normal, ref verbose, ref federatedVerbose);

            // Terms are compared by name and kind description, sorted, because codes differ
            // between the engines.
            Assert.Equal(dataStore.Engine.Terms.Values.Select(t => t.Name + "/" + t.Kind.Description).OrderBy(n => n),
                target.Terms.Values.Select(t => t.Name + "/" + t.Kind.Description).OrderBy(n => n));
            Pattern pattern = Assert.Single(target.Patterns.Values);
            Assert.Equal("<component> shall <action>", pattern.Description);
            Assert.Same(target.Term_Tags.Values.Single(t => t.Description == "Component"), pattern.Pattern_SLOTs[0].TermTagRestriction);
            Assert.Same(target.Terms.Values.Single(t => t.Name == "open"), pattern.Pattern_SLOTs[1].TermRestriction);
            // The copied configuration names the target's own word type, whose code is not the source's.
            int targetAction = target.Term_Tags.Values.Single(t => t.Description == "Action").InternalCode;
            Assert.NotEqual(dataStore.Engine.Term_Tags.Values.Single(t => t.Description == "Action").InternalCode, targetAction);
            int code;
            // Load reads the configuration back by its code; the code it returns through out is
            // not inspected.
            IndexerConfiguration copied = IndexerConfiguration.Load(target, Assert.Single(target.AIs.Values, a => a.Type == ConfigurationType.Indexer).InternalCode, out code);
            Assert.Equal(new object[] { "components", targetAction, targetAction }, new object[] { copied.Name, Assert.Single(copied.ClassifiableTags), copied.Term_Tag_ToConnectNouns });
            HashSet<string> changes = null;
            // After the incremental save, no change is left pending.
            Assert.False(target.HasEngineChangedSinceLastReset(ref changes));
        }

        [Fact]
        public void PartialCopyOfAWordTypePickedInStep2TakesItsTermsOnlyWhenAsked()
        {
            SessionEngine source = SourceEngine();
            DataStore dataStore = new DataStore(source, null, null, null, DateTime.Now);
            CopyPartialEntities picked;
            using (Step2_SelectivePartialCopyForm form = new Step2_SelectivePartialCopyForm())
            {
                form.Init(dataStore, null);
                CheckedListBox types = (CheckedListBox)form.Controls.Find("Term types", true)[0];
                types.SetItemChecked(types.Items.IndexOf(source.Term_Tags.Values.Single(t => t.Description == "Component")), true);
                ((CheckBox)form.Controls.Find("IncludedTermsFromTermTags", true)[0]).Checked = true;
                picked = form.InformationCopyEntities;
            }

            CAKEEngine target = new SessionEngine();
            // Terms the new engine holds before the copy are set aside, so only the copied ones
            // are compared.
            List<Term> heldBefore = target.Terms.Values.ToList();
            NotOntologySourceAndTargetCorrespondence correspondence = new NotOntologySourceAndTargetCorrespondence();
            // Only the step 2 selections are passed on; the null arguments leave the other entity
            // groups out.
            ThingsToCopy things = new ThingsToCopy(picked.SelectedTerms, picked.SelectedTerm_Tags, picked.SelectedClusters, picked.SelectedRelationshipTypes,
                picked.SelectedPatterns, null, null, null, null, null, null, picked.SelectedIndexingConfigurations, picked.SelectedRetrievalConfigurations,
                null, null, null, picked.SelectedClassificationClusters, null, null, null, null) { IncludedTermsFromTermTags = picked.IncludedTermsFromTermTags };
            // No pattern or configuration was picked, so none arrive, and open, an Action term,
            // stays behind.
            Assert.True(source.CopyEntities(ref target, CopyEntitiesMode.copyCompleteDontDeleteOtherDatabase, things, ref correspondence));

            Assert.Equal(new[] { "pump", "valve" }, target.Terms.Values.Except(heldBefore).Select(t => t.Name).OrderBy(n => n));
            Assert.Empty(target.Patterns.Values);
            Assert.Empty(target.AIs.Values);
        }
    }
}
