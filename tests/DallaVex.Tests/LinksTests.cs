using System.Linq;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The start's first run, links and pushes opened from outside, and the start's background
    /// work, each from the start in AndroidHost against the backend in-process.
    /// </summary>
    public class LinksTests
    {
        [Fact]
        public void The_first_start_shows_the_walkthrough_with_the_privacy_policy_then_Home()
        {
            using (var app = new StartedApp())
            {
                Assert.Contains("(WalkthroughDisplayPage)", StartedApp.FirstStart[0]);
                Assert.Contains("(PrivacyPolicyPopupPage)", StartedApp.FirstStart[0]);
                Assert.StartsWith("== Home (Home)", StartedApp.FirstStart.Last());
            }
        }
    }
}
