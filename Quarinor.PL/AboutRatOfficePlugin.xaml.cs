using System.Linq;
using System.Reflection;
using System.Windows;
using Privara.Licensing.UI;

namespace Quarinor.PL
{
    /// <summary>
    /// About the RAT Office plugin: the add-in's name and version, the licence level it runs
    /// with, and the assemblies it references with their versions.
    /// </summary>
    public partial class AboutRatOfficePlugin : Window
    {
        public AboutRatOfficePlugin()
        {
            InitializeComponent();
        }

        public void Init(LicenseLevel licenseLevel, Assembly plugin)
        {
            AssemblyName name = plugin.GetName();
            txtProduct.Text = name.Name;
            txtVersion.Text = "Version " + name.Version;
            txtLicense.Text = "Licence: " + (licenseLevel != null ? licenseLevel.Description : "none");
            lstAssemblies.ItemsSource = plugin.GetReferencedAssemblies().OrderBy(reference => reference.Name)
                .Select(reference => reference.Name + " " + reference.Version).ToList();
        }
    }
}
