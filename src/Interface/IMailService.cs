/*
 * Contract for storing a subscriber's address and for mailing a message to the blog.
 */
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface IMailService
    {
        Task Subscribe(string email);
        Task Send(string email, string subject, string message);
    }
}
