/*
 * The kinds of media whose src URLs GetAllUrls collects from a document.
 */
namespace BcwebtonTechnologies.Extension
{
    public enum HtmlUrlType
    {
        Image,
        Video,
        Audio
    }
}
