using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images
{
    /// <summary>
    /// A term's image added or changed in a window, opened by the thesaurus editor: the image
    /// pane with a picture picked, kept on OK.
    /// </summary>
    public class ImageContentWindow : Window
    {
        private readonly ImageUserControl imageUserControl = new ImageUserControl();

        public ImageContentWindow()
        {
            Width = 500;
            Height = 450;
            Button loadButton = new Button { Content = "Load...", Width = 80, Margin = new Thickness(0, 0, 5, 0) };
            Button okButton = new Button { Content = "OK", Width = 80, Margin = new Thickness(0, 0, 5, 0), IsDefault = true };
            Button cancelButton = new Button { Content = "Cancel", Width = 80, IsCancel = true };
            loadButton.Click += (sender, e) => imageUserControl.LoadImage();
            okButton.Click += (sender, e) => { imageUserControl.Save(); DialogResult = true; };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(5) };
            buttons.Children.Add(loadButton);
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(imageUserControl);
            Content = panel;
        }

        /// <summary>
        /// The element whose artifact the image was kept in (it may be another element of the term).
        /// </summary>
        public KE OriginalKEToDrawArtifactContent
        {
            get { return imageUserControl.originalKEToDrawArtifactContent; }
        }

        /// <summary>
        /// Shows the term's image; adding takes the image of the term's first element in the thesaurus.
        /// </summary>
        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewImage)
        {
            Title = selectedKE?.Term?.NormalizedNameFormat;
            return imageUserControl.Init(dataStore, selectedKE, addingNewImage, false);
        }
    }
}
