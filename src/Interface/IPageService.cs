/*
 * Contract for listing the blog's pages and for finding one page by its id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface IPageService
    {
        Task<IEnumerable<Page>> Get();
        Task<Page> Get(string pageId);
    }
}
