/*
 * Entity Framework Core context over SQLite with five tables; the services build a new one inside
 * each database call.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using Microsoft.EntityFrameworkCore;

namespace BcwebtonTechnologies.BloggerDotCore
{
    /// <summary>
    /// The blog's store: a SQLite file named by ConnectionString, its schema made on first use.
    /// </summary>
    public class BlogContext : DbContext
    {
        private IConfiguration Configuration;
        public DbSet<Post> Posts { get; set; }
        public DbSet<Label> Labels { get; set; }
        public DbSet<Page> Pages { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Subscriber> Subscribers { get; set; }
        public BlogContext(IConfiguration configuration)
        {
            // This must be set before EnsureCreated, which triggers OnConfiguring and so needs the
            // connection string.
            Configuration = configuration;
            // Creates the tables only when the database has none; an existing schema is left
            // unchanged.
            Database.EnsureCreated();
        }
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(Configuration.ConnectionString);
        }
    }
}
