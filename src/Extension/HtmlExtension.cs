/*
 * String helpers that parse HTML with HtmlAgilityPack to get a document's plain text or the URLs
 * of its images, video and audio.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using System.Linq;

namespace BcwebtonTechnologies.Extension
{
    public static class HtmlExtension
    {
        public static string StringLength(this string value, int length)
        {
            // Keeps the first length characters, so ("abcdef", 3) gives "abc"; null comes back as
            // null.
            return value?.Length > length ? value.Substring(0, length) : value;
        }

        public static string GetHtmlText(this string html)
        {
            // Parses without fixing nested tags, joins the text of every node and decodes
            // entities, so "<p>Hi &amp; bye</p>" gives "Hi & bye".
            return HtmlEntity.DeEntitize(html.CreateFromHtmlContent(false).DocumentNode.InnerText);
        }

        public static HtmlDocument CreateFromHtmlContent(this string html, bool fixNestedTags)
        {
            var document = new HtmlDocument { OptionFixNestedTags = fixNestedTags };
            document.LoadHtml(html);
            return document;
        }

        /// <summary>
        /// The src of every img, or of every video or audio and the sources inside one; null when there is none.
        /// </summary>
        public static IEnumerable<string> GetAllUrls(this HtmlDocument document, HtmlUrlType type)
        {
            // Image maps to img; Video and Audio become video and audio.
            var tag = type == HtmlUrlType.Image ? "img" : type.ToString().ToLower();
            return document.DocumentNode.SelectNodes($"//{tag}[@src] | //{tag}//source[@src]")?.Select(x => x.GetAttributeValue("src", null));
        }

        public static string ExtractImageUrl(this string html)
        {
            return html.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Image)?.FirstOrDefault();
        }
    }
}
