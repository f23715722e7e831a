using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    /// <summary>
    /// The single affix and rule editors hold their substitutes grid (WPF) in an ElementHost, which Mono lacks, so
    /// the forms don't load here: these drive the data store calls their Accept makes.
    /// </summary>
    public class StemmingFormsTests
    {
        [Fact]
        public void AnAffixEditIsSavedIntoTheEngineAndAnEmptyOrTakenOneRefused()
        {
            SessionEngine engine = new SessionEngine();
            Affix ing = engine.AddAffix("ing", "S");
            engine.AddAffix("ed", "S");
            DataStore dataStore = new DataStore(engine, null);

            Assert.False(dataStore.Affixes.UpdateAffixes(ing, "  ", "S"));
            Assert.False(dataStore.Affixes.UpdateAffixes(ing, "ED", "S"));
            Assert.Equal("ing", ing.Item);

            Assert.True(dataStore.Affixes.UpdateAffixes(ing, " ed ", "P"));
            Assert.Equal("ed", ing.Item);
            Assert.Equal("P", ing.Type);
        }

        [Fact]
        public void ARuleEditIsSavedIntoTheEngineAndAnEmptyOrTakenOneRefused()
        {
            SessionEngine engine = new SessionEngine();
            Rule verbs = engine.AddRule("Verb forms", engine.VerbType);
            engine.AddRule("Plurals", engine.NounType);
            DataStore dataStore = new DataStore(engine, null);

            Assert.False(dataStore.Rules.UpdateRules(verbs, string.Empty, engine.NounType, false));
            Assert.False(dataStore.Rules.UpdateRules(verbs, "plurals", engine.NounType, false));
            Assert.Equal("Verb forms", verbs.Name);

            Assert.True(dataStore.Rules.UpdateRules(verbs, "Past forms ", engine.NounType, false));
            Assert.Equal("Past forms", verbs.Name);
            Assert.Same(engine.NounType, verbs.Term_Tag);
            Assert.False(verbs.Enabled);
        }
    }
}
