using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Cake.DomainReuser.BLL
{
    public partial class SessionEngine
    {
        public delegate void FederationMessageEventHandler(object sender, string status);

        private List<FederatedDatabase> federatedDatabases;

        /// <summary>
        /// Raised with the status of the changes federation while a save takes the changes to the federated databases.
        /// </summary>
        public event FederationMessageEventHandler FederationMessage;

        /// <summary>
        /// The databases the repository's changes are federated to, kept for the repository in the user's
        /// application data (Knowledge Manager\Federation).
        /// </summary>
        public List<FederatedDatabase> FederatedDatabases
        {
            get
            {
                if (federatedDatabases == null)
                {
                    federatedDatabases = new List<FederatedDatabase>();
                    if (File.Exists(FederationFile))
                    {
                        using (FileStream stream = File.OpenRead(FederationFile))
                        {
                            federatedDatabases = (List<FederatedDatabase>)new XmlSerializer(typeof(List<FederatedDatabase>)).Deserialize(stream);
                        }
                    }
                }
                return federatedDatabases;
            }
        }

        public bool IsThereAnyActiveFederatedDatabase
        {
            get { return FederatedDatabases.Any(database => database.Active); }
        }

        /// <summary>
        /// Keeps the federated databases as they are now.
        /// </summary>
        public void SaveFederatedDatabases()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FederationFile));
            using (FileStream stream = File.Create(FederationFile))
            {
                new XmlSerializer(typeof(List<FederatedDatabase>)).Serialize(stream, FederatedDatabases);
            }
        }

        internal void OnFederationMessage(string status)
        {
            FederationMessage?.Invoke(this, status);
        }

        private string FederationFile
        {
            get
            {
                string repository = string.Join("_", ((DBServer ?? string.Empty) + "_" + (DBSource ?? string.Empty)).Split(Path.GetInvalidFileNameChars()));
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Knowledge Manager", "Federation", repository + ".xml");
            }
        }
    }
}
