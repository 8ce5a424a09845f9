/*
 * A reader's comment on a post. Required on Post makes the link to the post a required
 * relationship.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class Comment
    {
        public int CommentId { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public DateTime CommemtDate { get; set; }
        [Required]
        public Post Post { get; set; }
    }
}
