/*
 * xUnit tests that run ClientTask end to end against a real SQLite file in a new temp folder. The
 * constructor seeds three posts, one of them a draft, across four label rows, plus one comment and
 * two pages, one of them a draft. xUnit builds a new instance for each test, so each test gets its
 * own database, and Dispose deletes it. Some tests change Configuration or fill the shared cache
 * before calling the client, and the mail test starts a local netDumbster SMTP server.
 */
using BcwebtonTechnologies.BloggerDotCore;
using Client;
using Example;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class ClientTaskTests : IDisposable
    {
        readonly string Folder = Directory.CreateTempSubdirectory().FullName;
        readonly Configuration Configuration;
        readonly MemoryCacheData Cache = new MemoryCacheData();

        public ClientTaskTests()
        {
            // MailAddress is the To address that ContactUsMailsTheBlog checks.
            Configuration = new Configuration { ConnectionString = $"Data Source={Folder}/blog.db", MailAddress = "blog@example.com" };
            using (var context = new BlogContext(Configuration))
            {
                var hello = new Post { PostId = "p1", Title = "Hello World", Content = "<p>Hi &amp; bye</p><img src=\"a.png\">", PostedDate = new DateTime(2026, 1, 1) };
                var second = new Post { PostId = "p2", Title = "Second post", Content = "<video><source src=\"v.mp4\"></video><audio src=\"s.mp3\"></audio>", PostedDate = new DateTime(2026, 2, 1) };
                var draft = new Post { PostId = "p3", Title = "Draft post", Content = "", PostedDate = new DateTime(2026, 3, 1), IsDraft = true };
                // Adding a label also adds its post. p1 has two labels, so it yields two rows in
                // post lists.
                context.Labels.AddRange(new Label { Name = "News", Post = hello }, new Label { Name = "Tech", Post = hello }, new Label { Name = "News", Post = second }, new Label { Name = "News", Post = draft });
                context.Comments.Add(new Comment { Name = "Bob", Content = "First", CommemtDate = DateTime.Now, Post = hello });
                context.Pages.AddRange(new Page { PageId = "about", Title = "About", PageDate = new DateTime(2026, 1, 1) }, new Page { PageId = "hidden", Title = "Hidden", IsDraft = true });
                context.SaveChanges();
            }
        }

        /// <summary>
        /// A new ClientTask is built on each use, sharing Configuration and Cache, so settings
        /// changed earlier in a test apply to the next call.
        /// </summary>
        ClientTask Client => new ClientTask(Configuration, Cache);

        public void Dispose()
        {
            // Pooled SQLite connections can keep blog.db open, so they are cleared first to let
            // the folder be deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }

        [Fact]
        public async Task GetPublishPostsListsPublishedRowsNewestFirst()
        {
            var posts = (await Client.GetPublishPosts(10)).ToList();
            // The draft p3 is left out, p2 comes first because of its later date, and p1 appears
            // once for each label.
            Assert.Equal(new[] { "p2", "p1", "p1" }, posts.Select(x => x.PostId));
            // p1's two rows have the same date, so their names are sorted before they are
            // compared.
            Assert.Equal(new[] { "News", "Tech" }, posts.Skip(1).Select(x => x.Name).OrderBy(x => x));
            // Content is the HTML's text with &amp; decoded, Comments counts Bob's comment, and
            // PostImage is the img src.
            Assert.Equal(("Hi & bye", 1, "a.png"), (posts[1].Content, posts[1].Comments, posts[1].PostImage));
            // The video URL comes from a source element inside the video tag.
            Assert.Equal(("v.mp4", "s.mp3", null), (posts[0].PostVideo, posts[0].PostAudio, posts[0].PostImage));
            // A count of 1 keeps only the newest row.
            Assert.Equal("p2", (await Client.GetPublishPosts(1)).Single().PostId);
        }

        [Fact]
        public async Task CacheIsReadWhenEnabled()
        {
            Configuration.IsMemoryCacheEnable = true;
            // With the cache on, the client is expected to read posts from _PostKey and pages from
            // _PageKey instead of the database, so only the cached entries come back.
            Cache["_PostKey"] = new[] { new Label { Name = "Cached", Post = new Post { PostId = "c1", Title = "Cached", Content = "" } } };
            Cache["_PageKey"] = new[] { new Page { PageId = "cp", Title = "Cached page" } };
            Assert.Equal("c1", (await Client.GetPublishPosts(10)).Single().PostId);
            Assert.Equal("cp", (await Client.GetPublishPages(10)).Single().PageId);
        }

        [Fact]
        public async Task GetPostFindsPostAndLabel()
        {
            Assert.Equal("Hello World", (await Client.GetPost("p1")).Post.Title);
            Assert.Null(await Client.GetPost("none"));
            // Label names match whatever their case; p2 has no Tech label, so the result is null.
            Assert.Equal("Tech", (await Client.GetPost("TECH", "p1")).Name);
            Assert.Null(await Client.GetPost("Tech", "p2"));
        }

        [Fact]
        public async Task LabelAndSearchReturnMatchingPublishedPosts()
        {
            // Label and search text match whatever their case, drafts never match, and a label
            // narrows a search.
            Assert.Equal("p1", (await Client.GetPostByLabel("tech", 10)).Single().PostId);
            Assert.Equal("p2", (await Client.SearchPost("SECOND")).Single().PostId);
            Assert.Empty(await Client.SearchPost("draft"));
            Assert.Equal("p1", (await Client.SearchPost("hello", "tech")).Single().PostId);
            Assert.Empty(await Client.SearchPost("second", "tech"));
        }

        [Fact]
        public async Task PagesListPublishedAndGetOne()
        {
            Assert.Equal("about", (await Client.GetPublishPages(10)).Single().PageId);
            // The draft page is returned by id even though GetPublishPages leaves it out.
            Assert.Equal("Hidden", (await Client.GetPage("hidden")).Title);
            Assert.Null(await Client.GetPage("none"));
        }

        [Fact]
        public async Task PostCommentShowsOnThatPostAlone()
        {
            await Client.PostComment("Ann", "Nice", "p2");
            var comment = (await Client.GetComments("p2")).Single();
            Assert.Equal(("Ann", "Nice", "Second post"), (comment.Name, comment.Content, comment.PostTitle));
            Assert.Equal("Bob", (await Client.GetComments("p1")).Single().Name);
            // A comment on an unknown post id is expected to throw.
            await Assert.ThrowsAnyAsync<Exception>(() => Client.PostComment("Ann", "Lost", "none"));
        }

        [Fact]
        public async Task PagingWalksTheRows()
        {
            Func<Label, bool> published = x => !x.Post.IsDraft;
            // The three published rows at two a page make pages 1 and 2.
            Assert.Equal(new[] { 1, 2 }, (await Client.GetPageNumber(2, published)));
            // The page after page 1 holds only the third row, which is p1 with its image and its
            // one comment.
            var next = (await Client.NextPost(1, 2, published)).Single();
            Assert.Equal(("p1", "a.png", 1), (next.PostId, next.PostImage, next.Comments));
            // Going back from page 2 gives the two rows of page 1.
            Assert.Equal(new[] { "p2", "p1" }, (await Client.PrevPost(2, 2, published)).Select(x => x.PostId));
        }

        [Fact]
        public async Task SubscribeStoresTheAddress()
        {
            await Client.Subscribe("reader@example.com");
            // Reads through a new context to see the row the client saved.
            Assert.Equal("reader@example.com", new BlogContext(Configuration).Subscribers.Single().Email);
        }

        [Fact]
        public async Task ContactUsMailsTheBlog()
        {
            // netDumbster listens on a free port, which is copied into Configuration before the
            // client is built.
            using (var server = netDumbster.smtp.SimpleSmtpServer.Start())
            {
                Configuration.SmtpHost = "localhost";
                Configuration.SmtpPort = server.Configuration.Port;
                await Client.ContactUs("reader@example.com", "Question", "Hello there");
                var mail = server.ReceivedEmail.Single();
                Assert.Equal(("reader@example.com", "blog@example.com", "Question"), (mail.FromAddress.Address, mail.ToAddresses.Single().Address, mail.Subject));
                // The message text is carried in the first part of the mail body.
                Assert.Contains("Hello there", mail.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public async Task ViewsAreApplied()
        {
            // Each folder gets an Index.cshtml whose text is the folder's name, so the copied
            // file's text shows where it came from.
            foreach (var name in new[] { "views", "custom", "dord" })
            {
                Directory.CreateDirectory(Path.Combine(Folder, name));
                File.WriteAllText(Path.Combine(Folder, name, "Index.cshtml"), name);
            }
            Configuration.ViewPath = Path.Combine(Folder, "views");
            Configuration.CustomViewPath = Path.Combine(Folder, "custom");
            Configuration.DordViewPath = Path.Combine(Folder, "dord");
            // Applying a view overwrites the file already in views, and the second apply
            // overwrites the first.
            await Client.ApplyCustomView("Index.cshtml");
            Assert.Equal("custom", File.ReadAllText(Path.Combine(Folder, "views", "Index.cshtml")));
            await Client.ApplyDordView("Index.cshtml");
            Assert.Equal("dord", File.ReadAllText(Path.Combine(Folder, "views", "Index.cshtml")));
        }
    }
}
