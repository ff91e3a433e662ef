namespace SelsaRio.Logic.Report
{
    /// <summary>
    /// The champion team/consultant tile of the report start page (no winners are computed: an empty object).
    /// </summary>
    public class ReportTop
    {
    }
}
