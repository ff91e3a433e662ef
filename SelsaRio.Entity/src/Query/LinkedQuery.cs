namespace SelsaRio.Entity.Query
{
    /// <summary>Data-center people search (linkedin_search/list): paging and words matched in name, company, title.</summary>
    public class LinkedQuery
    {
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string keyword { get; set; }
        public string company { get; set; }
        public string title { get; set; }
    }

    /// <summary>Data-center company search (linkedin_search/company_list): paging and a word in the company name.</summary>
    public class LinkedCompanyQuery
    {
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string keyword { get; set; }
    }
}
