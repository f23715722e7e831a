using System.Collections;
using System.Linq;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Stemming.Affixes;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The affixes screen's grid lists the engine's affixes by text, filtered by text and type.
    /// </summary>
    public class ScreensAffixesTests
    {
        [Fact]
        public void TheAffixesAreListedByTextAndFilteredByTextAndType()
        {
            var engine = new SessionEngine();
            var ing = engine.AddAffix("ing", "S");
            engine.AddAffix("ed", "S");
            engine.AddAffix("re", "P");
            var dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            var screen = new Affixes();
            screen.Init(dataStore);
            var grid = (AffixesDatagrid)((ElementHost)screen.Controls.Find("ElementHost", true)[0]).Child;
            string Listed(IEnumerable view) => string.Join(" ", view.Cast<Cake.Engine.Affix>().Select(affix => affix.Item));

            Assert.Equal("ed ing re", Listed(grid.AffixesDatagridWPF.ItemsSource));
            grid.ApplyFilters(null, "s");
            Assert.Equal("ed ing", Listed(grid.AffixesView));
            Assert.True(dataStore.Affixes.UpdateAffixes(ing, "ung", "P"));
            grid.ApplyFilters("un", "P");
            Assert.Equal("ung", Listed(grid.AffixesView));
        }
    }
}
