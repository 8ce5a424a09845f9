/*
 * Settings the services read: the SQLite connection string, the SMTP server, the blog's mail
 * address, the cache switch and the view folders.
 */
namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface IConfiguration
    {
        bool IsMemoryCacheEnable { get; }
        string ConnectionString { get; }
        string SmtpHost { get; }
        int SmtpPort { get; }
        string MailAddress { get; }
        string ViewPath { get; }
        string CustomViewPath { get; }
        string DordViewPath { get; }
    }
}
