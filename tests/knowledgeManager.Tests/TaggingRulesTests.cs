/*
 * Tests the data store's ClarifierRules repository. It covers creating blank rules and their
 * elements (bits), validating and updating a bit before it is saved, and the grid rows a rule's
 * bits produce. It also covers the checks on duplicate descriptions, duplicate weights, deletion
 * and duplication. Each test gets its own engine and store, so weights and codes start fresh. A
 * bit is always inserted under an existing rule, and validation takes the same arguments the
 * update later takes.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.ClarifierRulesDAL;
using Cake.Engine.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The checks the tagging-rule screens make through the data store before a rule or an element is saved.
    /// </summary>
    public class TaggingRulesTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;

        public TaggingRulesTests()
        {
            dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
        }

        [Fact]
        public void ElementIsSavedAndListedWithWhatItChecks()
        {
            ClarifierRule rule = dataStore.ClarifierRules.InsertBlankClarifierRule();
            ClarifierRule_BIT bit = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(rule);
            Term the = engine.AddTerm("the", engine.StopWordType);

            // A positive lexical bit needs a term. Position -1 is accepted and is listed as-is in
            // the grid row, which has no rule family.
            Assert.True(dataStore.ClarifierRules.ValidateClarifierRuleBit(bit, ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE, the, null, null, -1, false));
            Assert.True(dataStore.ClarifierRules.UpdateClarifierRuleBit(bit, ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE, the, null, null, -1, false));

            // The rule's bits come back as typed dataset rows. Single also proves that the one
            // update didn't add a second bit.
            ClarifierRulesDataSet.ClarifierRulesBitRow row = dataStore.ClarifierRules.GetClarifierRulesBitForDataGridViewFromClarifierRule(rule).Cast<ClarifierRulesDataSet.ClarifierRulesBitRow>().Single();
            Assert.Equal("the", row.TermName);
            Assert.Equal(-1, row.Position);
            Assert.True(row.IsRuleFamilyNameNull());
        }

        /// <summary>
        /// Each row lacks an input its kind needs, or, for Undefined, has no kind at all. The
        /// lexical kinds come without a term, semantic evidence without a tag, and the
        /// morpho-syntactic and grammatical kinds without the semantic argument, so validation must
        /// fail in every case.
        /// </summary>
        [Theory]
        [InlineData(ClarifierRuleBitKind.Undefined, true, true, true)]
        [InlineData(ClarifierRuleBitKind.LEXICAL_CONSTRAIN, false, true, true)]
        [InlineData(ClarifierRuleBitKind.SEMANTIC_EVIDENCE, true, false, true)]
        [InlineData(ClarifierRuleBitKind.MORPHO_SYNTACTIC_EVIDENCE, true, true, false)]
        [InlineData(ClarifierRuleBitKind.GRAMMATICAL_CONSTRAIN, true, true, false)]
        [InlineData(ClarifierRuleBitKind.NEGATIVE_LEXICAL_EVIDENCE, false, false, true)]
        public void ElementWithoutWhatItsKindChecksIsRefused(ClarifierRuleBitKind kind, bool withTerm, bool withTag, bool withSemantic)
        {
            ClarifierRule_BIT bit = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(dataStore.ClarifierRules.InsertBlankClarifierRule());

            Assert.False(dataStore.ClarifierRules.ValidateClarifierRuleBit(bit, kind,
                withTerm ? engine.AddTerm("valve", engine.NounType) : null,
                withTag ? engine.NounType : null,
                withSemantic ? engine.Semantics_AssociationType : null, 1, false));
        }

        [Fact]
        public void SecondElementCheckingTheSameAtTheSamePositionIsRefused()
        {
            ClarifierRule rule = dataStore.ClarifierRules.InsertBlankClarifierRule();
            ClarifierRule_BIT first = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(rule);
            // The first bit is saved with the verb tag at position 1. A second bit of the same
            // kind, tag and position in the same rule therefore fails validation, unless the last
            // argument is true.
            dataStore.ClarifierRules.UpdateClarifierRuleBit(first, ClarifierRuleBitKind.SEMANTIC_EVIDENCE, null, engine.VerbType, null, 1, false);
            ClarifierRule_BIT second = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(rule);

            Assert.False(dataStore.ClarifierRules.ValidateClarifierRuleBit(second, ClarifierRuleBitKind.SEMANTIC_EVIDENCE, null, engine.VerbType, null, 1, false));
            Assert.True(dataStore.ClarifierRules.ValidateClarifierRuleBit(second, ClarifierRuleBitKind.SEMANTIC_EVIDENCE, null, engine.VerbType, null, 1, true));
        }

        [Fact]
        public void RuleWithAnotherRulesDescriptionOrWeightIsRefused()
        {
            ClarifierRule first = dataStore.ClarifierRules.InsertBlankClarifierRule();
            // Saving the first rule with weight 10 makes the next blank rule default to 11, one
            // above it. A second rule whose description differs only in case and surrounding
            // spaces is refused. The weight check skips the rule itself, so weight 10 clashes for
            // the second rule but not for the first.
            dataStore.ClarifierRules.UpdateClarifierRule(first, 10, "Noun after article", true);
            ClarifierRule second = dataStore.ClarifierRules.InsertBlankClarifierRule();

            Assert.Equal(11, second.Rule_Weight);
            Assert.False(dataStore.ClarifierRules.ValidateClarifierRule(second, 11, " noun after ARTICLE", true));
            Assert.True(engine.ClarifierRules_IsThereAnyRuleWithTheSameWeight(second, 10));
            Assert.False(engine.ClarifierRules_IsThereAnyRuleWithTheSameWeight(first, 10));
        }

        [Fact]
        public void RuleThatAnotherRuleSubstitutesIsNotDeleted()
        {
            ClarifierRule substituted = dataStore.ClarifierRules.InsertBlankClarifierRule();
            ClarifierRule other = dataStore.ClarifierRules.InsertBlankClarifierRule();
            // A bit of other points at substituted through Substitute_Rule, so substituted can't
            // be deleted and other is returned as the rule using it. Nothing uses other, so it is
            // deleted through the static DeleteClarifierRule.
            dataStore.ClarifierRules.InsertBlankClarifierRuleBit(other).Substitute_Rule = substituted;

            Assert.False(dataStore.ClarifierRules.ValidateDeleting(substituted, out List<ClarifierRule> related));
            Assert.Same(other, related.Single());
            Assert.True(dataStore.ClarifierRules.ValidateDeleting(other, out related));
            Assert.True(ClarifierRulesRepository.DeleteClarifierRule(other));
            Assert.DoesNotContain(other, engine.ClarifierRules.Values);
        }

        [Fact]
        public void DuplicatedRuleMustBeChangedBeforeItStays()
        {
            ClarifierRule rule = dataStore.ClarifierRules.InsertBlankClarifierRule();
            dataStore.ClarifierRules.UpdateClarifierRule(rule, 5, "Verb after modal", true);
            ClarifierRule_BIT bit = dataStore.ClarifierRules.InsertBlankClarifierRuleBit(rule);
            // The bit gets the stemming rule -s as a sub-rule before the copy is made, so the
            // copied bit must carry it too.
            dataStore.ClarifierRules.AddSubRuleToClarifierRuleBit(bit, engine.AddStemmingRule("-s"), out _);

            // The duplicate is created (true), but success is false, so the copy still has to be
            // changed. Adding the same sub-rule again to the copied bit is refused because the bit
            // already has it.
            Assert.True(dataStore.ClarifierRules.DuplicateClarifierRule(rule, out ClarifierRule copy, out bool success));
            Assert.False(success);
            Assert.Equal("-s", copy.Bits.Single().SubsRules.Single().Substitute_Rule.Name);
            Assert.False(dataStore.ClarifierRules.AddSubRuleToClarifierRuleBit(copy.Bits.Single(), copy.Bits.Single().SubsRules.Single().Substitute_Rule, out _));
        }
    }
}
