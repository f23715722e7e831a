using System.Windows.Forms;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The suggestions grid's answer dialog: a suggestion approved with the reviewer's answer, one rejected.
    /// </summary>
    public class SuggestionsTests
    {
        [Fact]
        public void ApprovingTakesTheTypedAnswerAndRejectingNamesTheRejectedStatus()
        {
            using (SuggestionMessageForm form = new SuggestionMessageForm())
            {
                form.Init(true, 2);
                form.Show();
                Assert.Equal(DatagridResources.ContextMenuApprovedMenuItem, form.Controls.Find("ChangeStatusToTextBox", true)[0].Text);
                Assert.Equal("2", form.Controls.Find("NumberOfSuggestionTextBox", true)[0].Text);
                form.Controls.Find("MsgTextBox", true)[0].Text = "fits the domain";
                ((Button)form.Controls.Find("myAcceptButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("fits the domain", form.Message);
            }
            using (SuggestionMessageForm form = new SuggestionMessageForm())
            {
                form.Init(false, 1);
                form.Show();
                Assert.Equal(DatagridResources.ContextMenuRejectSuggestionMenuItem, form.Text);
                Assert.Equal(DatagridResources.ContextMenuRejectedMenuItem, form.Controls.Find("ChangeStatusToTextBox", true)[0].Text);
                ((Button)form.Controls.Find("myCancelButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
