namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// A mail template: title, subject and body, its order, owner and share flag.
    /// </summary>
    public class email_templete
    {
        public int id { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string order { get; set; }
        public string user { get; set; }
        public int share { get; set; }
    }
}
