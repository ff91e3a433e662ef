using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class UserJobTests
    {
        [Fact]
        public void ContextDescribesTheSignedInUser()
        {
            string json = Signed.Json(Signed.As<userController>().context());
            Assert.Contains("\"uid\":-99", json);
            Assert.Contains("\"chineseName\":\"Administrator\"", json);
        }
    }
}
