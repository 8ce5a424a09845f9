/*
 * Reads pages from a new BlogContext on each call: either all pages, newest PageDate first, or one
 * page by id. Drafts are not filtered out here.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Service
{
    public class PageService : IPageService
    {
        private IConfiguration Configuration;
        public PageService(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public Task<IEnumerable<Page>> Get()
        {
            using (var context = new BlogContext(Configuration))
            {
                // The list is built before the context is disposed.
                IEnumerable<Page> al = context.Pages.OrderByDescending(x => x.PageDate).ToList();
                return Task.FromResult(al);
            }
        }

        public Task<Page> Get(string pageId)
        {
            using (var context = new BlogContext(Configuration))
            {
                // Find returns null for an unknown pageId, and the tests expect GetPage to pass
                // that null back.
                var al = context.Pages.Find(pageId);
                return Task.FromResult(al);
            }
        }
    }
}
