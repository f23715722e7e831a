/*
 * Checks when a relationship slot setup counts as valid, and how a RshpSide control picks its
 * concept order. The side control asks its host through AutomaticConceptOrderNeeded, reports
 * changes through ConceptOrderChanged, and writes a value the user enters back into its
 * Pattern_SLOT_RSHP_Info. A RefreshConceptOrder call brings the order up to date.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class SlotsTests : IClassFixture<XDisplay>
    {
        [Fact]
        public void RelationshipHoldsWithAVerbTermOrSemanticAndOneSide()
        {
            SessionEngine engine = new SessionEngine();
            Rshp_PatternSlotSetup rshp = new Rshp_PatternSlotSetup();
            // A left side alone is not enough, because a verb side is also needed.
            rshp.LeftSides.Add(new Rshp_PatternSlotBitSetup(new SlotSetup(), new Pattern_SLOT_RSHP_Info(), null));
            Assert.False(rshp.IsValid());

            // A verb side with neither a slot setup nor a semantic kind still fails. Giving it a
            // semantic kind makes the relationship valid.
            rshp.VerbSide = new Rshp_PatternSlotBitSetup(null, new Pattern_SLOT_RSHP_Info(), null);
            Assert.False(rshp.IsValid());
            rshp.VerbSide.RshpInfo.SemanticKindOfTheSLOT = engine.AddSemanticItem("Contains", null);
            Assert.True(rshp.IsValid());

            // With no sides left it fails again. One right side plus a verb side that has a slot
            // setup is valid.
            rshp.LeftSides.Clear();
            Assert.False(rshp.IsValid());
            rshp.RightSides.Add(new Rshp_PatternSlotBitSetup(new SlotSetup(), new Pattern_SLOT_RSHP_Info(), null));
            rshp.VerbSide = new Rshp_PatternSlotBitSetup(new SlotSetup(), new Pattern_SLOT_RSHP_Info(), null);
            Assert.True(rshp.IsValid());
        }

        [Fact]
        public void SideTakesTheHostsOrderUntilTheUserTypesOne()
        {
            DataStore dataStore = new DataStore(new SessionEngine(), null);
            using (Form form = new Form())
            {
                RshpSide automatic = new RshpSide();
                RshpSide loaded = new RshpSide();
                form.Controls.Add(automatic);
                form.Controls.Add(loaded);
                int changes = 0;
                foreach (RshpSide side in new[] { automatic, loaded })
                {
                    // The host hands out 7 as the automatic order. The changes counter is shared
                    // by both sides.
                    side.AutomaticConceptOrderNeeded += s => 7;
                    side.ConceptOrderChanged += s => changes++;
                }
                automatic.Init(dataStore, null, new SlotSetup(), null, new Pattern_SLOT_RSHP_Info(), 0);
                // This side loads with order 2 already stored, so it must not take the host's 7.
                loaded.Init(dataStore, null, new SlotSetup(), null, new Pattern_SLOT_RSHP_Info { ConceptOrderOfTheSLOT = 2 }, 1);
                form.Show();

                // The stored 0 on the first side leaves it automatic, so it takes the host's 7.
                // The stored 2 on the second turns automatic off and keeps 2.
                automatic.RefreshConceptOrder();
                loaded.RefreshConceptOrder();
                Assert.True(automatic.AutomaticConceptOrder);
                Assert.Equal(7, automatic.ConceptOrder);
                Assert.False(loaded.AutomaticConceptOrder);
                Assert.Equal(2, loaded.ConceptOrder);

                ((CheckBox)automatic.Controls.Find("automaticConceptOrderCheckBox", false)[0]).Checked = false;
                ((NumericUpDown)automatic.Controls.Find("conceptOrderNumericUpDown", false)[0]).Value = 3;
                // After the user turns automatic off and types 3, the refresh uses 3 and stores it
                // in the slot info. Over all the refreshes and edits, exactly two change events
                // are expected.
                automatic.RefreshConceptOrder();
                Assert.Equal(3, automatic.ConceptOrder);
                Assert.Equal(3, automatic.RshpInfo.ConceptOrderOfTheSLOT);
                Assert.Equal(2, changes);
            }
        }
    }
}
