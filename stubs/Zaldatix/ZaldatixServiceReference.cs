// Stand-in (stubs/Zaldatix) for the ZALDATIX quality service's client (the service reference the data store calls; the outside service
// cannot be had here). The service's store is a folder: ZALDATIX under the local application data, or the folder
// given to the client. qualitycheckers.txt lists the quality checkers (id, language code, name: one a line, tab
// separated); the revisions sent are kept under revisions/<checker id>/ as the author's files.
using System;
using System.Collections.Generic;
using System.IO;

namespace Cake.DomainReuser.BLL.ZaldatixServiceReference
{
    /// <summary>
    /// A quality checker of the service: the validator terms are sent to, by language.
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

    public partial class ZaldatixSoapClient
    {
        public ZaldatixSoapClient()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZALDATIX"))
        {
        }

        public ZaldatixSoapClient(string storeFolder)
        {
            StoreFolder = storeFolder;
        }

        public string StoreFolder { get; private set; }

        /// <summary>
        /// The service's quality checkers (none when it lists none).
        /// </summary>
        public QualityChecker[] Zaldatix_GetQualityCheckers()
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
        /// Sends the author's revision (the packed terms) to the quality checker; false for a checker the service
        /// does not have.
        /// </summary>
        public bool StoreNewQualityRevision(string authorId, int qualityCheckerId, byte[] content)
        {
            if (Array.Find(Zaldatix_GetQualityCheckers(), checker => checker.Id == qualityCheckerId) == null)
            {
                return false;
            }
            string folder = Path.Combine(StoreFolder, "revisions", qualityCheckerId.ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, string.Format("{0}_{1}.rev", authorId, DateTime.Now.Ticks)), content);
            return true;
        }
    }
}
