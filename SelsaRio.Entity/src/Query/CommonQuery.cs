namespace SelsaRio.Entity.Query
{
    /// <summary>
    /// Filter of the simple lists (news, ranking): page, date range, type, user and quick filter.
    /// </summary>
    public class CommonQuery
    {
        public CommonQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public int byfilter { get; set; }
        public int QuickFilterMasterID { get; set; }
        public int user_id { get; set; }
        public string content { get; set; }
        public string originname { get; set; }
        public string external_type { get; set; }
        public string datetype { get; set; }
        public string dateAdded__gt { get; set; }
        public string dateAdded__lt { get; set; }
    }
}
