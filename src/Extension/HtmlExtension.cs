using HtmlAgilityPack;
using System.Collections.Generic;
using System.Linq;

namespace BcwebtonTechnologies.Extension
{
    public static class HtmlExtension
    {
        public static string StringLength(this string value, int length)
        {
            var al = value?.Length > length ? value.Substring(0, length) : value;
            return al;
        }

        public static string GetHtmlText(this string html)
        {
            var al = HtmlEntity.DeEntitize(html.CreateFromHtmlContent(false).DocumentNode.InnerText);
            return al;
        }

        public static HtmlDocument CreateFromHtmlContent(this string html, bool fixNestedTags)
        {
            var al = new HtmlDocument { OptionFixNestedTags = fixNestedTags };
            al.LoadHtml(html);
            return al;
        }

        /// <summary>
        /// The src of every img, or of every video or audio and the sources inside one; null when there is none.
        /// </summary>
        public static IEnumerable<string> GetAllUrls(this HtmlDocument document, HtmlUrlType type)
        {
            var tag = type == HtmlUrlType.Image ? "img" : type.ToString().ToLower();
            var al = document.DocumentNode.SelectNodes($"//{tag}[@src] | //{tag}//source[@src]")?.Select(x => x.GetAttributeValue("src", null));
            return al;
        }

        public static string ExtractImageUrl(this string html)
        {
            var al = html.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Image)?.FirstOrDefault();
            return al;
        }
    }
}
