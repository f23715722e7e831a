/*
 * Starts the program: it makes sure license settings are stored, then opens a license borrowing
 * window for a fixed list of license levels. With no stored settings, a selection window is given
 * a new LicenseInfo, and the info is saved only if that window returns true. Stored settings are
 * then read back and passed as a string to the borrowing window. If settings are still absent, an
 * information message is shown instead.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Privara.Settings;

using Privara.Licensing.PrivaraLicenses;
using Privara.Licensing.UI;
using Privara.Licensing.UI.LicenseBorrowing;
using Privara.Licensing.UI.LicenseSelection;

using DalleRel.Properties;

namespace DalleRel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseInfo userLicenseInfo = new LicenseInfo();

            if (!BasicLicenseInfoXmlConfigurationFile.HasUserSettings())
            {
                LicenseSelectionWindow selectionWindow = new LicenseSelectionWindow();
                selectionWindow.Init(userLicenseInfo, false);

                bool? ok = selectionWindow.ShowDialog();
                // A null or false result skips saving, so closing the selection window leads to
                // the message below.
                if (ok.HasValue && ok.Value)
                {
                    BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(userLicenseInfo);
                }
            }

            // Checked again because the selection step may have just created the settings.
            if (BasicLicenseInfoXmlConfigurationFile.HasUserSettings())
            {
                // Loads the saved values into userLicenseInfo, so it also covers settings that
                // existed before this run.
                BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref userLicenseInfo);

                ObservableCollection<LicenseLevel> allLicenses = new ObservableCollection<LicenseLevel>();
                allLicenses.Add(Licenses.RqsServerLicense);
                allLicenses.Add(Licenses.CorrectnessQuarinorLicense);
                allLicenses.Add(Licenses.FullQuarinorLicense);
                allLicenses.Add(Licenses.CorrectnessRatLicense);
                allLicenses.Add(Licenses.FullRatLicense);
                allLicenses.Add(Licenses.CorrectnessDoorsRatLicense);
                allLicenses.Add(Licenses.FullDoorsRatLicense);
                allLicenses.Add(Licenses.CorrectnessIntegrityRatLicense);
                allLicenses.Add(Licenses.FullIntegrityRatLicense);
                allLicenses.Add(Licenses.CorrectnessRatWsLicense);
                allLicenses.Add(Licenses.FullRatWsLicense);
                allLicenses.Add(Licenses.TrayRatLicense);
                allLicenses.Add(Licenses.RqsSynchroniserLicense);
                allLicenses.Add(Licenses.KnowledgeManagerLicense);
                allLicenses.Add(Licenses.SemanticIndexerLicense);
                allLicenses.Add(Licenses.CakeDevelopmentLicense);
                allLicenses.Add(Licenses.DbMigratorLicense);

                // The borrowing window gets the license info as this string, not as the object.
                string userLicenseInfoCode = userLicenseInfo.ToString();
                bool isServer = false;

                LicenseBorrowingWindow borrowingWindow = new LicenseBorrowingWindow();
                borrowingWindow.Init(allLicenses, userLicenseInfoCode, isServer);
                // The result is ignored; Main returns once the window closes.
                borrowingWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(Resources.LICENSE_CONFIG_NOT_FOUND_MSG, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
