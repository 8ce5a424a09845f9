/*
 * Display form of a page. The example prints PageName and FormattedDate, and the tests read
 * PageId.
 */
using System;

namespace BcwebtonTechnologies.BloggerDotCore
{
    public class ViewPage
    {
        public string PageName { get; set; }
        public string TitleLink { get; set; }
        public string TitleFirstLetter { get; set; }
        public string FormattedDate { get; set; }
        public string PageId { get; set; }
        public DateTime Date { get; set; }
    }
}
