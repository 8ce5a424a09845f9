/*
 * Builds the read-side view models for a blog client and forwards writes such as subscriptions,
 * contact messages, comments and template changes to service objects. The constructor creates
 * every service from one configuration and decides, once, whether post and page lists come from
 * the shared memory cache or straight from the services. List methods funnel through private
 * helpers that filter, cap, sort and project raw labels, pages or comments into view types. Every
 * public method blocks on the inner task with Result or Wait and then hands back an already
 * completed task, so callers that await it get no asynchrony.
 */
using BcwebtonTechnologies.BloggerDotCore;
using BcwebtonTechnologies.BloggerDotCore.Interface;
using BcwebtonTechnologies.BloggerDotCore.Service;
using BcwebtonTechnologies.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Client
{
    public class ClientTask : IClient
    {
        private IConfiguration Configuration;
        IPostService _PostService;
        ICommentServices _CommentServices;
        IPageService _PageService;
        IMailService _MailService;
        /// <summary>
        /// Copied from configuration in the constructor and never changed afterwards, so switching
        /// between cache and services needs a new instance.
        /// </summary>
        readonly bool IsCached;
        IMemoryCacheData MemoryCacheData;
        /// <summary>
        /// Keys under which the cached page and label sequences are read. This class only reads
        /// them, so something else must store sequences of the matching element type under these
        /// keys before the cached branch runs.
        /// </summary>
        const string PageKey = "_PageKey";
        const string PostKey = "_PostKey";
        ITemplateService _TemplateService;
        /// <summary>
        /// Each service gets the same configuration object, and the cache instance supplied by the
        /// caller is kept as it is.
        /// </summary>
        public ClientTask(IConfiguration configuration, IMemoryCacheData memoryCacheData)
        {
            Configuration = configuration;
            _PostService = new PostService(configuration);
            _CommentServices = new CommentService(configuration);
            _PageService = new PageService(configuration);
            _MailService = new MailService(configuration);
            _TemplateService = new TemplateService(configuration);
            IsCached = configuration.IsMemoryCacheEnable;
            MemoryCacheData = memoryCacheData;
        }
        /// <summary>
        /// Shared projection for post lists: it picks the label source by IsCached, filters with
        /// func, keeps count items, sorts them newest first and maps each label to a ViewPost.
        /// </summary>
        IEnumerable<ViewPost> GetPostValue(Func<Label, bool> func, int count)
        {
            // Take runs before OrderByDescending, so the kept items are the first count matches in
            // source order, and only those are sorted by posted date. With count 3 and five
            // matches, matches four and five are never considered.
            var al = IsCached ? MemoryCacheData.Get<IEnumerable<Label>>(PostKey).Result.Where(func).Take(count).OrderByDescending(x => x.Post.PostedDate).Select(x =>
            {
                // Each projected post calls the comment service once to count its comments and
                // parses the HTML content three times to pick the first image, video and audio
                // URL.
                return new ViewPost
                {
                    Title = x.Post.Title,
                    TitleFirstLetter = x.Post.Title?.FirstOrDefault().ToString(),
                    Name = x.Name,
                    FormattedDate = x.Post.PostedDate.ToLongDateString(),
                    PostId = x.Post.PostId,
                    Author = x.Post.Author,
                    TitleLink = x.Post.Title.StringLength(50),
                    Content = x.Post.Content.GetHtmlText(),
                    Comments = _CommentServices.Get(x.Post.PostId).Result.Count(),
                    Date = x.Post.PostedDate,
                    PostImage = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Image)?.FirstOrDefault(),
                    PostVideo = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Video)?.FirstOrDefault(),
                    PostAudio = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Audio)?.FirstOrDefault()
                };
            })
                    :
                      _PostService.Get().Result.Where(func).Take(count).OrderByDescending(x => x.Post.PostedDate)
                      .Select(x =>
                      {
                          // Same mapping as the cached branch, so keep both in step when adding or
                          // changing a field.
                          return new ViewPost
                          {
                              Title = x.Post.Title,
                              TitleFirstLetter = x.Post.Title?.FirstOrDefault().ToString(),
                              Name = x.Name,
                              FormattedDate = x.Post.PostedDate.ToLongDateString(),
                              PostId = x.Post.PostId,
                              Author = x.Post.Author,
                              TitleLink = x.Post.Title.StringLength(50),
                              Content = x.Post.Content.GetHtmlText(),
                              Comments = _CommentServices.Get(x.Post.PostId).Result.Count(),
                              Date = x.Post.PostedDate,
                              PostImage = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Image)?.FirstOrDefault(),
                              PostVideo = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Video)?.FirstOrDefault(),
                              PostAudio = x.Post.Content.CreateFromHtmlContent(false).GetAllUrls(HtmlUrlType.Audio)?.FirstOrDefault()
                          };
                      });
            // The Select is deferred, so the mapping, including the per-post comment lookups, runs
            // each time the caller enumerates the result rather than here.
            return al;
        }

        /// <summary>
        /// Page counterpart of GetPostValue, with the same cache switch and the same take-then-sort
        /// order, but a lighter mapping that calls no other service.
        /// </summary>
        IEnumerable<ViewPage> GetPageValue(Func<Page, bool> func, int Count)
        {
            var al = IsCached ? MemoryCacheData.Get<IEnumerable<Page>>(PageKey).Result.Where(func).Take(Count).OrderByDescending(x => x.PageDate).Select(x => new ViewPage
            {
                PageName = x.Title,
                TitleLink = x.Title.StringLength(50),
                TitleFirstLetter = x.Title?.FirstOrDefault().ToString(),
                FormattedDate = x.PageDate.ToLongDateString(),
                PageId = x.PageId,
                Date = x.PageDate
            }) : _PageService.Get().Result.Where(func).Take(Count).OrderByDescending(x => x.PageDate).Select(x => new ViewPage
            {
                PageName = x.Title,
                TitleLink = x.Title.StringLength(50),
                TitleFirstLetter = x.Title?.FirstOrDefault().ToString(),
                FormattedDate = x.PageDate.ToLongDateString(),
                PageId = x.PageId,
                Date = x.PageDate

            });
            return al;
        }

        /// <summary>
        /// Applies func and Count to the full comment list, then sorts only the kept comments by
        /// comment date, newest first.
        /// </summary>
        IEnumerable<ViewComment> GetCommentValue(Func<Comment, bool> func, int Count)
        {
            // Comments always come from the service and are never read from the cache, whatever
            // IsCached says.
            var al = _CommentServices.Get().Result.Where(func).Take(Count).OrderByDescending(x => x.CommemtDate).Select(x => new ViewComment
            {
                Name = x.Name,
                NameFirstLetter = x.Name?.FirstOrDefault().ToString(),
                FormattedDate = x.CommemtDate.ToLongDateString(),
                CommentId = x.CommentId,
                PostId = x.Post.PostId,
                PostTitle = x.Post.Title,
                Content = x.Content,
                Date = x.CommemtDate
            });
            return al;
        }
        /// <summary>
        /// Blocks on the page service lookup and wraps the page in a completed task. The cache is
        /// not consulted.
        /// </summary>
        public Task<Page> GetPage(string pageId)
        {
            var al = _PageService?.Get(pageId).Result;
            return Task.FromResult(al) ;
        }

        /// <summary>
        /// Looks up a single post by id only, straight from the post service regardless of
        /// IsCached.
        /// </summary>
        public Task<Label> GetPost(string postId)
        {
            var al = _PostService?.Get(postId).Result;
            return  Task.FromResult(al);
        }
        /// <summary>
        /// Only pages whose IsDraft is false are listed, at most maxCount of them.
        /// </summary>
        public Task<IEnumerable<ViewPage>> GetPublishPages(int maxCount)
        {
            var al = GetPageValue(x => x.IsDraft.Equals(false), maxCount);
            return Task.FromResult( al);
        }

        /// <summary>
        /// Returns published posts only, capped at maxCount and subject to the take-then-sort order
        /// in GetPostValue.
        /// </summary>
        public Task<IEnumerable<ViewPost>> GetPublishPosts(int maxCount)
        {
           var   al = GetPostValue(x => x.Post.IsDraft.Equals(false), maxCount);
            return Task.FromResult(al);

        }

        public Task<IEnumerable<ViewPost>> SearchPost(string title)
        {
            // The title match is a case-insensitive substring test done by lowering both sides.
            // Drafts are excluded and at most 1000 results are returned.
            var al = GetPostValue(x => x.Post.Title.ToLower().Contains(title.ToLower()) && x.Post.IsDraft.Equals(false), 1000);
            return Task.FromResult(al);
        }

        public Task<IEnumerable<ViewComment>> GetComments(string postId)
        {
            // Matches comments by exact, case-sensitive post id and returns up to 1000 of them.
            var al = GetCommentValue(x => x.Post.PostId.Equals(postId), 1000);
            return Task.FromResult(al);
        }

        public Task<IEnumerable<int>> GetPageNumber(int totalCount, Func<Label, bool> Countexpression)
        {
            // Page numbering is left entirely to the post service, which receives the total and
            // the filter unchanged.
            return Task.FromResult(_PostService.GetPageNumber(totalCount, Countexpression).Result);
        }

        public Task<IEnumerable<ViewPost>> NextPost(int pageNumber, int totalCount, Func<Label, bool> NextExpression)
        {
            // Paging is done by the post service. This only maps its labels to view models,
            // leaving out the Date, video and audio fields that GetPostValue fills and taking the
            // image from ExtractImageUrl instead.
            var al = _PostService.NextPost(pageNumber, totalCount, NextExpression).Result.Select(x => new ViewPost
           {
               Title = x.Post.Title,
               TitleFirstLetter = x.Post.Title?.FirstOrDefault().ToString(),
               Name = x.Name,
               FormattedDate = x.Post.PostedDate.ToLongDateString(),
               PostId = x.Post.PostId,
               Author = x.Post.Author,
               PostImage = x.Post.Content.ExtractImageUrl(),
               Content = x.Post.Content.GetHtmlText(),
               Comments = _CommentServices.Get(x.Post.PostId).Result.Count()
           });
            return Task.FromResult(al);
        }

        public Task<IEnumerable<ViewPost>> PrevPost(int pageNumber, int totalCount, Func<Label, bool> PrevExpression)
        {
            // Mirror of NextPost for the previous page, with the same reduced mapping.
            var al = _PostService.PrevPost(pageNumber, totalCount, PrevExpression).Result.Select(x => new ViewPost
            {
                Title = x.Post.Title,
                TitleFirstLetter = x.Post.Title?.FirstOrDefault().ToString(),
                Name = x.Name,
                FormattedDate = x.Post.PostedDate.ToLongDateString(),
                PostId = x.Post.PostId,
                Author = x.Post.Author,
                PostImage = x.Post.Content.ExtractImageUrl(),
                Content = x.Post.Content.GetHtmlText(),
                Comments = _CommentServices.Get(x.Post.PostId).Result.Count()
            });
            return Task.FromResult(al);
        }

        public Task<IEnumerable<ViewPost>> GetPostByLabel(string Label, int maxCount)
        {
            // Label names compare ordinally and ignore case, so "News" and "news" match. Drafts
            // are left out.
            var al = GetPostValue(x => x.Post.IsDraft.Equals(false) && x.Name.Equals(Label, StringComparison.OrdinalIgnoreCase), maxCount);
            return Task.FromResult(al);
        }

        public Task<Label> GetPost(string labelName, string postId)
        {
            // Draft state is not checked here. FirstOrDefault yields the default Label when no
            // entry matches both the label name and the post id.
            var al = _PostService.Get(x => x.Name.Equals(labelName, StringComparison.OrdinalIgnoreCase) && x.Post.PostId.Equals(postId)).Result?.FirstOrDefault();
            return Task.FromResult(al);
        }
        public Task Subscribe(string email)
        {
            // Wait rethrows a mail service failure, wrapped in AggregateException, on the calling
            // thread before any task is returned.
            _MailService.Subscribe(email).Wait();
            return Task.CompletedTask;
        }

        public Task ContactUs(string email, string subject, string message)
        {
            _MailService.Send(email, subject, message).Wait();
            return Task.CompletedTask;
        }

        public Task<IEnumerable<ViewPost>> SearchPost(string title, string LabelName)
        {
            // Combines the case-insensitive title substring test with an ordinal case-insensitive
            // label match, and excludes drafts.
            var al = GetPostValue(x => x.Post.Title.ToLower().Contains(title.ToLower()) && x.Name.Equals(LabelName, StringComparison.OrdinalIgnoreCase) && x.Post.IsDraft.Equals(false), 1000);
            return Task.FromResult(al);
        }
        public Task PostComment(string name, string content, string postId)
        {
            // The service takes postId first, then name and content, unlike this method's
            // parameter order.
            _CommentServices.Add(postId, name, content).Wait();
            return Task.CompletedTask;
        }

        public Task ApplyCustomView(string fileName)
        {
            // The file name goes to the template service unchanged, and the call blocks until it
            // finishes.
            _TemplateService.ApplyCustomViewOnRuntime(fileName).Wait();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same blocking pattern as ApplyCustomView, routed to the template service's
        /// ApplyDordViewOnRuntime.
        /// </summary>
        public Task ApplyDordView(string fileName)
        {
            _TemplateService.ApplyDordViewOnRuntime(fileName).Wait();
            return Task.CompletedTask;
        }
    }
}
