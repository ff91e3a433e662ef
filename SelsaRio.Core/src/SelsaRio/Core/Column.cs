namespace SelsaRio.Core
{
    /// <summary>
    /// One column head of a report table: its text and CSS style.
    /// </summary>
    public class Column
    {
        public string text { get; set; }
        public string style { get; set; }
    }
}
