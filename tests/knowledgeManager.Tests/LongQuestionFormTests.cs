/*
 * Checks that the long question dialog shows the whole question in its text box and that the
 * first, second and cancel buttons set Yes, No and Cancel. The form is shown first because
 * PerformClick raises the click only on a visible control.
 */
using System.Windows.Forms;
using Cake.DomainReuser;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The long question dialog: the question shown in full, and each button giving its answer.
    /// </summary>
    public class LongQuestionFormTests
    {
        [Fact]
        public void EachButtonGivesItsAnswer()
        {
            using (LongQuestionForm form = new LongQuestionForm())
            {
                Assert.True(form.Init("Save the changes before closing?"));
                form.Show();
                Assert.Equal("Save the changes before closing?", form.Controls.Find("questionTextBox", true)[0].Text);

                ((Button)form.Controls.Find("secondButton", true)[0]).PerformClick();
                // The form stays open here, so each later click sets the result again.
                Assert.Equal(DialogResult.No, form.DialogResult);
                ((Button)form.Controls.Find("firstButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                ((Button)form.Controls.Find("cancelButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
