using System.Windows.Forms;
using Privara.Licensing;
using Localizer = Cake.DomainReuser.Properties.Resources;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The connection window's licence test: the stored licence source is set and the program's licence level checked
    /// out once, and the user told whether it was granted.
    /// </summary>
    internal static class TestLicenseUtils
    {
        public static void TestLicense_KM()
        {
            if (!Privara.Settings.BasicLicenseInfoXmlConfigurationFile.HasSettings)
            {
                MessageBox.Show(Localizer.LICENSE_TEST_LICENSE_CONFIG_NOT_FOUND_ERROR, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
            Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);
            if (!FeatureManager.SetLicenseSource(lic))
            {
                MessageBox.Show(Localizer.LICENSE_TEST_UNABLE_TO_SET_CONFIG_ERROR, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (FeatureManager featureManager = FeatureManager.CreateNew())
            {
                try
                {
                    featureManager.Lock(Program.LLevel.Key);
                    MessageBox.Show(Localizer.LICENSE_TEST_OK, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (LicenseException ex)
                {
                    MessageBox.Show(Localizer.LICENSE_TEST_FAIL + "\n" + ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
