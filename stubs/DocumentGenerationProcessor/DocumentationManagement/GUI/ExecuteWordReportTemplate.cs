// Stand-in for the documentation generation processor's window that runs a Word report template over artifacts:
// it lists the artifacts it was given; no report is generated.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace Document.Generation.Processor.DocumentationManagement.GUI
{
    public class ExecuteWordReportTemplate : Window
    {
        private readonly ListBox artifactsListBox = new ListBox { Margin = new Thickness(5) };

        public ExecuteWordReportTemplate()
        {
            Title = "Word report";
            Width = 400;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = artifactsListBox;
        }

        /// <summary>
        /// The artifacts the report is for (none when null).
        /// </summary>
        public void Init(List<Artifact> artifacts)
        {
            artifactsListBox.ItemsSource = artifacts != null ? artifacts.Where(a => a != null).Select(a => a.Name).ToList() : new List<string>();
        }
    }
}
