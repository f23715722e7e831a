using System.Drawing;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.NewColumnWindow;
using KnowledgeManager.PL.Properties;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class FormsTests : IClassFixture<XDisplay>
    {
        private static DataStore NewDataStore()
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm_Tag("Component", engine.NounType, 101);
            return new DataStore(engine, null);
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void QuestionFormAsksAndAnswersYesNoOrCancel()
        {
            using (QuestionForm form = new QuestionForm())
            {
                Assert.True(form.Init(NewDataStore(), "Save the term tag?", "Save", "Discard"));
                Assert.Equal("Save the term tag?", Find<Label>(form, "questionLabel").Text);
                Assert.Equal("Discard", Find<Button>(form, "secondButton").Text);
                form.Show();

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
                Assert.False(form.Init(null, "Save?", "Save", "Discard"));
                Assert.Equal(before, Find<Button>(form, "firstButton").Text);
            }
        }

        [Fact]
        public void SelectorKeepsGridAndLabelGapsWhenTheBoxGrows()
        {
            using (Selector form = new Selector())
            {
                GroupBox box = new GroupBox { Height = 300 };
                DataGridView grid = new DataGridView { Location = new Point(0, 20), Height = 250 };
                Label label = new Label { Location = new Point(5, 270) };

                form.Load(box, grid, label);
                box.Height = 400;
                form.Resize(box, grid, label);

                Assert.Equal(new Point(5, 370), label.Location);
                Assert.Equal(350, grid.Height);
            }
        }

        [Fact]
        public void CodeCheckRefusesZeroAndACodeAnotherTagHolds()
        {
            DataStore dataStore = NewDataStore();
            Term_Tag component = dataStore.Engine.Term_TagFromJC(101);
            using (Editor form = new Editor())
            using (NumericUpDown code = new NumericUpDown { Maximum = 1000 })
            {
                form.Init(dataStore);

                code.Value = 0;
                Assert.False(form.Check(code, null));
                Assert.Equal(Resources.KMCODE_ZERO_ERROR, form.Error(code));

                code.Value = 101;
                Assert.False(form.Check(code, null));
                Assert.True(form.Check(code, component));
                Assert.Equal(string.Empty, form.Error(code));

                code.Value = 0;
                Assert.True(form.Check(code, null, false));
            }
        }

        [Fact]
        public void HidingTheFilterGivesItsRoomToTheList()
        {
            using (Lister list = new Lister())
            {
                list.Filter.SetBounds(0, 0, 200, 60);
                list.Main.SetBounds(0, 70, 200, 100);

                list.ExpandOrCollapseFilter();
                Assert.False(list.FilterShown);
                Assert.Equal(new Rectangle(0, 0, 200, 170), list.Main.Bounds);

                list.ExpandOrCollapseFilter();
                Assert.True(list.FilterShown);
                Assert.Equal(new Rectangle(0, 70, 200, 100), list.Main.Bounds);
            }
        }

        [Fact]
        public void NewColumnRefusesABlankName()
        {
            NewColumnViewModel viewModel = new NewColumnViewModel { ColumnName = "   " };
            Assert.False(viewModel.IsValid());
            Assert.Equal(NewColumnResources.EMPTY_NAME_ERROR, viewModel["ColumnName"]);

            viewModel.ColumnName = "Weight";
            Assert.True(viewModel.IsValid());
        }

        private class Selector : CakeElementSelectorForm
        {
            public void Load(GroupBox box, DataGridView grid, Label label)
            {
                LoadDefaultDataGridViewHeightAndNumEntitiesLabelPosition(box, grid, label);
            }

            public void Resize(GroupBox box, DataGridView grid, Label label)
            {
                ResizeDataGridViewAndRelocateNumEntitiesLabelPosition(box, grid, label);
            }
        }

        private class Editor : KnowledgeManagerBaseForm
        {
            public bool Check(NumericUpDown code, CAKEElement element, bool useCode = true)
            {
                return ValidateControlJC(useCode, code, errorProvider1, element);
            }

            public string Error(Control control)
            {
                return errorProvider1.GetError(control);
            }
        }

        private class Lister : KnowledgeManagerBaseUserControl
        {
            public readonly Panel Filter = new Panel();
            public readonly Panel Main = new Panel();

            public Lister()
            {
                Controls.Add(Filter);
                Controls.Add(Main);
                CanHideFilter = true;
                FilterControl = Filter;
                MainControl = Main;
                originalExpandibleAnchor = Main.Anchor;
                Visible = true;
            }
        }
    }
}
