using System.Text;
using System.Windows.Controls;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Content
{
    /// <summary>
    /// The content tab of an artifact's viewer: the content the artifact
    /// keeps, shown as text; read-only when the viewer is.
    /// </summary>
    public class ContentContainer : UserControl
    {
        private readonly TextBox contentTextBox = new TextBox
        {
            TextWrapping = System.Windows.TextWrapping.Wrap,
            AcceptsReturn = true,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public ContentContainer()
        {
            Content = contentTextBox;
        }

        public bool Init(Artifact artifact, bool isReadOnly)
        {
            contentTextBox.Text = artifact?.Snapshot != null ? Encoding.UTF8.GetString(artifact.Snapshot) : string.Empty;
            contentTextBox.IsReadOnly = isReadOnly;
            return true;
        }
    }
}
