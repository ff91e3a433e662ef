namespace SelsaRio.Core
{
    /// <summary>
    /// The document list query the front end sends: paging, folders, owner, linked customer/project and filters.
    /// </summary>
    public class DocumentQuery
    {
        public int page { get; set; }
        public int paginate_by { get; set; }
        public int byfilter { get; set; }
        public string folder_id { get; set; }
        public string folder2_id { get; set; }
        public int user_id { get; set; }
        public int customerid { get; set; }
        public int projectid { get; set; }
        public int absorbed { get; set; }
        public string content { get; set; }
        public string originname { get; set; }
        public string liststatus { get; set; }
        public string status_type { get; set; }
        public string dateAdded__gt { get; set; }
        public string dateAdded__lt { get; set; }
    }
}
