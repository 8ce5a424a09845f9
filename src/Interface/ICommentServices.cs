/*
 * Contract for reading comments, either all of them or those of one post, and for adding a comment
 * to a post.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface ICommentServices
    {
        Task<IEnumerable<Comment>> Get();
        Task<IEnumerable<Comment>> Get(string postId);
        Task Add(string postId, string name, string content);
    }
}
