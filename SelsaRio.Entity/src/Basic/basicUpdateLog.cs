namespace SelsaRio.Entity.Basic
{
    /// <summary>One change-log row (KeyUpdateLog): what changed on which record, from what to what, by whom and when.</summary>
    public class basicUpdateLog
    {
        public int id { get; set; }
        public string type { get; set; }
        public int external_id { get; set; }
        public string field { get; set; }
        public string old_value { get; set; }
        public string new_value { get; set; }
        public int user_id { get; set; }
        public string user_name { get; set; }
        public string date { get; set; }
    }

    /// <summary>One person and number a call can go to (updatelog/getphonelist).</summary>
    public class onephonelist
    {
        public int id { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string type { get; set; }
    }
}
