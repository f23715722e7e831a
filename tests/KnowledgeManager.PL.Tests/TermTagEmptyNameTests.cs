/*
 * Checks that the TermTag form refuses a blank name and shows an error text on the name box. The
 * error is read through reflection from the ErrorProvider that KnowledgeManagerBaseForm keeps in a
 * private field.
 */
using System.Reflection;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.TermTags;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermTagEmptyNameTests : IClassFixture<XDisplay>
    {
        [Fact]
        public void TermTagFormRefusesAnEmptyNameWithItsText()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            using (TermTag form = new TermTag())
            {
                form.Init(new DataStore(engine, null), component, false);
                form.Show();

                TextBox name = (TextBox)form.Controls.Find("nameTextBox", true)[0];
                // Two spaces count as an empty name.
                name.Text = "  ";
                ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();

                // GetField on a derived type does not return a base class's private fields, so the
                // field is looked up on KnowledgeManagerBaseForm. Renaming errorProvider1 breaks
                // this lookup.
                ErrorProvider errors = (ErrorProvider)typeof(KnowledgeManagerBaseForm).GetField("errorProvider1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal("The name is required.", errors.GetError(name));
                // The dialog stays open and the tag keeps its old description.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Component", component.Description);
            }
        }
    }
}
