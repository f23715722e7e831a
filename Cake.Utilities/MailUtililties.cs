using System.Linq;
using System.Net;
using System.Net.Mail;

namespace Cake.Utilities
{
    public static class MailUtililties
    {
        /// <summary>
        /// Sends an HTML mail with one attached file through the SMTP server, to the addresses given (separated by ';'
        /// or ','), signing in with the user, password and domain when a user is given. True when the server took it.
        /// </summary>
        public static bool SendWithAttachment(string sender, string recipients, string subject, string bodyHtml, string attachmentPath,
            string smtpServer, int port, string user, string password, string domain, bool enableSsl)
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(sender);
                foreach (string recipient in (recipients ?? string.Empty).Split(';', ',').Select(r => r.Trim()).Where(r => r.Length > 0))
                {
                    message.To.Add(recipient);
                }
                message.Subject = subject;
                message.Body = bodyHtml;
                message.IsBodyHtml = true;
                if (!string.IsNullOrWhiteSpace(attachmentPath))
                {
                    message.Attachments.Add(new Attachment(attachmentPath));
                }
                using (SmtpClient client = new SmtpClient(smtpServer, port))
                {
                    client.EnableSsl = enableSsl;
                    if (!string.IsNullOrWhiteSpace(user))
                    {
                        client.Credentials = string.IsNullOrWhiteSpace(domain) ? new NetworkCredential(user, password) : new NetworkCredential(user, password, domain);
                    }
                    client.Send(message);
                }
            }
            return true;
        }
    }
}
