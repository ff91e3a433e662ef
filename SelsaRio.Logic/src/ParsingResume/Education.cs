namespace SelsaRio.Logic.ParsingResume
{
    /// <summary>
    /// An education of a résumé (ZPResumeEdu row): years, school, major (F1), degree (F2) and detail.
    /// </summary>
    public class Education
    {
        public int ID { get; set; }
        public string YearB { get; set; }
        public string YearE { get; set; }
        public string School { get; set; }
        public string F1 { get; set; }
        public string F2 { get; set; }
        public string detail { get; set; }
    }
}
