using Xunit;

namespace TALVENOR.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void SignInReachesTheHomeTab()
        {
            SignIn();
            Assert.Contains("*Home", Phone.Screen);
        }
    }
}
