using SelsaRio.Entity;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class ColdCallJobTests
    {
        [Fact]
        public void J16AddedColdCallIsListed()
        {
            var c = Signed.As<coldcallController>();
            Assert.Contains("\"status\":true", Signed.Json(c.add("{\"chineseName\":\"冷呼周八\",\"mobile\":\"13900000016\"}")));
            Assert.Contains("冷呼周八", Signed.Json(c.list(new QueryParams { page = 1, paginate_by = 10 })));
        }
    }
}
