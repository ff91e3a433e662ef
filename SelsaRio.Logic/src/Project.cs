namespace SelsaRio.Logic
{
    /// <summary>
    /// A project (job order) a candidate is in: id, title and client.
    /// </summary>
    public class Project
    {
        public int id { get; set; }
        public string jobTitle { get; set; }
        public object client { get; set; }
    }
}
