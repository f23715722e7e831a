/*
 * Exercises the artifact type screens on SessionEngine instances held in memory. Each test builds
 * its own engine, registers types through Add and wraps the engine in a DataStore. The editor test
 * drives UpdateArtifactType to build a three-level chain and checks that a refused loop leaves the
 * chain as it was. It then reads the chain back through the tree list items. The selector tests
 * open a SelectArtifactType form, reach its controls by name with Controls.Find and drive it by
 * setting text, rows and button clicks, so the control names are part of what is tested.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Configuration.Configuration.ArtifactTypes;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The artifact types (017's artifact type screens) on an engine in memory: the editor's save moves a type under
    /// its generic type and refuses one below the type itself; the hierarchical selector's items follow the sub
    /// types; the selector list finds types by name and hands back the one picked, and keeps its list and count at their
    /// gaps from the bottom of their box when it grows.
    /// </summary>
    public class ArtifactTypesTests
    {
        /// <summary>
        /// Builds a type and registers it in the engine's ArtifactTypes under the code it was
        /// given, so a DataStore or form built afterwards finds it.
        /// </summary>
        private static Cake.Engine.ArtifactType Add(SessionEngine engine, int code, string name)
        {
            Cake.Engine.ArtifactType type = new Cake.Engine.ArtifactType(engine, code, name);
            engine.ArtifactTypes.Add(code, type);
            return type;
        }

        [Fact]
        public void EditorSaveMovesATypeUnderItsGenericTypeAndRefusesALoop()
        {
            SessionEngine engine = new SessionEngine();
            Cake.Engine.ArtifactType requirement = Add(engine, 1, "Requirement");
            Cake.Engine.ArtifactType safety = Add(engine, 2, "Safety requirement");
            Cake.Engine.ArtifactType fire = Add(engine, 3, "Fire safety requirement");
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            // The chain Requirement, Safety requirement, Fire safety requirement is built in two
            // saves; the 8 given to Fire is the value the tree later shows in sub item 2.
            Assert.True(dataStore.ArtifactTypes.UpdateArtifactType(safety, "Safety requirement", "on safety", requirement, 7));
            Assert.True(dataStore.ArtifactTypes.UpdateArtifactType(fire, "Fire safety requirement", null, safety, 8));
            // Making Requirement a sub type of Fire would close a loop, because Fire is already
            // below Requirement, so the save returns false and Requirement stays its own generic
            // type.
            Assert.False(dataStore.ArtifactTypes.UpdateArtifactType(requirement, "Requirement", null, fire, 9));
            Assert.Same(requirement, requirement.GenericType_Simple);
            // The breadcrumb runs from the top of the chain down to the type itself.
            Assert.Equal(new[] { requirement, safety, fire }, fire.GetBreadCrumb());

            // The item built from the root nests one child per sub type: Safety under Requirement,
            // then Fire under Safety.
            ArtifactTypesTreeListViewItem root = new ArtifactTypesTreeListViewItem(requirement);
            ArtifactTypesTreeListViewItem child = root.Items.Cast<ArtifactTypesTreeListViewItem>().Single();
            Assert.Equal("Safety requirement", child.SubItems[1].Text);
            Assert.Equal("8", child.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

            // Naming a type as its own generic type detaches it: the save succeeds, Safety becomes
            // a root, and Requirement lists no sub type even through SubTypes(true).
            Assert.True(dataStore.ArtifactTypes.UpdateArtifactType(safety, "Safety requirement", null, safety, 7));
            Assert.Same(safety, safety.GenericType_Simple);
            Assert.Empty(requirement.SubTypes(true));
        }

        [Fact]
        public void SelectorFindsTypesByNameAndHandsBackThePickedOne()
        {
            SessionEngine engine = new SessionEngine();
            Add(engine, 1, "Requirement");
            Add(engine, 2, "Test case");
            Add(engine, 3, "Safety requirement");
            using (SelectArtifactType form = new SelectArtifactType())
            {
                // After Init returns true, the grid lists all three registered types.
                Assert.True(form.Init(new DataStore(engine, null, null, null, DateTime.Now), false, true));
                form.Show();
                DataGridView grid = (DataGridView)form.Controls.Find("artifactTypesDataGridView", true)[0];
                Assert.Equal(3, grid.RowCount);
                // The filter matches part of the name and ignores case, so REQUIREMENT keeps
                // Requirement and Safety requirement and drops Test case.
                form.Controls.Find("artifactTypeTextBox", true)[0].Text = "REQUIREMENT";
                ((Button)form.Controls.Find("selectArtifactTypesButton", true)[0]).PerformClick();
                Assert.Equal(2, grid.RowCount);
                grid.ClearSelection();
                // After filtering, row 1 is Safety requirement, so OK hands that type back through
                // Type.
                grid.Rows[1].Selected = true;
                ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Safety requirement", form.Type.Name);
            }
        }

        [Fact]
        public void SelectorKeepsItsListAndCountAtTheirGapsFromTheBottomWhenItsBoxGrows()
        {
            using (SelectArtifactType form = new SelectArtifactType())
            {
                Control box = form.Controls.Find("artifactTypeGroupBox", true)[0];
                Control grid = form.Controls.Find("artifactTypesDataGridView", true)[0];
                Control label = form.Controls.Find("artifactTypeNumberLabel", true)[0];
                // Gaps are measured before Init and Show, from the box's bottom edge to the
                // label's top and to the grid's bottom.
                int labelGap = box.Height - label.Top, gridGap = box.Height - grid.Bottom;
                SessionEngine engine = new SessionEngine();
                Add(engine, 1, "Requirement");
                form.Init(new DataStore(engine, null, null, null, DateTime.Now), false);
                form.Show();
                // Growing the box by 100 and refilling the list must move the label and the grid's
                // bottom edge down by the same 100, so both gaps stay as measured.
                box.Height += 100;

                ((Button)form.Controls.Find("selectArtifactTypesButton", true)[0]).PerformClick();

                Assert.Equal(labelGap, box.Height - label.Top);
                Assert.Equal(gridGap, box.Height - grid.Bottom);
            }
        }
    }
}
