
/*
 * Holds a city, a search request and an options string as plain text values. Each property reads
 * and writes its own private field with no checks, so any of them is null until assigned. The
 * class is internal, so it is visible only inside its own assembly.
 */
namespace SelsaRio.Entity.AllNetSearch
{
    //请求
    internal class SearchResume
    {
        string city;
        string searchRequest;
        string options;
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
            }
        }
        public string SearchRequest
        {
            get
            {
                return searchRequest;
            }
            set
            {
                searchRequest = value;
            }
        }
        public string Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }
    }
}
