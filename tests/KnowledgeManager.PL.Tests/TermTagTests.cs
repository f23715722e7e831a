/*
 * Drives the TermTag editing form through its controls: editing, refusing bad input, inserting a
 * child tag, and choosing a code. Each test calls Init with a DataStore and a tag, shows the form,
 * changes boxes, clicks OK, and then checks DialogResult and the tag. A refused click leaves the
 * form open, so one form can take several tries.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.TermTags;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermTagTests : IClassFixture<XDisplay>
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
        public void TermTagFormSavesTheEditedTagIntoTheEngine()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            using (TermTag form = new TermTag())
            {
                Assert.True(form.Init(new DataStore(engine, null), component, false));
                // The box shows the name in upper case even though the stored description is
                // "Component".
                Assert.Equal("COMPONENT", Find<TextBox>(form, "nameTextBox").Text);
                form.Show();

                Find<TextBox>(form, "nameTextBox").Text = "Part";
                Find<TextBox>(form, "commentsTextBox").Text = "physical parts";
                Find<Button>(form, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The saved name keeps the case typed, "Part", and the parent does not change.
                Assert.Equal("Part", component.Description);
                Assert.Equal("physical parts", component.Comments);
                Assert.Same(engine.NounType, component.Parent);
            }
        }

        [Fact]
        public void TermTagFormRefusesAnEmptyName()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            using (TermTag form = new TermTag())
            {
                form.Init(new DataStore(engine, null), component, false);
                form.Show();

                // A name of only spaces is refused, and the description is left as it was.
                Find<TextBox>(form, "nameTextBox").Text = "  ";
                Find<Button>(form, "okButton").PerformClick();

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Component", component.Description);
            }
        }

        [Fact]
        public void TermTagFormRefusesANounAndVerbTypeTogether()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            using (TermTag form = new TermTag())
            {
                form.Init(new DataStore(engine, null), component, false);
                form.Show();

                // Ticking both noun and verb type is refused, and neither flag is stored on the
                // tag.
                Find<CheckBox>(form, "nounTypeCheckBox").Checked = true;
                Find<CheckBox>(form, "verbTypeCheckBox").Checked = true;
                Find<Button>(form, "okButton").PerformClick();

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.False(component.Noun_Type);
                Assert.False(component.Verb_type);
            }
        }

        [Fact]
        public void TermTagFormInsertsANewTagUnderItsParent()
        {
            SessionEngine engine = new SessionEngine();
            using (TermTag form = new TermTag())
            {
                // Init is given the noun type with insert set, so the new tag is made as its
                // child.
                Assert.True(form.Init(new DataStore(engine, null), engine.NounType, true, true));
                form.Show();

                Find<TextBox>(form, "nameTextBox").Text = "Device";
                Find<Button>(form, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Device", form.EditingTermTag.Description);
                Assert.Same(engine.NounType, form.EditingTermTag.Parent);
                // The new tag is registered and can be found by its own code.
                Assert.Same(form.EditingTermTag, engine.Term_TagFromCode(form.EditingTermTag.InternalCode));
            }
        }

        [Fact]
        public void TermTagFormRefusesACodeOfZeroOrOneAnotherTagHolds()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term_Tag device = engine.AddTerm_Tag("Device", engine.NounType, 102);
            using (TermTag form = new TermTag())
            {
                form.Init(new DataStore(engine, null), device, false);
                form.Show();
                // The code box counts only while this box is ticked.
                Find<CheckBox>(form, "checkBoxUseKmCode").Checked = true;
                NumericUpDown code = Find<NumericUpDown>(form, "kMCodeUpDown");

                // 0 and the 101 that Component holds are both refused, and the tag keeps 102 after
                // each try.
                foreach (int refused in new[] { 0, 101 })
                {
                    code.Value = refused;
                    Find<Button>(form, "okButton").PerformClick();
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.Equal(102, device.JC);
                }
                // A free code, 103, is accepted and written to JC.
                code.Value = 103;
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(103, device.JC);
            }
        }
    }
}
