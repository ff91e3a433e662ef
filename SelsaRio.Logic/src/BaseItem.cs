namespace SelsaRio.Logic
{
    /// <summary>
    /// An id and a name (e.g. a user picked for a record).
    /// </summary>
    public class BaseItem
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
