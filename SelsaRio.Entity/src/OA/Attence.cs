namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// One attendance day of a user: clock times, department, position, leave/travel marks and the IP used.
    /// </summary>
    public class Attence
    {
        public int id { get; set; }
        public user user { get; set; }
        public string status { get; set; }
        public string date { get; set; }
        public string arrival { get; set; }
        public string arrival1 { get; set; }
        public string closing { get; set; }
        public string closing1 { get; set; }
        public team team { get; set; }
        public function function { get; set; }
        public string absence { get; set; }
        public string travel { get; set; }
        public string ipAddress { get; set; }
        public string remark { get; set; }
    }

    /// <summary>
    /// A position (job function) by name.
    /// </summary>
    public class function
    {
        public string name { get; set; }
    }
}
