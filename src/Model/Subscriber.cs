/*
 * A stored subscriber address, keyed by a generated integer SubscriberId.
 */
namespace BcwebtonTechnologies.BloggerDotCore
{
    public class Subscriber
    {
        public int SubscriberId { get; set; }
        public string Email { get; set; }
    }
}
