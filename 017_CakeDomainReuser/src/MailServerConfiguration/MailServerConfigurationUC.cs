using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration;
using Cake.DomainReuser.IMOLAEndPoint;

namespace Cake.DomainReuser.MailServerConfiguration
{
    /// <summary>
    /// The mail server the IMOLA reports are sent through (the main window's repository tab): recipients, sender,
    /// SMTP server and port, user, password and domain, edited on the configuration read at start and saved back to
    /// its file next to the executable.
    /// </summary>
    public class MailServerConfigurationUC : ImolaServiceConfiguratorUserControl
    {
        public void Init(ImolaServiceConfigurator serviceConfigurator, DataStore dataStore)
        {
            InitFields(serviceConfigurator,
                "Mails to send", "MailsToSend",
                "Sender", "MailSender",
                "SMTP server", "MailSmtpUrl",
                "Port", "MailPort",
                "User", "MailUser",
                "Password", "MailPassword",
                "Domain", "MailDomain");
        }
    }
}
