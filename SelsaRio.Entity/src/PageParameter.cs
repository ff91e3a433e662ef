namespace SelsaRio.Entity
{
    /// <summary>
    /// A panel request from the page: the search values (as a T), the order, the paging and the
    /// extra filters (jsonFilter, a JSON array of FilterList).
    /// </summary>
    public class PageParameter<T>
    {
        public string jsonFilter { get; set; }
        public SearchArea<T> searchArea { get; set; }
        public OrderArea orderArea { get; set; }
        public PagerInfo pagerInfo { get; set; }
    }

    public class SearchArea<T>
    {
        public T jsonData { get; set; }
    }

    public class OrderArea
    {
        public string orderBy { get; set; }
    }

    public class PagerInfo
    {
        public int recordCount { get; set; }
    }

    /// <summary>One extra filter of a panel request: a field, how it compares, the value.</summary>
    public class FilterList
    {
        public string field { get; set; }
        public string op { get; set; }
        public string value { get; set; }
    }
}
