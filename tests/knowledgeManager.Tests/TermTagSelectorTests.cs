/*
 * Drives the TermTagSelector form over a tag tree with Component under the noun type and Actuator
 * under Component. Init with a set of tags and false opens the form with check boxes and those
 * tags checked. Init with only the store opens browse mode. On accept, the form returns the
 * checked nodes' tags in SelectedTermTags and clears every tag's SelectedCakeElement mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.LightOntology.TermTags;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The term-tag selector: in SELECT mode the given tags come checked, accept hands back the checked tags and clears
    /// the engine's marks; browse mode has no accept and no check boxes.
    /// </summary>
    public class TermTagSelectorTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;
        private readonly Term_Tag component;
        private readonly Term_Tag actuator;

        public TermTagSelectorTests()
        {
            // Both tags are added to the engine before the DataStore wraps it.
            component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            actuator = engine.AddTerm_Tag("Actuator", component, 102);
            dataStore = new DataStore(engine, null, null, null, DateTime.Now);
        }

        [Fact]
        public void AcceptHandsBackTheCheckedTagsAndClearsTheMarks()
        {
            using (TermTagSelector form = new TermTagSelector())
            {
                Assert.True(form.Init(dataStore, new HashSet<Term_Tag> { component }, false));
                form.Show();
                TreeView tree = (TreeView)form.Controls.Find("termTagsTreeView", true).Single();
                // The tree's top nodes carry the engine's tag types in Tag. Component is found
                // under the noun type node, and Actuator is its first child.
                TreeNode componentNode = tree.Nodes.Cast<TreeNode>().Single(node => node.Tag == engine.NounType).Nodes.Cast<TreeNode>().Single(node => node.Tag == component);
                Assert.True(componentNode.Checked);
                Assert.Equal("Actuator", componentNode.Nodes[0].Text);
                // Checking Actuator adds it to Component, which came checked from Init, so both
                // tags are handed back.
                componentNode.Nodes[0].Checked = true;
                ((Button)form.Controls.Find("acceptButton", true).Single()).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new[] { actuator, component }.ToHashSet(), form.SelectedTermTags);
                // No tag keeps SelectedCakeElement set after accept, so the marks set while the
                // form was open are gone from the engine.
                Assert.DoesNotContain(engine.Term_Tags.Values, termTag => termTag.SelectedCakeElement == true);
            }
        }

        [Fact]
        public void BrowseModeHasNoAcceptAndNoSelection()
        {
            using (TermTagSelector form = new TermTagSelector())
            {
                Assert.True(form.Init(dataStore));
                form.Show();
                Assert.False(form.Controls.Find("acceptButton", true).Single().Visible);
                Assert.False(((TreeView)form.Controls.Find("termTagsTreeView", true).Single()).CheckBoxes);
                ((Button)form.Controls.Find("cancelButton", true).Single()).PerformClick();
                // Cancel in browse mode leaves SelectedTermTags null, not an empty set.
                Assert.Null(form.SelectedTermTags);
            }
        }
    }
}
