namespace SelsaRio.Entity.Reoprt
{
    /// <summary>
    /// One cell of a report row: its column, the text shown, the link it opens and the front-end action.
    /// </summary>
    public class Item
    {
        public int id { get; set; }
        public string column { get; set; }
        public string text { get; set; }
        public string url { get; set; }
        public string action { get; set; }
    }
}
