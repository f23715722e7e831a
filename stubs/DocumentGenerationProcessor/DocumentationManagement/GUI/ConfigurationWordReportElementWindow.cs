// Stand-in for the documentation generation processor's window that manages the Word report templates: an empty
// window; no templates are kept here.
using System.Windows;

namespace Document.Generation.Processor.DocumentationManagement.GUI
{
    public class ConfigurationWordReportElementWindow : Window
    {
        public ConfigurationWordReportElementWindow()
        {
            Title = "Word report templates";
            Width = 400;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public void Init()
        {
        }
    }
}
