using Xunit;

namespace SelsaRio.Tests
{
    public class ChartTests
    {
        [Fact]
        public void ChartSeriesStartEmpty()
        {
            var chart = new SelsaRio.UI.Model.Chart();
            chart.data.Add(new SelsaRio.UI.Model.Chart_data());
            Assert.Empty(chart.data[0].values);
        }
    }
}
