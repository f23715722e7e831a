// Stand-in (stubs/Imola) for the IMOLA central node's service client (the service reference the data store calls; the
// central server cannot be had here). The server's store is a folder: IMOLA under the local application data, or the
// folder given to the client. Under it:
//   qualitycheckers.txt       the quality checkers (id, language code, name: one a line, tab separated)
//   libs/                     the libraries committed (<revision>.lib, with <revision>.txt holding version, host and comments)
//   releases/                 the libraries released for the contact points (<yyyyMMddHHmmss>.lib, comments in .txt)
//   updates/                  the consolidated updates the central node generates (*.lib, comments in a .txt beside,
//                             the terms its validators rejected in a .rejected.xml beside)
//   qualityrevisions/<author>/ the processed quality revisions of an author (<id>.json terms, <id>.txt comments)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Cake.DomainReuser.BLL.ImolaServiceReference
{
    /// <summary>
    /// A quality checker registered on the central node: the validator terms are sent to, by language.
    /// </summary>
    public class QualityChecker
    {
        public int Id { get; set; }

        public int JCLanguage { get; set; }

        public string QualityCheckerName { get; set; }

        public override string ToString()
        {
            return QualityCheckerName;
        }
    }

    /// <summary>
    /// The latest release for the contact points: whether there is one, its date and its comments (HTML).
    /// </summary>
    public class GetLatestReleaseDateResult
    {
        public bool ThereIsAnyFile { get; set; }

        public DateTime? Date { get; set; }

        public string Comments { get; set; }
    }

    /// <summary>
    /// The latest consolidated update of the central node: whether the node answered, whether there is one, its
    /// content (the library file), its comments (HTML) and when it was generated.
    /// </summary>
    public class GetLatestUpdateResult
    {
        public bool CommunicationOK { get; set; }

        public bool ThereIsAnyFile { get; set; }

        public byte[] LatestUpdate { get; set; }

        public string comments { get; set; }

        public DateTime CreationUpdateDate { get; set; }

        /// <summary>
        /// The terms of the update the central node's validators rejected (none when it says nothing of them).
        /// </summary>
        public RejectedElements RejectedElements { get; set; }
    }

    /// <summary>
    /// The terms the validators rejected: those the update was to add, and those it was to delete.
    /// </summary>
    public class RejectedElements
    {
        public RejectedTerm[] ToAddButRejected { get; set; }

        public RejectedTerm[] ToDeleteButRejected { get; set; }
    }

    /// <summary>
    /// A rejected term: its normalized name, word type (name, code, noun type or not) and language (name, code).
    /// </summary>
    public class RejectedTerm
    {
        public string NormalizedName { get; set; }

        public bool TermTagIsNounType { get; set; }

        public string TermTag { get; set; }

        public int TermTagJC { get; set; }

        public string WordLanguage { get; set; }

        public int LanguageJC { get; set; }
    }

    public class ImolaSoapClient
    {
        private const string DateFormat = "yyyyMMddHHmmss";

        public ImolaSoapClient()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IMOLA"))
        {
        }

        public ImolaSoapClient(string storeFolder)
        {
            StoreFolder = storeFolder;
        }

        public string StoreFolder { get; private set; }

        /// <summary>
        /// Whether the central node answers (its store is there).
        /// </summary>
        public bool Ping()
        {
            return Directory.Exists(StoreFolder);
        }

        public QualityChecker[] Imola_GetQualityCheckers()
        {
            List<QualityChecker> checkers = new List<QualityChecker>();
            string list = Path.Combine(StoreFolder, "qualitycheckers.txt");
            if (File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list))
                {
                    string[] cells = line.Split('\t');
                    int id, jc;
                    if (cells.Length >= 3 && int.TryParse(cells[0], out id) && int.TryParse(cells[1], out jc))
                    {
                        checkers.Add(new QualityChecker { Id = id, JCLanguage = jc, QualityCheckerName = cells[2] });
                    }
                }
            }
            return checkers.ToArray();
        }

        /// <summary>
        /// Registers a quality checker; id gets its number on the node.
        /// </summary>
        public bool StoreNewQualityCheckerInServer(string name, int jc, out int id)
        {
            QualityChecker[] checkers = Imola_GetQualityCheckers();
            id = checkers.Length == 0 ? 1 : checkers.Max(checker => checker.Id) + 1;
            Directory.CreateDirectory(StoreFolder);
            File.AppendAllLines(Path.Combine(StoreFolder, "qualitycheckers.txt"), new[] { string.Format("{0}\t{1}\t{2}", id, jc, name) });
            return true;
        }

        /// <summary>
        /// Stores a committed library (revision) with its resource, comments, version and the sender's host id.
        /// </summary>
        public bool StoreLibInServer(string revision, string libResource, string comments, string version, string hostId, byte[] file)
        {
            string folder = Path.Combine(StoreFolder, "libs");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, revision + ".lib"), file);
            File.WriteAllLines(Path.Combine(folder, revision + ".txt"), new[] { libResource, version, hostId, comments });
            return true;
        }

        /// <summary>
        /// Releases a library for the contact points.
        /// </summary>
        public bool ReleaseThisLibForCP(string revision, string comments, byte[] file)
        {
            string folder = Path.Combine(StoreFolder, "releases");
            Directory.CreateDirectory(folder);
            string name = DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
            File.WriteAllBytes(Path.Combine(folder, name + ".lib"), file);
            File.WriteAllText(Path.Combine(folder, name + ".txt"), comments ?? string.Empty);
            return true;
        }

        public GetLatestReleaseDateResult GetLatestReleaseDate()
        {
            GetLatestReleaseDateResult result = new GetLatestReleaseDateResult();
            FileInfo latest = Latest("releases");
            if (latest != null)
            {
                DateTime date;
                result.ThereIsAnyFile = true;
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(latest.Name), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    result.Date = date;
                }
                result.Comments = Comments(latest);
            }
            return result;
        }

        /// <summary>
        /// The latest update the central node generated.
        /// </summary>
        public GetLatestUpdateResult GetLatestUpdateGeneratedByCentral()
        {
            GetLatestUpdateResult result = new GetLatestUpdateResult { CommunicationOK = Ping() };
            FileInfo latest = Latest("updates");
            if (latest != null)
            {
                result.ThereIsAnyFile = true;
                result.LatestUpdate = File.ReadAllBytes(latest.FullName);
                result.comments = Comments(latest);
                result.CreationUpdateDate = latest.CreationTime;
                string rejected = Path.ChangeExtension(latest.FullName, ".rejected.xml");
                if (File.Exists(rejected))
                {
                    using (FileStream stream = File.OpenRead(rejected))
                    {
                        result.RejectedElements = (RejectedElements)new XmlSerializer(typeof(RejectedElements)).Deserialize(stream);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The latest consolidated version, to compare with the local one.
        /// </summary>
        public GetLatestUpdateResult CheckNewConsolidateVersion()
        {
            return GetLatestUpdateGeneratedByCentral();
        }

        /// <summary>
        /// The quality revisions of the author that the checkers have processed.
        /// </summary>
        public QualityRevisionsDataSet.QualityRevisionsDataTable GetProcessedQualityRevisionsByAuthorCode(string authorId)
        {
            QualityRevisionsDataSet.QualityRevisionsDataTable table = new QualityRevisionsDataSet.QualityRevisionsDataTable();
            string folder = Path.Combine(StoreFolder, "qualityrevisions", authorId ?? string.Empty);
            if (Directory.Exists(folder))
            {
                foreach (string terms in Directory.GetFiles(folder, "*.json"))
                {
                    int id;
                    if (int.TryParse(Path.GetFileNameWithoutExtension(terms), out id))
                    {
                        QualityRevisionsDataSet.QualityRevisionsRow row = table.NewQualityRevisionsRow();
                        row.Id = id;
                        row.Terms = File.ReadAllBytes(terms);
                        string comments = Path.ChangeExtension(terms, ".txt");
                        if (File.Exists(comments))
                        {
                            row.Comments = File.ReadAllText(comments);
                        }
                        table.AddQualityRevisionsRow(row);
                    }
                }
            }
            return table;
        }

        public bool DeleteQualityRevisionsById(int[] ids)
        {
            string folder = Path.Combine(StoreFolder, "qualityrevisions");
            if (!Directory.Exists(folder))
            {
                return false;
            }
            foreach (string author in Directory.GetDirectories(folder))
            {
                foreach (int id in ids)
                {
                    foreach (string extension in new[] { ".json", ".txt" })
                    {
                        string file = Path.Combine(author, id + extension);
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            return true;
        }

        private FileInfo Latest(string subfolder)
        {
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(StoreFolder, subfolder));
            if (!folder.Exists)
            {
                return null;
            }
            return folder.GetFiles("*.lib").OrderByDescending(file => file.CreationTimeUtc).FirstOrDefault();
        }

        private static string Comments(FileInfo lib)
        {
            string comments = Path.ChangeExtension(lib.FullName, ".txt");
            return File.Exists(comments) ? File.ReadAllText(comments) : string.Empty;
        }
    }
}
