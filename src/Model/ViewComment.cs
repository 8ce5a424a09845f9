/*
 * Display form of a comment, joined with its post's id and title. The tests read Name, Content and
 * PostTitle from it.
 */
using System;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class ViewComment
    {
        public string Name { get; set; }
        public string NameFirstLetter { get; set; }
        public string FormattedDate { get; set; }
        public int CommentId { get; set; }
        public string PostId { get; set; }
        public string PostTitle { get; set; }
        public string Content { get; set; }
        public DateTime Date { get; set; }
    }
}
