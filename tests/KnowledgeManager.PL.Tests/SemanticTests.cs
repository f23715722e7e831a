/*
 * Drives the Semantic editing form through its controls, as a user would, and checks what reaches
 * the engine. Each test builds an engine and calls Init with a DataStore and either a cluster or
 * null. It shows the form, fills in text boxes, clicks OK, and then reads the DialogResult and the
 * cluster.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Semantics;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class SemanticTests : IClassFixture<XDisplay>
    {
        /// <summary>
        /// Searches the whole control tree by name. A missing name throws on the [0] index, and a
        /// wrong control type throws on the cast.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static SemanticItem AddCluster(SessionEngine engine, string name)
        {
            // AddSemanticItem is not given a type, so the type is set to Cluster afterwards to
            // match what the form edits.
            SemanticItem cluster = engine.AddSemanticItem(name, null);
            cluster.Type = SemanticType.Cluster;
            return cluster;
        }

        [Fact]
        public void SemanticFormSavesTheEditedClusterIntoTheEngine()
        {
            SessionEngine engine = new SessionEngine();
            SemanticItem valves = AddCluster(engine, "Valves");
            using (Semantic form = new Semantic())
            {
                Assert.True(form.Init(new DataStore(engine, null), valves, false, true));
                Assert.Equal("Valves", Find<TextBox>(form, "nameTextBox").Text);
                // Button.PerformClick does nothing unless the button can be selected, which needs
                // a visible form. So the form is shown before any click.
                form.Show();

                Find<TextBox>(form, "nameTextBox").Text = "Valve types";
                Find<TextBox>(form, "commentsTextBox").Text = "kinds of valve";
                Find<Button>(form, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Valve types", valves.Name);
                Assert.Equal("kinds of valve", valves.Description);
            }
        }

        [Fact]
        public void SemanticFormRefusesAnEmptyNameAndANameTaken()
        {
            SessionEngine engine = new SessionEngine();
            SemanticItem valves = AddCluster(engine, "Valves");
            AddCluster(engine, "Pumps");
            using (Semantic form = new Semantic())
            {
                form.Init(new DataStore(engine, null), valves, false, true);
                form.Show();

                Find<TextBox>(form, "nameTextBox").Text = string.Empty;
                Find<Button>(form, "okButton").PerformClick();
                // An empty name keeps the dialog open, and the name box is then reused for the
                // next attempt.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                // "pumps" differs from the existing "Pumps" only in case and is still refused.
                // Valves keeps its old name after both refusals.
                Find<TextBox>(form, "nameTextBox").Text = "pumps";
                Find<Button>(form, "okButton").PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Valves", valves.Name);
            }
        }

        [Fact]
        public void SemanticFormInsertsANewCluster()
        {
            SessionEngine engine = new SessionEngine();
            using (Semantic form = new Semantic())
            {
                // With a null item and true as the third argument, the form makes a new item
                // rather than editing one.
                Assert.True(form.Init(new DataStore(engine, null), null, true, true));
                form.Show();

                Find<TextBox>(form, "nameTextBox").Text = "Sensors";
                Find<Button>(form, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The new item is the very object the engine returns by name, and it is typed as a
                // cluster.
                Assert.Same(form.EditingSemantic, engine.SemanticItem("Sensors"));
                Assert.Equal(SemanticType.Cluster, form.EditingSemantic.Type);
            }
        }
    }
}
