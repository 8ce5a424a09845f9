/*
 * Reads and adds comments, opening a new BlogContext for each call. Both public Get overloads
 * narrow one shared query with a predicate. Results are turned into lists before the context is
 * disposed, and the returned tasks are already complete.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Service
{
    public class CommentService : ICommentServices
    {
        private IConfiguration Configuration;
        public CommentService(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public Task<IEnumerable<Comment>> Get()
        {
            return Get(x => true);
        }

        public Task<IEnumerable<Comment>> Get(string postId)
        {
            return Get(x => x.Post.PostId == postId);
        }

        /// <summary>
        /// Taking an Expression keeps Where on IQueryable, so EF Core can turn the filter into SQL.
        /// Include loads Post so callers can read the post's title after the context is closed.
        /// </summary>
        Task<IEnumerable<Comment>> Get(Expression<Func<Comment, bool>> predicate)
        {
            using (var context = new BlogContext(Configuration))
            {
                IEnumerable<Comment> al = context.Comments.Include(x => x.Post).Where(predicate).ToList();
                return Task.FromResult(al);
            }
        }

        public Task Add(string postId, string name, string content)
        {
            using (var context = new BlogContext(Configuration))
            {
                // Find looks the post up by key; an unknown postId leaves Post null, and the tests
                // expect such a call to fail.
                context.Comments.Add(new Comment { Name = name, Content = content, CommemtDate = DateTime.Now, Post = context.Posts.Find(postId) });
                context.SaveChanges();
            }
            return Task.CompletedTask;
        }
    }
}
