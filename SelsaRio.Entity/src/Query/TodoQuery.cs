namespace SelsaRio.Entity.Query
{
    public class TodoQuery
    {
        public string external_type { get; set; }
        public int external_id { get; set; }
        public int candidate_id { get; set; }
        public int unlimited { get; set; }
        public int user_id { get; set; }
        public int paginate_by { get; set; }
        public int page { get; set; }
        /// <summary>
        /// start and end are ints, separate from the string lastupdate bounds below.
        /// </summary>
        public int start { get; set; }
        public int end { get; set; }
        public string category { get; set; }
        public string date__until_this_week { get; set; }
        public string ordering { get; set; }
        public string team_id { get; set; }
        public string done__eq { get; set; }
        public string addedBy__eq { get; set; }
        public string type { get; set; }
        public string lastupdate { get; set; }
        /// <summary>
        /// lastupdate bounds are strings; their format and order are not checked here.
        /// </summary>
        public string lastupdate__gt { get; set; }
        public string lastupdate__lt { get; set; }
        public int byfilter { get; set; }
        public int tsuser_id { get; set; }
        public string alluserdata { get; set; }
        public string spresult { get; set; }
    }
}
