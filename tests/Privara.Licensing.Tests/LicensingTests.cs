/*
 * Tests saving and reading the license source, reading under another configuration name, and
 * settings kept per scope. Every test class instance makes its own folder under the temp path and
 * points the user settings there. Dispose deletes that folder and everything in it. Each test
 * therefore starts with no user settings file.
 */
using System;
using System.IO;
using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;
using Privara.Settings;
using Xunit;

// The settings files are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Privara.Licensing.Tests
{
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique, and xUnit builds a new instance for each test, so no
        /// test sees another's file.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "privara-licensing-tests-" + Guid.NewGuid().ToString("N"));

        public LicensingTests()
        {
            // The user's settings file lives under the application data folder, which follows XDG_CONFIG_HOME here.
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        public void Dispose()
        {
            Directory.Delete(home, true);
        }

        [Fact]
        public void LicenseSourceIsSavedAndReadBack()
        {
            // No user settings exist until SaveLicenseInfo writes them.
            Assert.False(BasicLicenseInfoXmlConfigurationFile.HasUserSettings());

            LicenseInfo saved = new LicenseInfo { UseServer = true, ServerName = "127.0.0.1", Port = "27000", SelectedLevelKey = Licenses.FullRatLicense.Key };
            BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(saved);

            Assert.True(BasicLicenseInfoXmlConfigurationFile.HasUserSettings());
            Assert.True(BasicLicenseInfoXmlConfigurationFile.HasSettings);

            LicenseInfo read = new LicenseInfo();
            BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref read);

            // A server source prints as the port, then "@", then the server name.
            Assert.Equal("27000@127.0.0.1", read.ToString());
            Assert.False(read.UseFile);
            // The saved key maps back to exactly one license in AllLicenses.
            Assert.Equal(Licenses.FullRatLicense, Assert.Single(Licenses.AllLicenses, l => l.Key == read.SelectedLevelKey));
        }

        [Fact]
        public void NamedConfigurationFileIsReadOnItsOwn()
        {
            BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(new LicenseInfo { UseFile = true, LicenseFolderPath = "/opt/licenses" });

            LicenseInfo read = null;
            // A null reference gets a new LicenseInfo. Reading under another configuration name
            // ignores the file saved above, so every value comes back empty.
            BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref read, "Quarinor.Authoring.Library.Client.Excel");

            Assert.Equal(string.Empty, read.ToString());
            Assert.Equal(string.Empty, read.SelectedLevelKey);
        }

        [Fact]
        public void SettingsAreKeptPerScope()
        {
            BaseXmlConfigurationFile.Open(true);
            BaseXmlConfigurationFile.WriteSetting("_Privara.KmHideDateWarning", "2030-01-01", true);
            BaseXmlConfigurationFile.Save();
            BaseXmlConfigurationFile.Close();

            BaseXmlConfigurationFile.Open(true);
            // A value written in one scope is read back there, while the other scope returns the
            // default passed in.
            Assert.Equal("2030-01-01", BaseXmlConfigurationFile.GetSetting("_Privara.KmHideDateWarning", string.Empty, true));
            Assert.Equal("none", BaseXmlConfigurationFile.GetSetting("_Privara.KmHideDateWarning", "none", false));
            BaseXmlConfigurationFile.Close();

            BaseXmlConfigurationFile.Open(false);
            // Writing to a scope the file was not opened for throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => BaseXmlConfigurationFile.WriteSetting("key", "value", true));
            BaseXmlConfigurationFile.Close();
        }
    }
}
