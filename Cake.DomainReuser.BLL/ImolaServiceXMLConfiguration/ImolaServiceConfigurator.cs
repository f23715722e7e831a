using System;
using System.IO;
using System.Xml.Serialization;

namespace Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration
{
    /// <summary>
    /// The knowledge manager's configuration of the IMOLA central node, read at start from ImolaServiceConfiguration.xml
    /// next to the executable: the project's folder with its commits and updates folders, and the mail server the
    /// reports are sent through. With no file the knowledge manager works without the central node.
    /// </summary>
    public class ImolaServiceConfigurator
    {
        public const string FileName = "ImolaServiceConfiguration.xml";

        public string ProjectFolder { get; set; }

        public string CommitsFolder { get; set; }

        public string UpdatesFolder { get; set; }

        public string MailsToSend { get; set; }

        public string MailSender { get; set; }

        public string MailSmtpUrl { get; set; }

        public int MailPort { get; set; }

        public string MailUser { get; set; }

        public string MailPassword { get; set; }

        public string MailDomain { get; set; }

        /// <summary>
        /// The configuration next to the executable; null when there is none.
        /// </summary>
        public static ImolaServiceConfigurator Load()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            if (!File.Exists(path))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (ImolaServiceConfigurator)new XmlSerializer(typeof(ImolaServiceConfigurator)).Deserialize(stream);
            }
        }
    }
}
