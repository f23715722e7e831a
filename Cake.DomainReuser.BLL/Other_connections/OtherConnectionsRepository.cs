using System;
using System.Data;
using System.IO;

namespace Cake.DomainReuser.BLL.Other_connections
{
    /// <summary>
    /// The knowledge manager's connections to other systems: the indexing environments (the crawler database each
    /// one works on), kept for the program in Environments.xml in its folder of the user's application data.
    /// </summary>
    public class OtherConnectionsRepository
    {
        public const string EnvironmentsFileName = "Environments.xml";

        /// <summary>
        /// The indexing environments kept for the program of that title, as the environment list shows them (a
        /// row view per environment); none when nothing is kept.
        /// </summary>
        public DataView LoadEnvironmentsForComboBox(string applicationTitle)
        {
            EnvironmentDataSet environments = new EnvironmentDataSet();
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), applicationTitle ?? string.Empty, EnvironmentsFileName);
            if (File.Exists(path))
            {
                environments.ReadXml(path, XmlReadMode.IgnoreSchema);
            }
            return environments.Environment.DefaultView;
        }
    }
}
