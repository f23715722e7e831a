using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.About
{
    /// <summary>
    /// The program's About window, which the connection window opens: the title, version, description and
    /// copyright of the program.
    /// </summary>
    public class About : Window
    {
        public About()
        {
            Title = Program.AssemblyTitle;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = Program.AssemblyProduct, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = Program.AssemblyVersion.ToString() });
            panel.Children.Add(new TextBlock { Text = Program.AssemblyDescription });
            panel.Children.Add(new TextBlock { Text = Program.AssemblyCopyright });
            Content = panel;
        }
    }
}
