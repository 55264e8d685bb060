using RootManagers;
using UnityEngine.SceneManagement;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    /// <summary>The node graph that RootManager walks, with the node functions of defaultNodeEventClass.</summary>
    public class GraphTests
    {
        [Fact]
        public void TheGraphEntersTheMapLeavesItByItsNamedExitsAndReturnsToTheTitle()
        {
            var game = TestHost.AtTitle(true);
            Program.Run("call TitleControl onDebugStart");
            Program.Run("call MissionControl OnMissionSelect 0");
            Program.Run("call MissionControl OnMissionDone");
            var at = game.rootManagerSave.currentNode;
            Assert.Equal(4, at.id);
            Assert.Equal("MapScene", SceneManager.GetActiveScene().name);
            int turns = game.userData.gameData.missions;

            // "win" leads to the turn's end, whose node function runs, and back to the map.
            RootManager.GoRootNode("win");
            Program.Settle(600);
            Assert.Equal(4, game.rootManagerSave.currentNode.id);
            Assert.Equal(turns + 1, game.userData.gameData.missions);
            Assert.Equal("MapScene", SceneManager.GetActiveScene().name);

            // "lose" leads to a node that goes back to the title, at the graph's start.
            RootManager.GoRootNode("lose");
            Program.Settle(600);
            Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
            Assert.Equal(0, game.rootManagerSave.currentNode.id);
        }
    }
}
