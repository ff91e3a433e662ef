namespace SelsaRio.Logic.ParsingResume
{
    /// <summary>
    /// A work experience of a résumé (ZPResumeWork row): years, company, title (F1) and F5.
    /// </summary>
    public class Work
    {
        public int ID { get; set; }
        public string YearB { get; set; }
        public string YearE { get; set; }
        public string Company { get; set; }
        public string F1 { get; set; }
        public string F5 { get; set; }
    }
}
