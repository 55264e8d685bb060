/*
 * Runs the player as its own process with no input; its log must reach the title, show the version
 * and report no exception.
 */
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartRunsFromTheFirstSceneToTheTitleWithTheGraphsVersion()
        {
            var output = TestHost.RunPlayer("");

            Assert.Contains("== scene: TitleScene", output);
            Assert.Contains("Game Version 1.00", output);
            Assert.DoesNotContain("[Exception]", output);
        }
    }
}
