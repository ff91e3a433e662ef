namespace SelsaRio.Entity
{
    /// <summary>
    /// One choice of a code list (industry, function, education, status ...) as the pages show it.
    /// </summary>
    public class Option
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string value { get; set; }
        public string type { get; set; }
        public string zh_CN { get; set; }
        public string en_US { get; set; }
        public string color { get; set; }
        public string ext { get; set; }
        public string order { get; set; }
        public bool is_buildin { get; set; }
    }
}
