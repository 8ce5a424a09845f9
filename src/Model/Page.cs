/*
 * A standalone page keyed by its string PageId. Drafts are expected to stay out of published lists
 * but can still be fetched by id.
 */
using System;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class Page
    {
        public string PageId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime PageDate { get; set; }
        public bool IsDraft { get; set; }
    }
}
