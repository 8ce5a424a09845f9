/*
 * Shows the library end to end. It seeds a SQLite file in a new temp folder, then uses ClientTask
 * to list posts and pages, read one post, add and list a comment, search, subscribe and send a
 * contact mail. The seeding context is disposed before the client runs, so the rows are already
 * saved to the file when the client reads it.
 */
using BcwebtonTechnologies.BloggerDotCore;
using Client;
using Example;
using System;
using System.IO;

var folder = Directory.CreateTempSubdirectory().FullName;
// ContactUs at the end sends through localhost on port 8025, so an SMTP server must be listening
// there or that call fails.
var configuration = new Configuration { ConnectionString = $"Data Source={Path.Combine(folder, "blog.db")}", SmtpHost = "localhost", SmtpPort = 8025, MailAddress = "blog@example.com" };
using (var context = new BlogContext(configuration))
{
    var welcome = new Post { PostId = "welcome", Title = "Welcome", Content = "<p>The first post.</p>", Author = "Ann", PostedDate = new DateTime(2026, 12, 1) };
    var photos = new Post { PostId = "photos", Title = "Winter photos", Content = "<p>Snow.</p><img src=\"snow.jpg\">", Author = "Ann", PostedDate = new DateTime(2026, 12, 10) };
    var draft = new Post { PostId = "draft", Title = "Unfinished", Content = "<p>Later.</p>", Author = "Ann", PostedDate = new DateTime(2026, 12, 15), IsDraft = true };
    // Posts are stored through their labels. Welcome has two labels, so it is listed twice, once
    // as News and once as Blog. The tests expect the draft to stay out of listings and searches.
    context.Labels.AddRange(new Label { Name = "News", Post = welcome }, new Label { Name = "Blog", Post = welcome }, new Label { Name = "Photos", Post = photos }, new Label { Name = "News", Post = draft });
    context.Pages.Add(new Page { PageId = "about", Title = "About", Content = "<p>About this blog.</p>", PageDate = new DateTime(2026, 11, 1) });
    context.SaveChanges();
}

// The cache starts empty and IsMemoryCacheEnable is left false.
var client = new ClientTask(configuration, new MemoryCacheData());
foreach (var post in await client.GetPublishPosts(10))
{
    Console.WriteLine($"Post: {post.Title} [{post.Name}] {post.FormattedDate}, image {post.PostImage}: {post.Content}");
}
foreach (var page in await client.GetPublishPages(10))
{
    Console.WriteLine($"Page: {page.PageName} {page.FormattedDate}");
}
Console.WriteLine($"Read: {(await client.GetPost("welcome")).Post.Title}");
await client.PostComment("Bob", "Nice blog!", "welcome");
foreach (var comment in await client.GetComments("welcome"))
{
    Console.WriteLine($"Comment on {comment.PostTitle}: {comment.Name} says {comment.Content}");
}
// Matches the title "Winter photos" whatever the case of the search text.
foreach (var post in await client.SearchPost("winter"))
{
    Console.WriteLine($"Search 'winter': {post.Title}");
}
await client.Subscribe("reader@example.com");
Console.WriteLine("Subscribed reader@example.com");
await client.ContactUs("reader@example.com", "Hello", "Thanks for the posts.");
Console.WriteLine($"Contact mail sent to {configuration.MailAddress}");
