using System.Windows.Forms;
using Cake.DomainReuser;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The main window's panel swapping: an option is reloaded only when the panel shows another screen (or none).
    /// </summary>
    public class WinFormsUtilsTests
    {
        [Fact]
        public void AnOptionIsReloadedOnlyWhenThePanelShowsAnotherScreen()
        {
            using (Panel panel = new Panel())
            {
                Assert.True(panel.CanChangeOption(typeof(TextBox)));
                panel.Controls.Add(new TextBox());
                Assert.False(panel.CanChangeOption(typeof(TextBox)));
                Assert.True(panel.CanChangeOption(typeof(Label)));
            }
        }
    }
}
