/*
 * Checks the monthly usage reports for the current month. The full report comes back as a zip
 * holding a PDF and a .report entry. The company report names its PDF after the company. Month 13
 * yields no bytes and a failed file result. The class is in the "Usage statistics" collection, so
 * xUnit does not run it in parallel with other classes in that collection that write
 * Global.UserStatsManager.
 */
using Ionic.Zip;
using Quarinor.Authoring.Library.Errors;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Quarinor.Authoring.Library.WS.Tests
{
    /// <summary>
    /// The monthly usage reports of the service, over the usage statistics Global keeps.
    /// </summary>
    [Collection("Usage statistics")]
    public class PrivaraAPIReportTests
    {
        /// <summary>
        /// Month and year are read once, when the class loads, and every test asks for that month.
        /// </summary>
        private static readonly short Month = (short)DateTime.Now.Month;
        private static readonly long Year = DateTime.Now.Year;

        [Fact]
        public void ReportBytesAreTheArchiveOfTheMonthWithItsPdf()
        {
            // A login is registered first so that the month has data to report.
            Assert.True(Global.UserStatsManager.RegisterUserLogin("Ann", "u1", "Acme", "C1"));

            byte[] bytes = new PrivaraAPI().GetReportBytes(Year, Month);

            using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes)))
            {
                Assert.Contains(zip.Entries, entry => entry.FileName.EndsWith(".pdf"));
                Assert.Contains(zip.Entries, entry => entry.FileName.EndsWith(".report"));
            }
        }

        [Fact]
        public void CompanyReportBytesForACompany()
        {
            Global.UserStatsManager.RegisterUserLogin("Bob", "u2", "Other", "C2");

            byte[] bytes = new PrivaraAPI().GetCompanyReportBytes(Year, Month, "Other", "C2");

            using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes)))
            {
                Assert.Contains(zip.Entries, entry => entry.FileName.StartsWith("MonthlyCompanyReport_Other") && entry.FileName.EndsWith(".pdf"));
            }
        }

        [Fact]
        public void NoReportForAMonthOutOfRange()
        {
            PrivaraAPI api = new PrivaraAPI();

            // Month 13 is outside 1 to 12: the byte call answers null instead of throwing, and the
            // file call maps the same case to the report-not-found message.
            Assert.Null(api.GetReportBytes(Year, 13));
            RatOutput file = api.GetReportFile(Year, 13);
            Assert.False(file.Success);
            Assert.Equal(ErrorMessage.GetErrorMessage(ErrorCode.ReportNotGeneratedOrFileIsNotFound), file.ErrorMessage);
        }
    }
}
