/*
 * A blog post keyed by its string PostId. Content holds HTML, and Label rows point to the post.
 */
using System;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class Post
    {
        public string PostId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Author { get; set; }
        public DateTime PostedDate { get; set; }
        public bool IsDraft { get; set; }
    }
}
