/*
 * Tests the controller behind the new-rule wizard against a small engine. A sample sentence is
 * split into slots, and relationships and metaproperties are hung on those slots by index. The
 * controller then validates, creates or rewrites a pattern. Each test gets a fresh engine holding
 * a few nouns, a verb with a relationship type and a stop word, with an indexer and data store
 * over it, so a created rule can be checked by indexing another sentence.
 */
using System;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The rule the new-rule wizard builds: the sentence analysed into slots, a slot deleted with what rests on it, an
    /// empty slot and a taken description refused, the rule written into the engine (matching sentences through the
    /// indexer) or an edited rule rewritten.
    /// </summary>
    public class NewRuleWizardTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly Indexer indexer;
        private readonly NewStandardBoilerPlateWizardController wizard;

        public NewRuleWizardTests()
        {
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("valve", engine.NounType);
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = engine.AddSemanticItem("supplies", null);
            engine.AddTerm("the", engine.StopWordType);
            indexer = new Indexer(engine, new IndexerConfiguration(engine));
            wizard = new NewStandardBoilerPlateWizardController(new DataStore(engine, null, indexer, indexer.IndexConfiguration, DateTime.Now));
        }

        /// <summary>
        /// Wraps a slot setup with its role and concept order; the order is what an indexed
        /// relationship reports as Concept_order.
        /// </summary>
        private static Rshp_PatternSlotBitSetup Side(SlotSetup slot, PatternSLOTKind role, byte order)
        {
            return new Rshp_PatternSlotBitSetup(slot, new Pattern_SLOT_RSHP_Info { RoleOfTheSLOT = role, ConceptOrderOfTheSLOT = order }, null);
        }

        /// <summary>
        /// Builds a verb-left-right relationship from slot indexes with concept orders 0, 1 and 2.
        /// The indexes refer to wizard.SlotSetups as it stands, so they must be taken after any
        /// slot deletion.
        /// </summary>
        private Rshp_PatternSlotSetup Relationship(int verb, int left, int right)
        {
            Rshp_PatternSlotSetup relationship = new Rshp_PatternSlotSetup { VerbSide = Side(wizard.SlotSetups[verb], PatternSLOTKind.VERBSide, 0) };
            relationship.LeftSides.Add(Side(wizard.SlotSetups[left], PatternSLOTKind.LeftSide, 1));
            relationship.RightSides.Add(Side(wizard.SlotSetups[right], PatternSLOTKind.RightSide, 2));
            return relationship;
        }

        [Fact]
        public void TheSentenceBecomesARuleThatMatchesLikeSentences()
        {
            Assert.True(wizard.AnalyseSentence("The pump shall supply fuel."));
            // Each word becomes a slot by its kind, except shall, which is not a term and is kept
            // as literal text.
            Assert.Equal("<stop word> <noun> shall <verb> <noun>", wizard.Description);
            Assert.True(wizard.DeleteSlot(0));
            Assert.Equal("<noun> shall <verb> <noun>", wizard.Description);
            // After slot 0 is deleted the slots are noun, shall, verb, noun, so the verb is 2, the
            // left side 0 and the right side 3.
            wizard.Relationships.Add(Relationship(2, 0, 3));
            // The metaproperty takes the verb slot as its value; the indexed artifact gets it with
            // supply as value.
            wizard.Metaproperties.Add(new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = "action", VALUE_As_Pattern_SLOT = wizard.SlotRestrictionSetups[2] });
            Pattern completed = null;
            wizard.PatternCompleted += (controller, pattern, type) => completed = pattern;

            Pattern rule = wizard.CreatePattern(typeof(NewRuleWizardTests));

            Assert.Same(rule, completed);
            Assert.Equal("The pump shall supply fuel.", rule.Example);
            // Only the literal slot keeps a name restriction; the others restrict by kind.
            Assert.Equal(new[] { null, "shall", null, null }, rule.Pattern_SLOTs.Select(slot => slot.NameRestriction));
            // Refreshes the indexer's patterns so the new rule is among those it matches.
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            Artifact artifact = new Artifact(engine, 1, "requirements");
            indexer.IndexText("The valve shall supply fuel.", artifact);
            // valve replaces pump and still matches, since that slot restricts by kind. Each term
            // reports the concept order of its side.
            Assert.Equal("supply:0 valve:1 fuel:2", string.Join(" ", artifact.RSHPs.Single().KEs.Select(ke => ke.Term.Name + ":" + ke.Concept_order)));
            Assert.Equal("supply", artifact.MetaProperties.Single().ValueAsTerm.Name);
        }

        [Fact]
        public void AnEmptySlotOrATakenDescriptionIsRefused()
        {
            wizard.AnalyseSentence("The pump shall supply fuel.");
            // Slot 2 is the literal shall; clearing its restrictions leaves it empty.
            wizard.SlotSetups[2].SlotRestrictions.Clear();
            string message;
            // The empty slot is found, validation fails and no pattern is written.
            Assert.Equal(2, wizard.GetFirstEmptySlot());
            Assert.False(wizard.ValidateSlots(out message));
            Assert.Null(wizard.CreatePattern(null));
            Assert.Empty(engine.Patterns);

            wizard.SlotSetups[2].SlotRestrictions.Add(new SlotRestrictionSetup { Text = "shall" });
            // Another pattern with the same description makes it taken, until that pattern is
            // marked deleted.
            Pattern other = engine.AddPattern(wizard.Description);
            Assert.False(wizard.ValidateDescription(out message));
            other.State = CAKEElementState.Deleted;
            Assert.True(wizard.ValidateDescription(out message));
        }

        [Fact]
        public void ADeletedSlotTakesWhatRestsOnIt()
        {
            wizard.AnalyseSentence("The pump shall supply fuel.");
            // Slots here are stop word, noun, shall, verb, noun: the verb is 3, the left side 1
            // and the right side 4, and the metaproperty rests on slot 4.
            wizard.Relationships.Add(Relationship(3, 1, 4));
            wizard.Metaproperties.Add(new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = "object", VALUE_As_Pattern_SLOT = wizard.SlotRestrictionSetups[4] });

            // Deleting the left noun empties the left side but keeps the relationship and the
            // metaproperty, and shifts later slots down by one.
            wizard.DeleteSlot(1);
            Assert.Equal(4, wizard.Tokens.Count);
            Assert.Empty(wizard.Relationships[0].LeftSides);
            Assert.Single(wizard.Metaproperties);

            // Slot 2 is now the verb, whose deletion removes the relationship.
            wizard.DeleteSlot(2);
            Assert.Empty(wizard.Relationships);
            // Slot 2 is now the last noun, which carries the metaproperty.
            wizard.DeleteSlot(2);
            Assert.Empty(wizard.Metaproperties);
        }

        [Fact]
        public void AnEditedRuleIsRewritten()
        {
            wizard.AnalyseSentence("The pump shall supply fuel.");
            wizard.DeleteSlot(0);
            wizard.Relationships.Add(Relationship(2, 0, 3));
            Pattern rule = wizard.CreatePattern(null);

            NewStandardBoilerPlateWizardController edition = new NewStandardBoilerPlateWizardController(new DataStore(engine, null, indexer, indexer.IndexConfiguration, DateTime.Now));
            // A second controller loads the rule, rebuilding its slots and relationships on its
            // own slot setups.
            edition.LoadPattern(rule);
            Assert.Equal("<noun> shall <verb> <noun>", edition.GetDescriptionFromSlots());
            Assert.Same(edition.SlotSetups[2], edition.Relationships.Single().VerbSide.SlotSetup);
            // Drops shall; creating again returns the same rule, rewritten instead of added, as
            // the single pattern below confirms.
            edition.DeleteSlot(1);
            Assert.Same(rule, edition.CreatePattern(null));

            Assert.Single(engine.Patterns);
            Assert.Equal("<noun> <verb> <noun>", rule.Description);
            Assert.Equal(3, rule.Pattern_SLOTs.Count);
            // The generated relationship's first entry points at slot 1, the verb after the shift.
            Assert.Same(rule.Pattern_SLOTs[1], rule.RSHPsToGenerate().Single().First().PatternSLOT);
        }

        [Fact]
        public void ARelationshipWithTwoLeftSidesKeepsTheirOrderInTheEditor()
        {
            wizard.AnalyseSentence("The pump shall supply fuel.");
            // Verb slot 3, left slots 0 and 1, right slot 4.
            Rshp_PatternSlotSetup relationship = Relationship(3, 0, 4);
            relationship.LeftSides.Add(Side(wizard.SlotSetups[1], PatternSLOTKind.LeftSide, 1));
            using (System.Windows.Forms.Form host = new System.Windows.Forms.Form())
            {
                Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp.GraphicRshp graphicRshp = new Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp.GraphicRshp();
                host.Controls.Add(graphicRshp);
                host.Show();
                graphicRshp.Init(new DataStore(engine, null, indexer, indexer.IndexConfiguration, DateTime.Now));
                // Maps graphic tokens back to the wizard's slot index, or null when they carry no
                // slot setup.
                graphicRshp.GetSlotIndex = tokens => tokens != null && tokens.SlotSetup != null ? wizard.SlotSetups.IndexOf(tokens.SlotSetup) : (int?)null;
                foreach (Rshp_PatternSlotBitSetup side in new[] { relationship.VerbSide }.Concat(relationship.LeftSides).Concat(relationship.RightSides))
                {
                    // Each side gets graphic tokens holding the wizard token of its own slot.
                    side.GraphicTokens = new GraphicTokens { SlotSetup = side.SlotSetup, Tokens = new System.Collections.Generic.List<SyntaxInputInfo> { wizard.Tokens[wizard.SlotSetups.IndexOf(side.SlotSetup)] } };
                }

                Assert.True(graphicRshp.LoadRshp(relationship));

                // Reading the relationship back keeps the left sides in their added order, 0 then
                // 1.
                Assert.Equal(new[] { wizard.SlotSetups[0], wizard.SlotSetups[1] }, graphicRshp.GetRshpSetup(1).LeftSides.Select(side => side.SlotSetup));
            }
        }
    }
}
