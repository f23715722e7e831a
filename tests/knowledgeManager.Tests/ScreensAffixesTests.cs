using System.Linq;
using System.Text.RegularExpressions;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Stemming.Affixes;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The affixes grid lists the engine's affixes by text and type (WPF: through the filter it applies to its view).
    /// </summary>
    public class ScreensAffixesTests
    {
        [Fact]
        public void TheAffixesAreListedByTypeAndTextAndAnEditedOneByItsNewText()
        {
            SessionEngine engine = new SessionEngine();
            Cake.Engine.Affix ing = engine.AddAffix("ing", "S");
            engine.AddAffix("ed", "S");
            engine.AddAffix("re", "P");
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);

            string[] Listed(string text, string type)
            {
                Regex regex = null;
                return engine.Affixes.Values.Where(affix => AffixesFilter.Shows(affix, text, type, ref regex, false)).Select(affix => affix.Item).ToArray();
            }

            Assert.Equal(new[] { "ing", "ed", "re" }, Listed(string.Empty, null));
            Assert.Equal(new[] { "ing", "ed" }, Listed(null, "s"));
            Assert.Equal(new[] { "re" }, Listed("R", null));
            Assert.True(dataStore.Affixes.UpdateAffixes(ing, "ung", "P"));
            Assert.Equal(new[] { "ung" }, Listed("un", "P"));
        }
    }
}
