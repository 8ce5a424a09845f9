/*
 * Serves posts as Label rows with their Post included, latest PostedDate first. Every other method
 * builds on Get(), which loads all rows into memory and then filters them with a Func, so filters
 * run in C# and not in SQL. .Result never waits, since each inner task comes from Task.FromResult.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Service
{
    public class PostService : IPostService
    {
        private IConfiguration Configuration;
        public PostService(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        /// <summary>
        /// Every label row with its post, newest post first.
        /// </summary>
        public Task<IEnumerable<Label>> Get()
        {
            using (var context = new BlogContext(Configuration))
            {
                IEnumerable<Label> al = context.Labels.Include(x => x.Post).OrderByDescending(x => x.Post.PostedDate).ToList();
                return Task.FromResult(al);
            }
        }

        public Task<Label> Get(string postId)
        {
            // Matches PostId exactly, case included, and returns the post's first label row, or
            // null when there is none. The sort does not decide which of two labels with the same
            // date comes first.
            var al = Get(x => x.Post.PostId.Equals(postId)).Result.FirstOrDefault();
            return Task.FromResult(al);
        }

        public Task<IEnumerable<Label>> Get(Func<Label, bool> func)
        {
            // Where is lazy, so the filter runs again over the loaded list each time the result is
            // enumerated.
            var al = Get().Result.Where(func);
            return Task.FromResult(al);
        }

        /// <summary>
        /// The numbers of the pages, from 1, that hold every row func keeps, totalCount rows a page.
        /// </summary>
        public Task<IEnumerable<int>> GetPageNumber(int totalCount, Func<Label, bool> func)
        {
            // Rounds the page count up: 3 rows at 2 a page give (3+2-1)/2 = 2, so pages 1 and 2.
            // Zero rows give an empty range, and a totalCount of 0 divides by zero.
            var al = Enumerable.Range(1, (Get(func).Result.Count() + totalCount - 1) / totalCount);
            return Task.FromResult(al);
        }

        public Task<IEnumerable<Label>> NextPost(int pageNumber, int totalCount, Func<Label, bool> func)
        {
            // Takes the current page and returns the rows of the page after it; PrevPost does the
            // same for the page before.
            return GetPage(pageNumber + 1, totalCount, func);
        }

        public Task<IEnumerable<Label>> PrevPost(int pageNumber, int totalCount, Func<Label, bool> func)
        {
            return GetPage(pageNumber - 1, totalCount, func);
        }

        Task<IEnumerable<Label>> GetPage(int pageNumber, int totalCount, Func<Label, bool> func)
        {
            // Page n skips (n-1)*totalCount rows, so page 2 at size 2 skips two rows and returns
            // only the third. Page 0 asks Skip for a negative count, which skips nothing, so it
            // returns the rows of page 1.
            var al = Get(func).Result.Skip((pageNumber - 1) * totalCount).Take(totalCount);
            return Task.FromResult(al);
        }
    }
}
