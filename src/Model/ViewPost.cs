/*
 * Display form of one label row of a post. Name is the label, Content is the post's plain text,
 * Comments is a count, and PostImage, PostVideo and PostAudio are media URLs found in the HTML, or
 * null.
 */
using System;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class ViewPost
    {
        public string Title { get; set; }
        public string TitleFirstLetter { get; set; }
        public string Name { get; set; }
        public string FormattedDate { get; set; }
        public string PostId { get; set; }
        public string Author { get; set; }
        public string TitleLink { get; set; }
        public string Content { get; set; }
        public int Comments { get; set; }
        public DateTime Date { get; set; }
        public string PostImage { get; set; }
        public string PostVideo { get; set; }
        public string PostAudio { get; set; }
    }
}
