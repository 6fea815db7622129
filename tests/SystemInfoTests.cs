/*
 * Checks that AutoDetect returns false when both of its arguments are null.
 */
using Xunit;

namespace USB_Historian.Tests
{
    public class SystemInfoTests
    {
        [Fact]
        public void AutoDetectWithoutAWindowsFolderFindsNothing()
        {
            Assert.False(new SystemInfo().AutoDetect(null, null));
        }
    }
}
