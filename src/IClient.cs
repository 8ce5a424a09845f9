/*
 * Declares the contract the blog client is used through: read operations return posts, pages,
 * comments and page numbers, and write operations return a plain Task.
 */
using BcwebtonTechnologies.BloggerDotCore;
using BcwebtonTechnologies.BloggerDotCore.Interface;
using BcwebtonTechnologies.BloggerDotCore.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Client
{
    /// <summary>
    /// Implemented by ClientTask, whose methods all finish their work before returning their tasks.
    /// </summary>
    public interface IClient
    {
        Task<IEnumerable<ViewPost>> GetPublishPosts(int MaxCount);
        Task<Label> GetPost(string postId);
        /// <summary>
        /// The two-argument overload also requires the entry's label name to match, ignoring case.
        /// </summary>
        Task<Label> GetPost(string labelName, string postId);
        Task<IEnumerable<ViewPost>> GetPostByLabel(string Label,int maxCount);
        Task<IEnumerable<ViewPage>> GetPublishPages(int MaxCount);
        Task<Page> GetPage(string pageId);
        Task<IEnumerable<ViewPost>> SearchPost(string title);
        Task<IEnumerable<ViewPost>> SearchPost(string title, string LabelName);
        Task<IEnumerable<ViewComment>> GetComments(string postId);
        /// <summary>
        /// The filters are Func delegates, so they run in memory on each label rather than being
        /// translated into a query.
        /// </summary>
        Task<IEnumerable<int>> GetPageNumber(int totalCount, Func<Label, bool> Countexpression);
        Task<IEnumerable<ViewPost>> NextPost(int pageNumber, int totalCount, Func<Label, bool> NextExpression);
        Task<IEnumerable<ViewPost>> PrevPost(int pageNumber, int totalCount, Func<Label, bool> PrevExpression);
        Task Subscribe(string email);
        Task ContactUs(string email, string subject, string message);
        Task PostComment(string name, string content,string postId);
        Task ApplyCustomView(string fileName);
        Task ApplyDordView(string fileName);
    }

}
