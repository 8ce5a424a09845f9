using BcwebtonTechnologies.BloggerDotCore.Interface;
using System.IO;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Service
{
    /// <summary>
    /// Applies a view by copying it from its folder into ViewPath, over the view of that name.
    /// </summary>
    public class TemplateService : ITemplateService
    {
        private IConfiguration Configuration;
        public TemplateService(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public Task ApplyCustomViewOnRuntime(string fileName)
        {
            return Apply(Configuration.CustomViewPath, fileName);
        }

        public Task ApplyDordViewOnRuntime(string fileName)
        {
            return Apply(Configuration.DordViewPath, fileName);
        }

        Task Apply(string path, string fileName)
        {
            File.Copy(Path.Combine(path, fileName), Path.Combine(Configuration.ViewPath, fileName), true);
            return Task.CompletedTask;
        }
    }
}
