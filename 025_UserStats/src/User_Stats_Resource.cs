using System.Drawing;
using System.IO;
using System.Reflection;

namespace User.Stats
{
    /// <summary>
    /// The resources of User.Stats: the usage database template, the monthly report templates
    /// (value XML and XSLT to XSL-FO) and the report images, embedded from Resources/.
    /// </summary>
    internal static class User_Stats_Resource
    {
        private static Stream Open(string name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("User.Stats.Resources." + name);
        }

        private static string GetString(string name)
        {
            using (StreamReader reader = new StreamReader(Open(name)))
            {
                return reader.ReadToEnd();
            }
        }

        private static Bitmap GetBitmap(string name)
        {
            using (Stream stream = Open(name))
            {
                return new Bitmap(new Bitmap(stream));
            }
        }

        /// <summary>
        /// The empty usage database (version One) written when there is neither a working database
        /// nor a backup.
        /// </summary>
        internal static byte[] User_Stats_Templates
        {
            get
            {
                using (Stream stream = Open("UserStats.mdb"))
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }

        /// <summary>
        /// Value XML of the report of all users: {0} year, {1} month, {2} rows, {3} logins, {4} users.
        /// </summary>
        internal static string MONTHLYReportPDFTemplate
        {
            get { return GetString("MONTHLYReportPDFTemplate.xml"); }
        }

        internal static string MONTHLYbyUserReportPDFTemplate
        {
            get { return GetString("MONTHLYbyUserReportPDFTemplate.xslt"); }
        }

        /// <summary>
        /// Value XML of a company's report: {0} year, {1} month, {2} company, {3} rows, {4} logins,
        /// {5} users.
        /// </summary>
        internal static string MONTHLYCOMPANYReportPDFTemplate
        {
            get { return GetString("MONTHLYCOMPANYReportPDFTemplate.xml"); }
        }

        internal static string MONTHLYCompanyReportPDFTemplate1
        {
            get { return GetString("MONTHLYCompanyReportPDFTemplate1.xslt"); }
        }

        internal static Bitmap wqe
        {
            get { return GetBitmap("wqe.png"); }
        }

        internal static Bitmap VertLine
        {
            get { return GetBitmap("VertLine.png"); }
        }

        internal static Bitmap HorizLine
        {
            get { return GetBitmap("HorizLine.png"); }
        }

        internal static Bitmap background
        {
            get { return GetBitmap("background.png"); }
        }
    }
}
