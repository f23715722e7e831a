/*
 * Checks the wizard steps and data queries behind inference rules on an engine in memory. Two
 * metaproperty steps are initialised on a SlotRestrictionSetup_MetapropertyInfo and then
 * validated. The Vocabulary and Patterns queries are called on small sets of terms, relationships
 * and rules that each test builds. A step's Init rewrites the metaproperty it is given to fit the
 * step's kind of value, so the tests read the metaproperty back after Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the new-rule wizard's metaproperty steps rest on: a slot value step refuses an empty slot and takes a picked
    /// one, a number value step refuses blank text and tells integers apart, switching a value to another kind drops the
    /// slot it held; a rule's sub-rules are the rules its slots are restricted to; a metadata container's checked values.
    /// </summary>
    public class InferenceRulesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own empty
        /// engine and DataStore.
        /// </summary>
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;

        public InferenceRulesTests()
        {
            dataStore = new DataStore(engine, null, null, null, DateTime.Now);
        }

        [Fact]
        public void SlotValueStepRefusesAnEmptySlotAndTakesAPickedOne()
        {
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            // The metaproperty starts as a string value, which the slot step does not keep.
            SlotRestrictionSetup_MetapropertyInfo metaproperty = new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = "action", VALUE_As_String = "old", ValueType = METAPROPERTIESIndexValueType.String };
            using (AttributeSlotTypeUserControl step = new AttributeSlotTypeUserControl())
            {
                Assert.True(step.Init(dataStore, rule.Description, metaproperty, new List<SlotRestrictionSetup>(), false, false));
                // Init clears the string value and switches the type to the slot kind.
                Assert.Null(metaproperty.VALUE_As_String);
                Assert.Equal(METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration, metaproperty.ValueType);
                Assert.False(step.ValidateSlotTextBox());
                // The error provider is a field of the step's base class. It is read by reflection
                // to check the message set on the slot text box.
                ErrorProvider errors = (ErrorProvider)typeof(AttributeSlotTypeUserControl).BaseType.GetField("errorProvider1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(step);
                Assert.Equal("Select the slot", errors.GetError(step.Controls.Find("attributeSlotTextBox", true).Single()));
            }

            // Once a slot has been picked, a new step built on the same metaproperty passes
            // validation and exposes that same instance as its PatternSlot.
            metaproperty.VALUE_As_Pattern_SLOT = new SlotRestrictionSetup { Text = "shall" };
            using (AttributeSlotTypeUserControl step = new AttributeSlotTypeUserControl())
            {
                Assert.True(step.Init(dataStore, rule.Description, metaproperty, new List<SlotRestrictionSetup>(), true, false));
                Assert.True(step.ValidateSlotTextBox());
                Assert.Same(metaproperty.VALUE_As_Pattern_SLOT, step.PatternSlot);
            }
        }

        [Fact]
        public void NumberValueStepRefusesBlankTextAndTellsIntegers()
        {
            SlotRestrictionSetup_MetapropertyInfo metaproperty = new SlotRestrictionSetup_MetapropertyInfo
            {
                ValueType = METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration,
                VALUE_As_String = "x",
                VALUE_As_Pattern_SLOT = new SlotRestrictionSetup { Text = "shall" }
            };
            // The metaproperty arrives holding a slot value. Init drops the slot, empties the
            // string and sets the type to float.
            using (ValueNumberTypeUserControl step = new ValueNumberTypeUserControl())
            {
                Assert.True(step.Init(dataStore, metaproperty));
                Assert.Null(metaproperty.VALUE_As_Pattern_SLOT);
                Assert.Equal(string.Empty, metaproperty.VALUE_As_String);
                Assert.Equal(METAPROPERTIESIndexValueType.@float, metaproperty.ValueType);

                // Blank text fails. "42" passes both checks and counts as an integer, while a word
                // is neither a number nor an integer.
                step.ValueNumber = "  ";
                Assert.False(step.ValidateNumberTextBox());
                step.ValueNumber = "42";
                Assert.True(step.ValidateNumberTextBox());
                Assert.True(step.ValidationNumberDouble());
                Assert.True(step.IsInteger);
                step.ValueNumber = "many";
                Assert.False(step.ValidationNumberDouble());
                Assert.False(step.IsInteger);
            }

            // An int value that is already set keeps both its text and its type through Init.
            SlotRestrictionSetup_MetapropertyInfo number = new SlotRestrictionSetup_MetapropertyInfo { ValueType = METAPROPERTIESIndexValueType.@int, VALUE_As_String = "7" };
            using (ValueNumberTypeUserControl step = new ValueNumberTypeUserControl())
            {
                Assert.True(step.Init(dataStore, number));
                Assert.Equal("7", step.ValueNumber);
                Assert.Equal(METAPROPERTIESIndexValueType.@int, number.ValueType);
            }
        }

        [Fact]
        public void AContainersCheckedMetadataAreItsChildrenInTheCatalog()
        {
            Term status = engine.AddTerm("status", engine.NounType), approved = engine.AddTerm("approved", engine.NounType);
            Term folder = engine.AddTerm("folder", engine.NounType), subfolder = engine.AddTerm("subfolder", engine.NounType);
            // status-approved is a catalog entry. folder gets approved and subfolder as metadata
            // instances, but only approved is also a catalog value, so only it comes back for the
            // folder's KE.
            engine.AddRSHP(engine.DomainArtifact, engine.Semantics_Acc_MetadataCatalog, status, approved);
            RSHP assigned = engine.AddRSHP(engine.DomainArtifact, engine.Semantics_Acc_MetadataInstances, folder, approved);
            engine.AddRSHP(engine.DomainArtifact, engine.Semantics_Acc_MetadataInstances, folder, subfolder);

            // The container is the folder's KE inside the assignment relationship.
            KE container = assigned.KEs.Single(ke => ke.Term == folder);
            Assert.Equal(new[] { approved }, dataStore.Vocabulary.Acc_GetMetadataAndValuesToCheckFromContainer(container));
            // A null container gives an empty result.
            Assert.Empty(dataStore.Vocabulary.Acc_GetMetadataAndValuesToCheckFromContainer(null));
        }

        [Fact]
        public void SubRulesAreTheRulesTheSlotsAreRestrictedTo()
        {
            Pattern subject = engine.AddPattern("<noun phrase>");
            Pattern action = engine.AddPattern("<verb phrase>");
            Pattern rule = engine.AddPattern("<noun phrase> shall <verb phrase> <noun phrase>");
            // The slots restrict to subject, a literal word, action and subject again. Each
            // sub-rule comes back once, in the order its slot first appears.
            rule.AddSLOT(new Pattern_SLOT { PatternRestriction = subject });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            rule.AddSLOT(new Pattern_SLOT { PatternRestriction = action });
            rule.AddSLOT(new Pattern_SLOT { PatternRestriction = subject });

            Assert.Equal(new[] { subject, action }, dataStore.Patterns.GetStandardSubPatternsFromPatternForDataGridView(rule));
            // A rule with no slots has no sub-rules, and null gives none.
            Assert.Empty(dataStore.Patterns.GetStandardSubPatternsFromPatternForDataGridView(subject));
            Assert.Empty(dataStore.Patterns.GetStandardSubPatternsFromPatternForDataGridView(null));
        }

        [Fact]
        public void RulesScreenFilterKeepsRulesWithASlotOfTheRestrictionsAndTheFlagsAsked()
        {
            Term requirement = engine.AddTerm("requirement", engine.NounType);
            SemanticItem actor = engine.AddSemanticItem("actor", null);
            Pattern sub = engine.AddPattern("<noun phrase>");
            Pattern byTerm = engine.AddPattern("<requirement> shall <verb>");
            // byTerm uses sub in two slots, and the count below is 2: it counts slots, not rules.
            byTerm.AddSLOT(new Pattern_SLOT { TermRestriction = requirement });
            byTerm.AddSLOT(new Pattern_SLOT { PatternRestriction = sub });
            byTerm.AddSLOT(new Pattern_SLOT { PatternRestriction = sub });
            Pattern tagAndSemantic = engine.AddPattern("<noun> shall <verb>");
            tagAndSemantic.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            tagAndSemantic.AddSLOT(new Pattern_SLOT { SemanticRestriction = actor });
            // tagAndSemantic is disabled, and the filter with its eighth argument set to true
            // relies on that.
            tagAndSemantic.Enabled = false;

            Func<PatternsDataSet.PatternDataTable, Pattern[]> rules = table => table.Cast<PatternsDataSet.PatternRow>().Select(r => r.Pattern).ToArray();
            Assert.Equal(2, dataStore.Patterns.GetNumberOfTimesIsUsedAsSubPattern(sub));
            // Passing the term as the fifth argument keeps only byTerm, the one rule with a slot
            // restricted to requirement.
            Assert.Equal(new[] { byTerm }, rules(dataStore.Patterns.GetStandardPatternsForDataGridView(false, null, null, null, requirement, null, null, false, null,
                null, null, null, null, null, null, null, null, null, null, true)));
            // The text shall, the noun tag and the actor semantic select tagAndSemantic even
            // though it is disabled. Setting the eighth argument true with the same tag and
            // semantic returns nothing, because the only match is that disabled rule.
            Assert.Equal(new[] { tagAndSemantic }, rules(dataStore.Patterns.GetStandardPatternsForDataGridView(false, "shall", null, null, null, engine.NounType, actor, false, null,
                null, null, null, null, null, null, null, null, null, null, true)));
            Assert.Empty(rules(dataStore.Patterns.GetStandardPatternsForDataGridView(false, null, null, null, null, engine.NounType, actor, true, null,
                null, null, null, null, null, null, null, null, null, null, true)));
            // With sub's code as the fifteenth argument, setting the twelfth argument true returns
            // both rules, while setting the tenth argument true returns byTerm alone.
            Assert.Equal(new[] { byTerm, tagAndSemantic }, rules(dataStore.Patterns.GetStandardPatternsForDataGridView(false, null, null, null, null, null, null, false, null,
                null, null, true, null, null, sub.InternalCode, null, null, null, null, true)));
            Assert.Equal(new[] { byTerm }, rules(dataStore.Patterns.GetStandardPatternsForDataGridView(false, null, null, null, null, null, null, false, null,
                true, null, null, null, null, sub.InternalCode, null, null, null, null, true)));
            // This engine holds no complex rules, so the complex query is empty.
            Assert.Empty(rules(dataStore.Patterns.GetComplexPatternsForDataGridView()));
            // The engine's English language reports the language code en.
            Assert.Equal("en", engine.EnglishLanguage.IETFLanguageTag.LanguageCode);
        }
    }
}
