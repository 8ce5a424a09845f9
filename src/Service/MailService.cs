/*
 * Handles a reader's mail actions: Subscribe stores the address in the Subscribers table, and Send
 * relays a message over SMTP using the configured host and port. Both do their work before
 * returning a completed task.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using System.Net.Mail;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Service
{
    public class MailService : IMailService
    {
        private IConfiguration Configuration;
        public MailService(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public Task Subscribe(string email)
        {
            using (var context = new BlogContext(Configuration))
            {
                // Subscribing the same address twice stores two rows, because SubscriberId is the
                // only key.
                context.Subscribers.Add(new Subscriber { Email = email });
                context.SaveChanges();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Mails the message from the reader's address to the blog's own MailAddress.
        /// </summary>
        public Task Send(string email, string subject, string message)
        {
            // Builds a new SmtpClient for each message and disposes it with the message; Send
            // throws when nothing accepts the connection.
            using (var client = new SmtpClient(Configuration.SmtpHost, Configuration.SmtpPort))
            using (var mail = new MailMessage(email, Configuration.MailAddress, subject, message))
            {
                client.Send(mail);
            }
            return Task.CompletedTask;
        }
    }
}
