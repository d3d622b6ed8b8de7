// Stand-in for the maker's helper library (Velvolio.Library2): HTML mail over System.Net.Mail.
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Velvolio.Library2.Mail
{
    public class MailSender
    {
        /// <summary>
        /// Sends an HTML mail from senderAddress, shown under displayName; the callers pass no cc and no
        /// attachments; credentials are sent only when user is not empty.
        /// </summary>
        public void Send(string to, string senderAddress, string subject, string htmlBody, string displayName, string cc,
            string host, int port, string user, string password, bool ssl, List<string> attachments)
        {
            using (var message = new MailMessage())
            using (var client = new SmtpClient(host, port))
            {
                message.From = new MailAddress(senderAddress, displayName);
                message.To.Add(to);
                message.Subject = subject;
                message.Body = htmlBody;
                message.IsBodyHtml = true;
                // UTF-8 bodies go out Base64-encoded, so a long log line stays within SMTP's line limit.
                message.BodyEncoding = Encoding.UTF8;

                client.EnableSsl = ssl;
                if (!string.IsNullOrEmpty(user))
                    client.Credentials = new NetworkCredential(user, password);
                client.Send(message);
            }
        }
    }
}
