using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.RBS.PL.RBS;
using Xunit;

namespace Cake.RBS.PL.Tests
{
    public class RBSRulesTests
    {
        private static RBSRulesViewModel Load(CAKEEngine engine, RBSRuleType? type)
        {
            RBSRulesViewModel model = new RBSRulesViewModel { Repository = engine, TypeToUse = type };
            model.LoadRules();
            return model;
        }

        [Fact]
        public void ListsLiveRulesOfTheTypeInNameOrderAndSearches()
        {
            CAKEEngine engine = new CAKEEngine();
            engine.AddRBS_Rule("zeta filter", RBSRuleType.KmOslcRuleForProcessing);
            engine.AddRBS_Rule("Alpha filter", RBSRuleType.KmOslcRuleForProcessing).Description = "keeps requirements";
            engine.AddRBS_Rule("sip rule", RBSRuleType.SIPRule);
            engine.AddRBS_Rule("old filter", RBSRuleType.KmOslcRuleForProcessing).State = CAKEElementState.Deleted;

            RBSRulesViewModel model = Load(engine, RBSRuleType.KmOslcRuleForProcessing);
            Assert.Equal(new[] { "Alpha filter", "zeta filter" }, model.Rows.Select(r => r.Name));
            Assert.Equal(3, Load(engine, null).Rows.Count);

            model.SearchText = " REQUIREMENTS ";
            Assert.Equal("Alpha filter", Assert.Single(model.VisibleRows).Name);
        }

        [Fact]
        public void SavesEditsOnlyOnSaveAndRefusesAnEmptyName()
        {
            CAKEEngine engine = new CAKEEngine();
            RBS_Rule kept = engine.AddRBS_Rule("a", RBSRuleType.TCRRule);
            kept.State = CAKEElementState.Loaded;
            RBS_Rule renamed = engine.AddRBS_Rule("b", RBSRuleType.TCRRule);
            renamed.State = CAKEElementState.Loaded;
            RBSRulesViewModel model = Load(engine, RBSRuleType.TCRRule);

            model.Rows[0].Name = " ";
            model.Rows[1].Name = " c ";
            Assert.Equal("b", renamed.Name);

            Assert.Equal(1, model.SaveChanges());
            Assert.Equal("a", kept.Name);
            Assert.Equal(CAKEElementState.Loaded, kept.State);
            Assert.Equal("c", renamed.Name);
            Assert.Equal(CAKEElementState.Modified, renamed.State);
            Assert.Same(renamed, engine.RBS_RuleFromCode(renamed.InternalCode));
        }
    }
}
