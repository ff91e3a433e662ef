namespace SelsaRio.Logic
{
    /// <summary>
    /// A name/value pair of a settings list.
    /// </summary>
    public class ListItem
    {
        public ListItem(string text, string value)
        {
            this.text = text;
            this.value = value;
        }

        public string text { get; set; }
        public string value { get; set; }
    }
}
