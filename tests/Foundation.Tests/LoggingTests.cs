using AS.Logging;
using Xunit;

namespace Foundation.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void PostedMessageReachesTheHub()
        {
            var hub = new AsMessageManager("HUB");
            AsMessage got = null;
            hub.NewMessage += (s, e) => got = e;
            hub.addMsg(AsMessageCategory.INFO, "hello");
            Assert.NotNull(got);
        }
    }
}
