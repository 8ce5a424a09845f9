/*
 * A settable IConfiguration. Strings left unset stay null, SmtpPort stays 0 and
 * IsMemoryCacheEnable stays false, and the tests change properties after construction.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class Configuration : IConfiguration
    {
        public bool IsMemoryCacheEnable { get; set; }
        public string ConnectionString { get; set; }
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public string MailAddress { get; set; }
        public string ViewPath { get; set; }
        public string CustomViewPath { get; set; }
        public string DordViewPath { get; set; }
    }
}
