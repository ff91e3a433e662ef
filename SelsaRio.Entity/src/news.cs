namespace SelsaRio.Entity
{
    /// <summary>
    /// A news item of the start page.
    /// </summary>
    public class news
    {
        public int id { get; set; }
        public string title { get; set; }
        public string dateAdded { get; set; }
    }
}
