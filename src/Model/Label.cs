namespace BcwebtonTechnologies.BloggerDotCore
{
    /// <summary>
    /// One label of a post; a post with several labels has one row for each.
    /// </summary>
    public class Label
    {
        public int LabelId { get; set; }
        public string Name { get; set; }
        public Post Post { get; set; }
    }
}
