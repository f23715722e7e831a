/*
 * Checks the stemming repositories reached through DataStore: affixes, rules, substitutes and
 * their exceptions. It also covers the wildcard Matches extension used for filtering lists. Each
 * test seeds a new SessionEngine directly and then asserts what the validate, delete, duplicate
 * and list methods return.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class StemmingRulesTests
    {
        [Fact]
        public void AnAffixWithSubstitutesIsNotDeletedAndItsCopyTakesThem()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null);
            Affix ing = engine.AddAffix("ing", "S");
            engine.AddSubstitute("e", ing, null);

            // "ING" with the same second value as "ing" is refused, so the check ignores case.
            // Changing only the second value to "P" is accepted.
            Assert.False(dataStore.Affixes.ValidateAffixes(null, "ING", "S"));
            Assert.True(dataStore.Affixes.ValidateAffixes(null, "ing", "P"));
            // An affix that still has a substitute can't be deleted.
            Assert.False(dataStore.Affixes.DeleteAffix(ing));

            // The copy gets the name "ing (2)" and a substitute with the same text "e".
            Assert.True(dataStore.Affixes.DuplicateAffix(ing, out Affix copy, out bool _));
            Assert.Equal("ing (2)", copy.Item);
            Assert.Equal("e", Assert.Single(copy.Substitutes(false)).Substitute);
        }

        [Fact]
        public void ARuleThatATaggingRuleUsesIsNotDeleted()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null);
            Rule verbs = engine.AddRule("Verb forms", engine.VerbType);
            Rule unused = engine.AddRule("Unused", null);
            ClarifierRule tagging = engine.AddClarifierRule("verb after to");
            engine.AddClarifier_Rules_BIT_Subs_Rule(engine.AddClarifierRule_BIT(tagging), verbs);

            // Deletion is refused while a tagging rule uses the rule, and the blocking tagging
            // rule is returned in the out list. A rule nobody uses passes.
            Assert.False(dataStore.Rules.ValidateDeleting(verbs, out List<ClarifierRule> clarifierRules, out List<Pattern> _));
            Assert.Same(tagging, Assert.Single(clarifierRules));
            Assert.True(dataStore.Rules.ValidateDeleting(unused, out clarifierRules, out List<Pattern> _));
            // Renaming the unused rule to a name that differs from "Verb forms" only in case is
            // refused.
            Assert.False(dataStore.Rules.ValidateRules(unused, "verb FORMS", null, true));
        }

        [Fact]
        public void DeletingASubstituteTakesItsExceptions()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null);
            Substitute substitute = engine.AddSubstitute("e", engine.AddAffix("ing", "S"), null);
            S_Exception exception = null;
            Term sing = engine.AddTerm("sing", engine.VerbType);

            // The same term can be an exception only once, so the second add returns false. The
            // list then shows the term by its name.
            Assert.True(dataStore.SubstituteException.AddExceptiontoSubstitute(substitute, sing, ref exception));
            Assert.False(dataStore.SubstituteException.AddExceptiontoSubstitute(substitute, sing, ref exception));
            Assert.Equal("sing", ((SubstituteExceptionsDataSet.SubstituteExceptionsRow)dataStore.SubstituteException.GetSubstituteExceptionsForDataGridView(substitute).Rows[0]).TermName);

            // Deleting the substitute also removes its exceptions from the engine.
            Assert.True(dataStore.Substitutes.DeleteSubstitute(substitute));
            Assert.Empty(engine.SubstituteExceptions);
        }

        [Fact]
        public void FiltersTakeWildcardsAndIgnoreCase()
        {
            Regex regex = null;
            // "VERB*" matches "verb forms" whatever the case, and "noun" does not. With the extra
            // false argument, "verb" does not match either. An empty pattern matches anything.
            Assert.True("VERB*".Matches("verb forms", ref regex, true, false));
            Assert.False("noun".Matches("verb forms", ref regex, true, false));
            Assert.False("verb".Matches("verb forms", ref regex, true, false, false));
            Assert.True(string.Empty.Matches("anything", ref regex, true, false));
        }
    }
}
