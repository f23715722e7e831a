/*
 * Tests the pattern layer: the selector list of groups and patterns, the filtered pattern picker,
 * deleting patterns that other patterns use as sub-patterns, renumbering and switching weights
 * both globally and inside a group, and finding slots by name. Each test builds its patterns on a
 * fresh session engine and reaches the repositories through a DataStore over that engine.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class PatternsTests
    {
        [Fact]
        public void SelectorListsGroupsFirstThenPatterns()
        {
            SessionEngine engine = new SessionEngine();
            Pattern pattern = engine.AddPattern("subject verb object");
            Pattern_Group group = new Pattern_Group(engine, 77, "Requirements");

            // Groups come before patterns. A group's Id is the code it was built with, a pattern's
            // Id is its InternalCode, and IsPattern tells the two apart.
            List<Element> elements = Element.BuildElementsFromPatternGroupsAndPatterns(new HashSet<Pattern_Group> { group }, new HashSet<Pattern> { pattern });

            Assert.Equal(new[] { 77, pattern.InternalCode }, elements.Select(e => e.Id));
            Assert.Equal(new[] { false, true }, elements.Select(e => e.IsPattern));
            Assert.Equal("Requirements", elements[0].Name);
        }

        [Fact]
        public void PickerListsOnlyTheAskedPatterns()
        {
            SessionEngine engine = new SessionEngine();
            Pattern plain = engine.AddPattern("plain");
            Pattern disabled = engine.AddPattern("disabled");
            disabled.Enabled = false;
            Pattern paragraph = engine.AddPattern("paragraph");
            // Once ParagraphPattern is set, the pattern appears only in the complex listing.
            paragraph.ParagraphPattern = (ParagraphPatternKind)1;
            PatternsRepository patterns = new DataStore(engine, null, null, null, System.DateTime.Now).Patterns;

            // Runs the picker and maps the returned rows back to their patterns. When the enabled
            // argument is not null, it filters on Enabled.
            List<Pattern> Listed(bool complex, bool? enabled) =>
                patterns.GetStandardPatternsForDataGridView(complex, null, enabled, null).Cast<PatternsDataSet.PatternRow>().Select(r => r.Pattern).ToList();

            // Without the complex flag the paragraph pattern is left out. A null enabled filter
            // keeps the disabled pattern, and true drops it.
            Assert.Equal(new[] { plain, disabled }, Listed(false, null));
            Assert.Equal(new[] { plain }, Listed(false, true));
            Assert.Equal(new[] { plain, paragraph }, Listed(true, true));
        }

        [Fact]
        public void PatternUsedAsSubPatternIsNotDeleted()
        {
            SessionEngine engine = new SessionEngine();
            Pattern sub = engine.AddPattern("noun phrase");
            Pattern user = engine.AddPattern("subject verb object");
            // A slot restricted to the sub-pattern makes user depend on it.
            user.AddSLOT(new Pattern_SLOT { PatternRestriction = sub });
            Pattern_Group group = new Pattern_Group(engine, 90, "Requirements");
            engine.Pattern_Groups.Add(group.InternalCode, group);
            group.AddPattern(user, 10);
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            int deleted = 0;
            HashSet<Pattern> errors = null;
            Dictionary<Pattern, List<Pattern>> usedBy = null;
            Dictionary<Pattern, string> other = null;

            // Deleting the sub-pattern alone fails and deletes nothing. usedBy maps it to the
            // patterns that hold it, and the reason text names them.
            Assert.False(dataStore.Patterns.DeletePatterns(new List<Pattern> { sub }, ref deleted, ref errors, ref usedBy, ref other));
            Assert.Equal(0, deleted);
            Assert.Equal(new[] { user }, usedBy[sub]);
            Assert.Contains("used by 'subject verb object'",
                Properties.InferenceRuleResources.GetCannotDeleteInferenceRuleDueToRelatedEntitiesReason(1, deleted, errors, usedBy, other));

            // Deleted together, the sub-pattern's only user no longer holds it back; both leave the group too.
            Assert.True(dataStore.Patterns.DeletePatterns(new List<Pattern> { sub, user }, ref deleted, ref errors, ref usedBy, ref other));
            Assert.Equal(2, deleted);
            Assert.Empty(engine.Patterns);
            Assert.Empty(group.AllPatterns());
            Assert.Equal(CAKEElementState.Deleted, user.State);
        }

        [Fact]
        public void WeightsAreRenumberedSwitchedAndGivenInGroups()
        {
            SessionEngine engine = new SessionEngine();
            Pattern a = engine.AddPattern("a");
            a.Rule_Weight = 50;
            Pattern b = engine.AddPattern("b");
            b.Rule_Weight = 5;
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);

            // With base 100 and step 10, the patterns are renumbered by their old weights, lowest
            // first: b (5) gets 100 and a (50) gets 110.
            Assert.True(dataStore.Patterns.RecalculateAllPatternWeights(100, 10));
            Assert.Equal(new[] { 110, 100 }, new[] { a.Rule_Weight, b.Rule_Weight });
            // SwitchWeights swaps the two weights.
            Assert.True(dataStore.Patterns.SwitchWeights(a, b));
            Assert.Equal(new[] { 100, 110 }, new[] { a.Rule_Weight, b.Rule_Weight });

            Pattern_Group group = new Pattern_Group(engine, 90, "Requirements");
            PatternGroupsRepository groups = dataStore.PatternGroups;
            // Each pattern joins the group at the next free weight by the step, 10 and then 20.
            // Adding b again fails because it is already in the group.
            Assert.True(groups.AddInferenceRuleToInferenceRuleGroupWithNextPossibleWeightByStep(group, a, 10));
            Assert.True(groups.AddInferenceRuleToInferenceRuleGroupWithNextPossibleWeightByStep(group, b, 10));
            Assert.False(groups.AddInferenceRuleToInferenceRuleGroupWithNextPossibleWeightByStep(group, b, 10));
            Assert.Equal(new[] { 10, 20 }, new[] { group.AllPatterns()[a], group.AllPatterns()[b] });

            // Switching inside the group swaps the group weights of a and b. Once a is deleted
            // from the group, switching fails.
            Assert.True(groups.SwitchGroupWeights(group, a, b));
            Assert.Equal(20, group.AllPatterns()[a]);
            Assert.True(groups.DeletePattern(group, a));
            Assert.False(groups.SwitchGroupWeights(group, a, b));
        }
        [Fact]
        public void SlotSearchFindsSlotsByNameButNotThoseTheMetapropertyHolds()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag noun = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Pattern nounPhrase = engine.AddPattern("noun phrase");
            Pattern requirement = engine.AddPattern("requirement");
            requirement.AddSLOT(new Pattern_SLOT { TermRestriction = engine.AddTerm("pump", noun) });
            requirement.AddSLOT(new Pattern_SLOT { TermRestriction = engine.AddTerm("pump housing", noun) });
            requirement.AddSLOT(new Pattern_SLOT { PatternRestriction = nounPhrase });
            // FromPattern gives one setup per slot, in slot order. Each setup keeps its original
            // slot and, for a pattern restriction, the sub-pattern.
            List<SlotRestrictionSetup> slots = SlotRestrictionSetup.FromPattern(requirement);
            // The metaproperty already holds the second slot, pump housing, at position 2.
            SlotRestrictionSetup_MetapropertyInfo metaproperty = new SlotRestrictionSetup_MetapropertyInfo
            {
                VALUE_As_Pattern_SLOT_List = new List<SlotRestrictionSetup_AndPosition> { new SlotRestrictionSetup_AndPosition(slots[1], 2, false) }
            };

            Assert.Same(requirement.Pattern_SLOTs[0], slots[0].OriginalPatternSlot);
            Assert.Same(nounPhrase, slots[2].SubPattern);
            Assert.Null(slots[0].SubPattern);
            // The search matches the name regardless of case and skips slots the metaproperty
            // already holds, so only pump is found, at position 1.
            MetapropertiesDataSet2.Pattern_SLOT_AndPositionDataTable found = new DataStore(engine, null, null, null, System.DateTime.Now).Metaproperties.GetSlotsByName(slots, metaproperty, "PUMP");
            Assert.Equal(new object[] { slots[0] }, found.Cast<MetapropertiesDataSet2.Pattern_SLOT_AndPositionRow>().Select(r => r.PatternSlot));
            Assert.Equal(1, found.Cast<MetapropertiesDataSet2.Pattern_SLOT_AndPositionRow>().Single().Position);
        }
    }
}
