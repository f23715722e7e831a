/*
 * Drives the question dialog and the new-column view model by finding controls by name and
 * clicking them or reading their text. The question form needs a data store before it takes the
 * texts passed to Init.
 */
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.NewColumnWindow;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class FormsTests : IClassFixture<XDisplay>
    {
        /// <summary>
        /// A session engine with one term tag, wrapped in a data store, is all the forms' Init
        /// needs.
        /// </summary>
        private static DataStore NewDataStore()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm_Tag("Component", engine.NounType, 101);
            return new DataStore(engine, null);
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match. A name that is not
            // found leaves an empty array, and indexing it throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void QuestionFormAsksAndAnswersYesNoOrCancel()
        {
            using (QuestionForm form = new QuestionForm())
            {
                // Init puts the question and the button texts on the named controls and returns
                // true.
                Assert.True(form.Init(NewDataStore(), "Save the term tag?", "Save", "Discard"));
                Assert.Equal("Save the term tag?", Find<Label>(form, "questionLabel").Text);
                Assert.Equal("Discard", Find<Button>(form, "secondButton").Text);
                // The form is shown first, because Button.PerformClick raises Click only on a
                // control that can be selected.
                form.Show();

                // Each button sets its own DialogResult: the first button Yes, the second No,
                // cancel Cancel.
                Find<Button>(form, "firstButton").PerformClick();
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                Find<Button>(form, "secondButton").PerformClick();
                Assert.Equal(DialogResult.No, form.DialogResult);
                Find<Button>(form, "cancelButton").PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void QuestionFormWithoutEngineKeepsItsDesignerTexts()
        {
            using (QuestionForm form = new QuestionForm())
            {
                string before = Find<Button>(form, "firstButton").Text;
                // Without a data store Init returns false and the buttons keep their designer
                // text.
                Assert.False(form.Init(null, "Save?", "Save", "Discard"));
                Assert.Equal(before, Find<Button>(form, "firstButton").Text);
            }
        }

        [Fact]
        public void NewColumnRefusesABlankName()
        {
            // A name of spaces only counts as blank: IsValid fails and the indexer returns the
            // empty-name error.
            NewColumnViewModel viewModel = new NewColumnViewModel { ColumnName = "   " };
            Assert.False(viewModel.IsValid());
            Assert.Equal(NewColumnResources.EMPTY_NAME_ERROR, viewModel["ColumnName"]);

            viewModel.ColumnName = "Weight";
            Assert.True(viewModel.IsValid());
        }
    }
}
