/*
 * Post queries return Label rows that each carry their Post, so a post with several labels comes
 * back once for each label. The paging methods take a page size and a row filter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface IPostService
    {
        Task<IEnumerable<Label>> Get();
        Task<Label> Get(string postId);
        Task<IEnumerable<Label>> Get(Func<Label, bool> func);
        Task<IEnumerable<int>> GetPageNumber(int totalCount, Func<Label, bool> func);
        Task<IEnumerable<Label>> NextPost(int pageNumber, int totalCount, Func<Label, bool> func);
        Task<IEnumerable<Label>> PrevPost(int pageNumber, int totalCount, Func<Label, bool> func);
    }
}
