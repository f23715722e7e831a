// Oslc.Km.Parsers.Sql: the SQL parser's configuration editor: the SQL commands a
// database source runs, edited as text and saved to the file the connection pages keep.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;

namespace Oslc.Km.Parsers.Sql
{
    public class OslcKmParsersSql : Window
    {
        private const string SqlFileFilter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";

        private readonly Image bannerImage = new Image { Height = 48, HorizontalAlignment = HorizontalAlignment.Left };
        private readonly Border banner = new Border();
        private readonly TextBox commandsTextBox = new TextBox { AcceptsReturn = true, AcceptsTab = true, Margin = new Thickness(8), FontFamily = new FontFamily("Consolas"), VerticalScrollBarVisibility = ScrollBarVisibility.Auto, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
        private readonly Button okButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
        private readonly Button cancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
        private string filePath;

        public OslcKmParsersSql()
        {
            Title = "SQL";
            Width = 640;
            Height = 480;
            banner.Child = bannerImage;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(banner, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(banner);
            panel.Children.Add(buttons);
            panel.Children.Add(commandsTextBox);
            Content = panel;
            okButton.Click += (sender, e) => Accept();
        }

        /// <summary>
        /// The file the accepted commands were saved to; null until the user accepts.
        /// </summary>
        public string GeneratedFilePath { get; private set; }

        /// <summary>
        /// Starts with no commands; accepting asks where to save them.
        /// </summary>
        public void Init(ImageSource bannerBackgroundImage, ImageSource bannerImage)
        {
            Init(null, bannerBackgroundImage, bannerImage);
        }

        /// <summary>
        /// Opens the commands of the file given (none when it does not exist); accepting saves them back to it.
        /// </summary>
        public void Init(string sqlFilePath, ImageSource bannerBackgroundImage, ImageSource bannerImage)
        {
            banner.Background = bannerBackgroundImage == null ? null : new ImageBrush(bannerBackgroundImage);
            this.bannerImage.Source = bannerImage;
            filePath = sqlFilePath;
            commandsTextBox.Text = !string.IsNullOrWhiteSpace(sqlFilePath) && File.Exists(sqlFilePath) ? File.ReadAllText(sqlFilePath) : string.Empty;
        }

        private void Accept()
        {
            string path = filePath;
            if (string.IsNullOrWhiteSpace(path))
            {
                SaveFileDialog dialog = new SaveFileDialog { Filter = SqlFileFilter, FileName = "commands.sql" };
                if (dialog.ShowDialog(this) != true)
                {
                    return;
                }
                path = dialog.FileName;
            }
            File.WriteAllText(path, commandsTextBox.Text);
            GeneratedFilePath = path;
            DialogResult = true;
        }
    }
}
