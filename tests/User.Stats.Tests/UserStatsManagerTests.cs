using Ionic.Zip;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using User.Stats.UTILS;
using Xunit;

namespace User.Stats.Tests
{
    /// <summary>
    /// The usage statistics through UserStatsManager on a fresh database in the test folder.
    /// </summary>
    public class UserStatsManagerTests : IDisposable
    {
        private static readonly short Month = (short)DateTime.Now.Month;
        private static readonly long Year = DateTime.Now.Year;

        public UserStatsManagerTests()
        {
            if (Directory.Exists(SHARED.MyCommonData))
            {
                Directory.Delete(SHARED.MyCommonData, true);
            }
        }

        public void Dispose()
        {
            Directory.Delete(SHARED.MyCommonData, true);
        }

        private static UserStatsManager NewManager()
        {
            UserStatsManager manager = new UserStatsManager(out bool ok, out string message);
            Assert.True(ok, message);
            return manager;
        }

        /// <summary>
        /// The value XML kept in the password-protected ".report" archive inside the report archive.
        /// </summary>
        private static XElement ReportData(string archive)
        {
            string guid = Regex.Match(Path.GetFileName(archive), @"\((.*)\)\.zip$").Groups[1].Value;

            using (ZipFile outer = ZipFile.Read(archive))
            {
                Assert.Single(outer.Entries, entry => entry.FileName.EndsWith(".pdf"));
                MemoryStream inner = new MemoryStream();
                outer.Entries.Single(entry => entry.FileName.EndsWith(".report")).Extract(inner);
                inner.Position = 0;

                using (ZipFile report = ZipFile.Read(inner))
                using (MemoryStream data = new MemoryStream())
                {
                    report.Password = SHARED.CipherString(guid);
                    report.Entries.Single(entry => entry.FileName.EndsWith("data.xml")).Extract(data);
                    return XElement.Parse(System.Text.Encoding.UTF8.GetString(data.ToArray()).TrimStart('\uFEFF'));
                }
            }
        }

        [Fact]
        public void MonthlyReportCountsTheLoginsAndUsersRegistered()
        {
            using (UserStatsManager manager = NewManager())
            {
                Assert.True(manager.RegisterUserLogin("Ann", "u1", "Acme", "C1"));
                Assert.True(manager.RegisterUserLogin("Ann", "u1", "Acme", "C1"));
                Assert.True(manager.RegisterUserLogin("Bob", "u2", "Other", "C2"));

                string archive = manager.GenerateReport(Month, Year);

                XElement data = ReportData(archive);
                Assert.Equal("3", data.Element("LOGINS").Value);
                Assert.Equal("2", data.Element("USERS").Value);
                XElement ann = data.Descendants("MonthlyUsersReportDataTable").Single(row => row.Element("USERUserName").Value == "Ann");
                Assert.Equal("2", ann.Element("LOGINCount").Value);
                Assert.Equal("Acme", ann.Element("COMPANYName").Value);
            }
        }

        [Fact]
        public void CompanyReportHoldsOnlyThatCompanyWithItsReportActions()
        {
            using (UserStatsManager manager = NewManager())
            {
                manager.RegisterUserLogin("Ann", "u1", "Acme", "C1");
                manager.RegisterUserLogin("Bob", "u2", "Other", "C2");
                Assert.True(manager.RegisterQUARINORReport("Ann", "u1", "Acme", "C1"));
                Assert.True(manager.RegisterQUARINORReport("Ann", "u1", "Acme", "C1"));

                XElement data = ReportData(manager.GenerateReport(Month, Year, "C1", "Acme"));

                XElement row = Assert.Single(data.Descendants("MonthlyCompanyReportDataTable"));
                Assert.Equal("Ann", row.Element("USERUserName").Value);
                Assert.Equal("2", row.Element("CountOfActionForLogin").Value);
                Assert.Equal("Acme", data.Element("COMPANY").Value);
            }
        }

        [Fact]
        public void RenamedCompanyAndUserKeepTheirCodes()
        {
            using (UserStatsManager manager = NewManager())
            {
                manager.RegisterUserLogin("Ann", "u1", "Acme", "C1");
                manager.RegisterUserLogin("Ann Lee", "u1", "Acme Ltd", "C1");

                XElement row = Assert.Single(ReportData(manager.GenerateReport(Month, Year)).Descendants("MonthlyUsersReportDataTable"));
                Assert.Equal("Ann Lee", row.Element("USERUserName").Value);
                Assert.Equal("Acme Ltd", row.Element("COMPANYName").Value);
                Assert.Equal("2", row.Element("LOGINCount").Value);
            }
        }

        [Fact]
        public void BlankUserInformationIsNotRegistered()
        {
            using (UserStatsManager manager = NewManager())
            {
                Assert.False(manager.RegisterUserLogin("Ann", " ", "Acme", "C1"));
                Assert.False(manager.RegisterQUARINORReport("Ann", "u1", "Acme", null));
            }
        }

        [Fact]
        public void NoReportForAMonthOutOfRangeOrACompanyWithoutCode()
        {
            using (UserStatsManager manager = NewManager())
            {
                Assert.Null(manager.GenerateReport(13, Year));
                Assert.Null(manager.GenerateReport(Month, Year, "", "Acme"));
            }
        }

        /// <summary>
        /// The database entry of the backup archive opens only with the database password.
        /// </summary>
        private static void AssertBackupEncrypted()
        {
            using (ZipFile zip = ZipFile.Read(SHARED.BackupsPath))
            {
                ZipEntry entry = Assert.Single(zip.Entries);
                Assert.Equal(SHARED.SECUREDBNAME, entry.FileName);
                Assert.Throws<BadPasswordException>(() => entry.Extract(new MemoryStream()));
                MemoryStream db = new MemoryStream();
                entry.ExtractWithPassword(db, SHARED.CipheredDBPassword);
                Assert.NotEqual(0, db.Length);
            }
        }

        [Fact]
        public void BackupArchiveKeepsTheDatabaseEncrypted()
        {
            // Written when the manager is disposed.
            using (UserStatsManager manager = NewManager())
            {
                manager.RegisterUserLogin("Ann", "u1", "Acme", "C1");
            }
            AssertBackupEncrypted();

            // Written again at start when the working database is newer than the archive.
            File.SetLastWriteTime(SHARED.BackupsPath, DateTime.Now.AddHours(-1));
            using (UserStatsManager manager = NewManager())
            {
                Assert.True(File.GetLastWriteTime(SHARED.BackupsPath) > DateTime.Now.AddMinutes(-5));
                AssertBackupEncrypted();
            }
        }

        [Fact]
        public void DatabaseComesBackFromItsBackupArchive()
        {
            using (UserStatsManager manager = NewManager())
            {
                manager.RegisterUserLogin("Ann", "u1", "Acme", "C1");
            }

            File.Delete(Path.Combine(SHARED.Current_Path, SHARED.SECUREDBNAME));
            Assert.True(File.Exists(SHARED.BackupsPath));

            using (UserStatsManager manager = NewManager())
            {
                manager.RegisterUserLogin("Ann", "u1", "Acme", "C1");
                XElement row = Assert.Single(ReportData(manager.GenerateReport(Month, Year)).Descendants("MonthlyUsersReportDataTable"));
                Assert.Equal("2", row.Element("LOGINCount").Value);
            }
        }
    }
}
