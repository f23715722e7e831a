using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Quarinor.Dal;

namespace Quarinor.Bll
{
    /// <summary>
    /// The user's remembered credentials of the quality projects' connections, kept in a file in
    /// the user's application data (QUARINOR_CREDENTIALS_FILE points elsewhere).
    /// </summary>
    public class QualityProjectCredentialStorage
    {
        public enum BackEnd
        {
            None,
            EncryptedValues
        }

        public BackEnd CurrentBackEnd { get; set; }

        public List<QualityProjectCredentials> Projects { get; set; } = new List<QualityProjectCredentials>();

        /// <summary>
        /// The credentials of a quality project, added empty the first time it is asked for.
        /// </summary>
        public QualityProjectCredentials this[QualityProjectDataSet.QualityProjectRow qualityProject]
        {
            get
            {
                QualityProjectCredentials credentials = Projects.FirstOrDefault(p => p.QualityProjectId == qualityProject.Id);
                if (credentials == null)
                {
                    credentials = new QualityProjectCredentials { QualityProjectId = qualityProject.Id };
                    Projects.Add(credentials);
                }
                return credentials;
            }
        }

        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("QUARINOR_CREDENTIALS_FILE");
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quarinor", "QualityProjectCredentials.xml");
                }
                return path;
            }
        }

        /// <summary>
        /// The stored credentials; an empty storage (back end None) when there is no file yet.
        /// </summary>
        public static QualityProjectCredentialStorage Load()
        {
            if (!File.Exists(FilePath))
            {
                return new QualityProjectCredentialStorage();
            }
            using (FileStream stream = File.OpenRead(FilePath))
            {
                return (QualityProjectCredentialStorage)new XmlSerializer(typeof(QualityProjectCredentialStorage)).Deserialize(stream);
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(QualityProjectCredentialStorage)).Serialize(stream, this);
            }
        }
    }
}
