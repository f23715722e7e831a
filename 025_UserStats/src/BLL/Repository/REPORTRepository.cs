/*
 * Builds password-protected monthly PDF reports. A generator queries the report rows, sums login
 * counts and counts named users, and formats these into a value XML template. An XSLT stylesheet
 * then turns that value XML into the document that Fonet renders as a PDF. SaveReport writes the
 * result into a GUID-named folder under the shared reports path. It bundles a protected PDF plus
 * the raw value XML into a password zip, renames that zip to a .report file inside the folder, and
 * adds an unprotected PDF. The folder is then zipped again, and the path of that outer zip is
 * returned, or null on any early exit.
 */
using Fonet;
using Fonet.Render.Pdf;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Xsl;
using User.Stats.BLL.Repository.Base;
using User.Stats.DAL.DataSet;
using User.Stats.DAL.Enums;

namespace User.Stats.BLL.Repository
{
    public class REPORTRepository : BaseRepository
    {
        //CONSTANTS
        private const string REPORT                         = ".report";
        /// <summary>
        /// The password-zipped bundle is renamed by replacing this ".zip" text with REPORT once it
        /// is moved into the report folder.
        /// </summary>
        private const string ZIP                            = ".zip";
        /// <summary>
        /// Appended to the GUID before ciphering, so the PDF user password differs from the zip
        /// password made from the same GUID.
        /// </summary>
        private const string PDF                            = "-pdf";

        private const string MONTHLY_ByCompany_REPORT       = "MonthlyReportByCompany";
        /// <summary>
        /// The company name fills {0}; for example, abc gives MonthlyCompanyReport_abc.
        /// </summary>
        private const string MONTHLY_COMPANY_REPORT         = "MonthlyCompanyReport_{0}";
        private const string MONTHLY_ByUser_REPORT          = "MonthlyReportByUser";


        //TableAdapters
        private DAL.TableAdapters.ReportDataTableTableAdapters _adapter;

        public REPORTRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }

        /// <summary>
        /// Lazily creates the adapter, then rebinds it on each call to the manager's connection,
        /// reopened if closed. A timeout of 0 means no command time limit.
        /// </summary>
        internal DAL.TableAdapters.ReportDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.ReportDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);

            return _adapter;
        }


        /// <summary>
        /// Returns the outer zip path, or null when the query fails or SaveReport bails out.
        /// Exceptions raised after the query, in templating, the transform or file work, are not
        /// caught and reach the caller.
        /// </summary>
        internal string GenerateMonthlyReport(long year, MONTHS month)
        {
            string result = null;

            DAL.DataSet.REPORTSDataSet.MonthlyUsersReportDataTableDataTable monthlyData = null;
            
            try
            {
                monthlyData = GetTableAdpater().GetMonthlyUsersReport(year, month);
            }
            catch (Exception)
            {
                // On a query failure, monthlyData stays null and the method returns null without
                // touching the file system.
                monthlyData = null;
            }
            
            if (monthlyData != null)
            {
                long        LOGINRecordsFound   = 0;
                long        usersFound          = 0;

                // Example: three rows with LOGINCount 3, null and 5, all with user names, give
                // LOGINRecordsFound 8 and usersFound 3. A row with a null user name adds its count
                // but is not counted as a user.
                foreach (DAL.DataSet.REPORTSDataSet.MonthlyUsersReportDataTableRow row in monthlyData.Rows)
                {
                    if (!row.IsLOGINCountNull())
                    {
                        LOGINRecordsFound += row.LOGINCount;
                    }

                    if (!row.IsUSERUserNameNull())
                    {
                        usersFound++;
                    }
                }

                // The template takes {0} year, {1} month name, {2} the table's ToString text, {3}
                // total logins and {4} user count. Any literal brace in the template must be
                // doubled, or string.Format throws.
                string xmlReportStringValue = string.Format(User_Stats_Resource.MONTHLYReportPDFTemplate,
                                                             year,
                                                             month.ToString(),
                                                             monthlyData.ToString(),
                                                             LOGINRecordsFound,
                                                             usersFound
                                                            );
                string xmlReportString        = string.Empty;

                #region VALUEXML TO FINALXML

                    // The value XML is passed through the by-user stylesheet. Each XmlReader is
                    // forward-only and read once here.
                    using (StringReader xsltSR    = new StringReader(User_Stats_Resource.MONTHLYbyUserReportPDFTemplate))
                    using (StringReader valueXMLSR = new StringReader(xmlReportStringValue))
                    using (XmlReader xsltReader   = XmlReader.Create(xsltSR))
                    using (XmlReader valueReader  = XmlReader.Create(valueXMLSR))
                    {
                        XslCompiledTransform myXslTrans = new XslCompiledTransform();
                        // Loading compiles the stylesheet, so a malformed stylesheet resource
                        // throws at this point.
                        myXslTrans.Load(xsltReader);

                        using (StringWriter resultado = new StringWriter())
                        using (XmlWriter writer       = XmlWriter.Create(resultado, myXslTrans.OutputSettings))
                        {
                            myXslTrans.Transform(valueReader, writer);
                            xmlReportString = resultado.ToString();
                        }
                    }

                #endregion

                // The final XML is rendered into the PDF, while the value XML is stored beside it
                // in the password zip.
                result          = SaveReport(MONTHLY_ByUser_REPORT, year, month, xmlReportString, xmlReportStringValue);
            }


            return result;
        }

        /// <summary>
        /// Same flow as GenerateMonthlyReport, but filtered by company code and with the company
        /// name in the output file and template.
        /// </summary>
        internal string GenerateMonthlycompanyReport(long year, MONTHS month, string companyCode, string companyName)
        {
            string result = null;

            DAL.DataSet.REPORTSDataSet.MonthlyCompanyReportDataTableDataTable monthlyData = null;
            
            try
            {
                // The company code selects the rows, while the name is used only for display and
                // the file name.
                monthlyData = GetTableAdpater().GetMonthlyCompanyReport(year, month, companyCode);
            }
            catch (Exception)
            {
                monthlyData = null;
            }

            if (monthlyData != null)
            {
                long LOGINRecordsFound = 0;
                long usersFound = 0;

                foreach (DAL.DataSet.REPORTSDataSet.MonthlyCompanyReportDataTableRow row in monthlyData.Rows)
                {
                    if (!row.IsLOGINCountNull())
                    {
                        LOGINRecordsFound += row.LOGINCount;
                    }

                    if (!row.IsUSERUserNameNull())
                    {
                        usersFound++;
                    }
                }

                // companyName fills {2}, shifting the table text, logins and users to {3} through
                // {5}. It is inserted as raw text without XML escaping, so a name containing & or
                // < makes the value XML fail to parse.
                string xmlReportStringValue = string.Format(User_Stats_Resource.MONTHLYCOMPANYReportPDFTemplate,
                                                             year,
                                                             month.ToString(),
                                                             companyName,
                                                             monthlyData.ToString(),
                                                             LOGINRecordsFound,
                                                             usersFound
                                                            );
                string xmlReportString = string.Empty;

                #region VALUEXML TO FINALXML


                // A separate company stylesheet resource is used here.
                using (StringReader xsltSR = new StringReader(User_Stats_Resource.MONTHLYCompanyReportPDFTemplate1))
                using (StringReader valueXMLSR = new StringReader(xmlReportStringValue))
                using (XmlReader xsltReader = XmlReader.Create(xsltSR))
                using (XmlReader valueReader = XmlReader.Create(valueXMLSR))
                {
                    XslCompiledTransform myXslTrans = new XslCompiledTransform();
                    myXslTrans.Load(xsltReader);

                    using (StringWriter resultado = new StringWriter())
                    using (XmlWriter writer = XmlWriter.Create(resultado, myXslTrans.OutputSettings))
                    {
                        myXslTrans.Transform(valueReader, writer);
                        xmlReportString = resultado.ToString();
                    }
                }

                #endregion

                // A company abc yields files named
                // MonthlyCompanyReport_abc_<month>_<year>_(<guid>).
                result = SaveReport(string.Format(MONTHLY_COMPANY_REPORT, companyName), year, month, xmlReportString, xmlReportStringValue);
            }


            return result;
        }


        /// <summary>
        /// Returns null when finalXML is blank, when the reports path is missing or when the folder
        /// cannot be created. Otherwise it returns the outer zip path. The same final XML is
        /// rendered twice, first with a PDF user password and then without one. The images the
        /// document needs are written as temporary files beside the output.
        /// </summary>
        private string SaveReport(string name, long year, MONTHS month, string finalXML, string valueXML)
        {
            string result = null;
            if (!string.IsNullOrWhiteSpace(finalXML))
            {

                // Two separate readers over the same text are needed because each forward-only
                // reader is consumed by one Render call.
                using (StringReader pdfXmlFileSR = new StringReader(finalXML))
                using (StringReader finalXmlFileSR = new StringReader(finalXML))
                using (XmlReader pdfXml = XmlReader.Create(pdfXmlFileSR))
                using (XmlReader finalXml = XmlReader.Create(finalXmlFileSR))
                {
                    //Create new Fonet driver ...
                    FonetDriver driver = FonetDriver.Make();

                    // Reports go only into this existing shared folder; nothing creates it here.
                    string ReportsPath = UTILS.SHARED.MyCommonData;

                    if (Directory.Exists(ReportsPath))
                    {
                        // The GUID makes every run's names unique and is also the seed for both
                        // passwords.
                        string reportPassword           = Guid.NewGuid().ToString();

                        // Example: name MonthlyReportByUser gives the folder
                        // MonthlyReportByUser_<month>_<year>_(<guid>) under the reports path. The
                        // PDF of the same name goes inside it, and a sibling .zip of the same name
                        // goes in the reports path.
                        string reportFoldername         = Path.Combine(ReportsPath, string.Format("{0}_{1}_{2}_({3})", name, month.ToString(), year, reportPassword));
                        string reportFilename           = Path.Combine(reportFoldername, string.Format("{0}_{1}_{2}_({3}).pdf", name, month.ToString(), year, reportPassword));
                        string reportZipfilename        = Path.Combine(ReportsPath, string.Format("{0}_{1}_{2}_({3}).zip", name, month.ToString(), year, reportPassword));

                        Directory.CreateDirectory(reportFoldername);

                        if (Directory.Exists(reportFoldername))
                        {

                            // CloseOnExit asks the driver to close the output stream when
                            // rendering ends. The second File.Create on the same PDF path depends
                            // on the first stream having been released.
                            driver.CloseOnExit = true;

                            driver.Options = new PdfRendererOptions();
                            // The PDF author comes from the company name in the running assembly's
                            // file version info.
                            driver.Options.Author = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).CompanyName;
                            driver.Options.EnableAdd = false;
                            driver.Options.EnableCopy = false;
                            driver.Options.EnableModify = false;
                            driver.Options.EnablePrinting = true;
                            driver.Options.Title = Path.GetFileNameWithoutExtension(reportFilename);
                            // Only printing is allowed in the first PDF, which opens with the
                            // ciphered GUID plus "-pdf".
                            driver.Options.UserPassword = UTILS.SHARED.CipherString(reportPassword + PDF);

                            FileStream pdfFs = File.Create(reportFilename);

                            // These images are saved under fixed names in the reports path.
                            // BaseDirectory points there, so relative image references in the
                            // rendered document resolve to them.
                            using (FileStream f = File.Create(Path.Combine(ReportsPath, "LogoImage.png")))
                            {
                                User_Stats_Resource.wqe.Save(f, ImageFormat.Png);
                                f.Flush();
                                f.Close();
                            }

                            using (FileStream f = File.Create(Path.Combine(ReportsPath, "VertLine.png")))
                            {
                                User_Stats_Resource.VertLine.Save(f, ImageFormat.Png);
                                f.Flush();
                                f.Close();
                            }

                            using (FileStream f = File.Create(Path.Combine(ReportsPath, "HorizLine.png")))
                            {
                                User_Stats_Resource.HorizLine.Save(f, ImageFormat.Png);
                                f.Flush();
                                f.Close();
                            }

                            using (FileStream f = File.Create(Path.Combine(ReportsPath, "backgroundImage.png")))
                            {
                                User_Stats_Resource.background.Save(f, ImageFormat.Png);
                                f.Flush();
                                f.Close();
                            }


                            driver.BaseDirectory = new DirectoryInfo(ReportsPath);
                            driver.Render(pdfXml, pdfFs);

#region ADD FINAL FILES TO ZIP AND THE TEMPORARY TO PROTECT DATA

                            // The raw value XML sits in the folder only long enough to be zipped,
                            // which keeps the data alongside the protected PDF.
                            File.WriteAllText(Path.Combine(reportFoldername, "data.xml"), valueXML);

                            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(reportZipfilename))
                            {
                                // The zip password is the ciphered GUID without the "-pdf" suffix,
                                // so it differs from the PDF password.
                                zip.Password = UTILS.SHARED.CipherString(reportPassword);
                                zip.AddDirectory(reportFoldername);
                                zip.Save();
                            }

                            // Removed after zipping so that the outer zip holds the data only
                            // inside the password zip.
                            File.Delete(Path.Combine(reportFoldername, "data.xml"));

                            // Example: X_(guid).zip becomes X_(guid).report, placed inside the
                            // report folder so the second zip picks it up.
                            string finalFileName = Path.Combine(reportFoldername, Path.GetFileName(reportZipfilename).Replace(ZIP, REPORT));

                            // Moving the zip away frees reportZipfilename, so the outer zip can be
                            // created at the same path.
                            File.Move(reportZipfilename, finalFileName);

                            //Generate a pdf version for  emergencies
                            driver.Options.UserPassword = null;
                            // Clearing the password and recreating the file replaces the protected
                            // PDF with an openable copy, using the second reader.
                            driver.Render(finalXml, File.Create(reportFilename));

                            // The outer zip has no password and holds the unprotected PDF and the
                            // .report bundle.
                            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(reportZipfilename))
                            {
                                zip.AddDirectory(reportFoldername);
                                zip.Save();
                            }

                            // The folder is removed recursively; only the outer zip remains.
                            Directory.Delete(reportFoldername, true);

#endregion

                            // The temporary images are removed only on this success path.
                            File.Delete(Path.Combine(ReportsPath, "LogoImage.png"));
                            File.Delete(Path.Combine(ReportsPath, "VertLine.png"));
                            File.Delete(Path.Combine(ReportsPath, "HorizLine.png"));
                            File.Delete(Path.Combine(ReportsPath, "backgroundImage.png"));

                            // The caller receives the path of the outer zip.
                            result = reportZipfilename;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Encodes any System.Drawing image as PNG bytes through a memory stream.
        /// </summary>
        public static byte[] ImageToByte2(System.Drawing.Image img)
        {
            using (var stream = new MemoryStream())
            {
                img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// Detaches the adapter from the connection and drops it. The connection is left to
        /// StatsDbManager.
        /// </summary>
        public override void Dispose()
        {
            if (_adapter != null)
            {
                _adapter.Connection = null;
                _adapter = null;
            }
        }
    }
}
