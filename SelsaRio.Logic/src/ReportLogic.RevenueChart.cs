/*
 * Extends the partial ReportLogic class with a method that takes a report query and returns a
 * newly created Chart.
 */
namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        public SelsaRio.UI.Model.Chart RevenueChart(SelsaRio.Entity.Query.ReportQuery query)
        {
            return new SelsaRio.UI.Model.Chart { };
        }
    }
}
