using System.Windows;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Statistics.WpfStatistics
{
    /// <summary>
    /// The conceptual model's statistics (the main window's dashboard) in a window of its own: 017's statistics
    /// screen hosted in WPF.
    /// </summary>
    public class StatisticWindow : Window
    {
        private readonly Statistics statistics;

        public StatisticWindow()
        {
            Title = Program.AssemblyTitle;
            Width = 800;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            statistics = new Statistics();
            Content = new WindowsFormsHost { Child = statistics };
        }

        public bool Init(DataStore dataStore)
        {
            return statistics.Init(dataStore);
        }
    }
}
