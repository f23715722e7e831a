/*
 * Drives the substitute editing form and checks what it writes into the engine's Substitute. The
 * alias SubstituteForm is needed because the form class and the engine type are both named
 * Substitute. Each test sets up a substitute, calls Init, shows the form, edits its boxes and
 * clicks OK.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;
using SubstituteForm = KnowledgeManager.PL.Stemming.Substitutes.Substitute;

namespace KnowledgeManager.PL.Tests
{
    public class SubstituteTests : IClassFixture<XDisplay>
    {
        /// <summary>
        /// Searches the whole control tree by name. A missing name or the wrong control type
        /// throws.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SubstituteFormSavesTheEditedSubstituteIntoTheEngine()
        {
            SessionEngine engine = new SessionEngine();
            Substitute substitute = engine.AddSubstitute("e", engine.AddAffix("ing", "S"), engine.AddRule("Verb forms", engine.VerbType));
            using (SubstituteForm form = new SubstituteForm())
            {
                Assert.True(form.Init(new DataStore(engine, null), substitute, false));
                // The affix box shows the affix's text as soon as Init has run.
                Assert.Equal("ing", Find<TextBox>(form, "affixesTextBox").Text);
                form.Show();

                // The padded " ed " is expected to be stored as "ed", so the text is trimmed on
                // save.
                Find<TextBox>(form, "substituteNameTextBox").Text = " ed ";
                Find<CheckBox>(form, "completeCheckBox").Checked = true;
                Find<Button>(form, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("ed", substitute.Substitute);
                Assert.True(substitute.Complete);
            }
        }

        [Fact]
        public void SubstituteFormRefusesASubstituteWithoutAffix()
        {
            SessionEngine engine = new SessionEngine();
            // This substitute is made without an affix, which is what the form must refuse.
            Substitute substitute = engine.AddSubstitute("e", null, null);
            using (SubstituteForm form = new SubstituteForm())
            {
                form.Init(new DataStore(engine, null), substitute, false);
                form.Show();

                Find<TextBox>(form, "substituteNameTextBox").Text = "ed";
                Find<Button>(form, "okButton").PerformClick();

                // The dialog stays open, the text stays "e", and the affix box is empty.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("e", substitute.Substitute);
                Assert.Equal(string.Empty, Find<TextBox>(form, "affixesTextBox").Text);
            }
        }
    }
}
