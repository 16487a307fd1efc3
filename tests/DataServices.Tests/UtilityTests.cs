/*
 * Checks that ReadErrorText.GetError turns a known code into text for the requested culture and
 * gives back the server's own description for a code it does not know.
 */
using GalvaTix.DalveVel.Utility;
using Xunit;

namespace DataServices.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ErrorTextIsLocalisedAndFallsBackToTheServersDescription()
        {
            Assert.Equal("请先登录", ReadErrorText.GetError("zh-CN", "SYS-001", "not logged in"));
            Assert.Equal("Please log in first", ReadErrorText.GetError("en-US", "SYS-001", "not logged in"));
            Assert.Equal("server text", ReadErrorText.GetError("zh-CN", "UNKNOWN-CODE", "server text"));
        }
    }
}
