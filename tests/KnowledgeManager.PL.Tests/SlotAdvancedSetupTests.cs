/*
 * Covers the advanced setup of a pattern slot: the user control that lists its tagging rules and
 * excluded terms, the text of slot restrictions, and the repository methods that add or remove
 * restrictions. The control test wires a SlotAdvancedSetup into a
 * SlotAdvancedSetupTableLayoutPanel, puts the control inside it, and then calls Init. The last
 * test works on a bare SlotAdvancedSetup through PatternsRepository alone.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class SlotAdvancedSetupTests : IClassFixture<XDisplay>
    {
        [Fact]
        public void SlotSetupControlListsTheSlotsRulesAndExcludedTermsAndSetsItsFlags()
        {
            SessionEngine engine = new SessionEngine();
            SlotAdvancedSetup setup = new SlotAdvancedSetup();
            // The setup is filled before Init, so the grids must show these rows as soon as the
            // form appears.
            setup.Tag_Rules.Add(engine.AddRule("Infinitive", engine.VerbType));
            setup.ExcludedTerms.Add(engine.AddTerm("valve", engine.NounType));
            setup.ExcludedTerms.Add(engine.AddTerm("pump", engine.NounType));
            using (Form form = new Form())
            {
                // Init is given no setup, so the setup reaches the control only through the panel
                // it is placed in. The panel and control must be in place before Init is called.
                SlotAdvancedSetupTableLayoutPanel panel = new SlotAdvancedSetupTableLayoutPanel { SlotConfiguration = setup, Dock = DockStyle.Fill };
                SlotAdvancedSetupUserControl control = new SlotAdvancedSetupUserControl();
                panel.Controls.Add(control);
                form.Controls.Add(panel);
                Assert.True(control.Init(new DataStore(engine, null), false));
                form.Show();

                // One tagging rule and two excluded terms give grid row counts of 1 and 2.
                Assert.Equal(1, ((DataGridView)control.Controls.Find("subRulesDataGridView", true)[0]).RowCount);
                Assert.Equal(2, ((DataGridView)control.Controls.Find("excludedTermsDataGridView", true)[0]).RowCount);
                ((CheckBox)control.Controls.Find("optionalCheckBox", true)[0]).Checked = true;
                // Ticking the box changes the setup at once, with no OK or save step.
                Assert.True(setup.IsOptional);
            }
        }

        [Fact]
        public void SlotRestrictionsReadAsTheirMostSpecificRestriction()
        {
            SessionEngine engine = new SessionEngine();
            SemanticItem machines = engine.AddSemanticItem("Machines", null);
            Term pump = engine.AddTerm("Pump", engine.NounType);

            // With a term and a semantic item both set, the text is the term's name in lower case
            // ("Pump" becomes "pump") plus the noun type's format. The semantic item is ignored.
            Assert.Equal("pump - " + engine.NounType.DescriptionFormat, new SlotRestrictionSetup { Term = pump, Semantic = machines }.GenericContainerAsText());
            // With no term, the semantic item's name comes first, followed by the tag's format.
            Assert.Equal("Machines - " + engine.NounType.DescriptionFormat, new SlotRestrictionSetup { Semantic = machines, TermTag = engine.NounType }.GenericContainerAsText());
            // With only Text set, that text is returned as it stands.
            Assert.Equal("any", new SlotRestrictionSetup { Text = "any" }.GenericContainerAsText());
        }

        [Fact]
        public void SlotRestrictionsAreAddedOnceAndDeletedOnlyWhenHeld()
        {
            SessionEngine engine = new SessionEngine();
            Term term = engine.AddTerm("valve", engine.NounType);
            Rule rule = engine.AddRule("Plural", engine.NounType);
            PatternsRepository patterns = new DataStore(engine, null).Patterns;
            SlotAdvancedSetup setup = new SlotAdvancedSetup();

            // Adding the same term again still returns true but keeps a single entry. Only a null
            // term returns false.
            Assert.True(PatternsRepository.AddNewExcludedTermToSlotAdvancedSetup(setup, term));
            Assert.True(PatternsRepository.AddNewExcludedTermToSlotAdvancedSetup(setup, term));
            Assert.False(PatternsRepository.AddNewExcludedTermToSlotAdvancedSetup(setup, null));
            Assert.Single(setup.ExcludedTerms);
            // A fresh DataStore over the same engine lists the term by its name, so the setup, not
            // the store, holds the list.
            Assert.Equal("valve", new DataStore(engine, null).Vocabulary.GetTermsForDataGridView(setup).Rows[0]["TermName"]);

            Assert.True(patterns.AddNewStemminRuleRestictionToSlotAdvancedSetup(setup, rule));
            Assert.Equal("Plural", patterns.GetRulesForDataGridView(setup).Rows[0]["DESCRIPTION"]);
            // Deleting a held rule returns true. Deleting it a second time, or deleting a null
            // term, returns false. Tag_Rules ends empty.
            Assert.True(patterns.DeletePatternSlotTagRules(setup, rule));
            Assert.False(patterns.DeletePatternSlotTagRules(setup, rule));
            Assert.False(patterns.DeletePatternSlotExcludedTerm(setup, null));
            Assert.Empty(setup.Tag_Rules);
        }
    }
}
