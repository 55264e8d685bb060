/*
 * Drives the debug screens in two ways. Some tests run a whole player through TestHost.RunPlayer
 * with a script and "--debug", then search its transcript after the line that echoes each command.
 * The others start in-process with AtTitle(true), send the same command lines through Program.Run,
 * and then read or change scene objects and the game data directly. Together they check that jumps
 * land on the right node, that editor rows write flags and logs into the data, and that a save
 * written from the debug window is the one a new game loads.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using RootManagers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    using static TestHost;

    /// <summary>The debug screens of a debug build: the jumps, the flag and save editors, the scenario picker.</summary>
    public class DebugTests
    {
        /// <summary>
        /// Takes the name of the scene at index 0 of the loaded scenes, not the active one.
        /// </summary>
        static string Scene { get { return SceneManager.GetSceneAt(0).name; } }

        [Fact]
        public void AJumpFromTheDebugScreenLandsOnTheNodeByIdAndByExitName()
        {
            // Commands run in order, one per line. The player returns to the title between the
            // jump by id and the jump by exit name, so both jumps start from the debug screen.
            var output = TestHost.RunPlayer("call TitleControl onDebugEdit\nkey F12\ncall DebugTopSceneControl OnJumpId 500\n"
                + "call DebugGameSceneControl OnReturn\ncall TitleControl onDebugEdit\ncall DebugTopSceneControl OnJump avgsingle\n", null, "--debug");

            // Cutting the transcript at the echoed command keeps later asserts from matching text
            // printed before it. If the command is never echoed, IndexOf gives -1 and Substring
            // throws, which fails the test.
            var byId = output.Substring(output.IndexOf("> call DebugTopSceneControl OnJumpId 500"));
            Assert.Contains("== scene: DebugInitGameScene", byId);
            Assert.Contains("_mainpanel/_text2: NodeID rootnode=500", byId);
            var byName = output.Substring(output.IndexOf("> call DebugTopSceneControl OnJump avgsingle"));
            // StartsWith on the text from the first "== scene:" after the command checks the first
            // scene loaded after the jump, not just any later one.
            Assert.StartsWith("== scene: AvgCheckScene", byName.Substring(byName.IndexOf("== scene:")));
            Assert.Contains("_mainpanel/_text2: NodeID rootnode=501", byName);
            Assert.Contains("Canvas/Panel/prologue/Text: prologue", byName);
            Assert.DoesNotContain("[Exception]", output);
        }

        [Fact]
        public void AFlagChangedInTheEditorIsKeptInTheData()
        {
            var game = AtTitle(true);
            Program.Run("call TitleControl onDebugEdit");
            // The row for flag 5 is looked up by its path below, so the rows must be built first.
            Program.Run("call DebugFlagInputSetControl CreatePrefabs");

            // The row takes the value as text; the assert shows it lands in the data as the number
            // 7.
            GameObject.Find("SystemFlags/#5").GetComponent<DebugSystemFlag>().OnSet("7");
            Assert.Equal(7, game.systemData.Flags[5]);

            // Back at the title and in the editor again, the new row shows the kept value.
            Program.Run("call DebugSceneControl OnReturnTitle");
            // Reopening the editor and rebuilding the rows shows that the field reads the value
            // back from the data rather than keeping what was typed.
            Program.Run("call TitleControl onDebugEdit");
            Program.Run("call DebugFlagInputSetControl CreatePrefabs");
            Assert.Equal("7", GameObject.Find("SystemFlags/#5").GetComponentInChildren<InputField>().text);
            Assert.Equal(7, game.systemData.Flags[5]);
        }

        [Fact]
        public void TheEditorsRowsWriteUserFlagsAndTheSceneImageAndBgmLogs()
        {
            var game = AtTitle(true);
            Program.Run("call TitleControl onDebugEdit");
            // Several DebugFlagInputSetControl objects exist, so the one named UserFlags is
            // picked. Single throws if no object or more than one has that name.
            Object.FindObjectsOfType<DebugFlagInputSetControl>().Single(c => c.name == "UserFlags").CreatePrefabs();
            Program.Run("call DebugFlagSetControl CreatePrefabs");
            Program.Run("call DebugCgFlag SetInit ev01a");

            GameObject.Find("UserFlags/#150").GetComponent<DebugSystemFlag>().OnSet("3");
            GameObject.Find("SceneFlags/eventwin").GetComponent<DebugScenarioFlag>().OnSet(true);
            GameObject.Find("ev01a").GetComponent<DebugCgFlag>().OnSet(true);
            var bgm = GameObject.Find("BgmFlag");
            // SetInit runs before OnSet so the row acts on this track name.
            bgm.GetComponent<DebugCgFlag>().SetInit("td13_bgm02");
            bgm.GetComponent<DebugCgFlag>().OnSet(true);

            Assert.Equal(3, game.userData.Flags[150]);
            Assert.True(game.avgDataUser.CheckSceneLog("eventwin"));
            Assert.False(game.avgDataUser.CheckSceneLog("prologue"));
            Assert.True(game.systemData.avgDataControl.CheckImageLog("ev01a"));
            Assert.True(game.systemData.avgDataControl.CheckBgmLog("td13_bgm02"));
            // The row's image and BGM toggles read the same logs under the name SetInit gave.
            GameObject.Find("ev01a").GetComponent<DebugNodeFlag>().OnChange();
            Assert.True(GameObject.Find("ev01a").GetComponent<Toggle>().isOn);
            // Clearing through the BGM row removes the log entry that the image row's OnSet added.
            bgm.GetComponent<DebugBgmFlag>().OnSet(false);
            Assert.False(game.systemData.avgDataControl.CheckBgmLog("td13_bgm02"));
            // The scene log's list pads each name to 15 characters.
            Program.Run("call DebugScenarioHander OnChange");
            // "eventwin" has 8 characters, so 7 spaces follow it in the shown text.
            Assert.Contains("SceneLog/_text: " + "eventwin".PadRight(15), Program.ShownTexts());
        }

        [Fact]
        public void TheInitialSaveWrittenFromTheDebugWindowIsTheOneANewGameLoads()
        {
            // The save is written into the game's StreamingAssets: a copy here, so the shipped one stays.
            var assets = Path.Combine(TestHost.NewScratch(), "Assets");
            // Both folders are copied whole into the scratch tree, which then serves as the asset
            // root for this session.
            foreach (var dir in new[] { "StreamingAssets", "Resources" }) Copy(Path.Combine(TestHost.Assets, dir), Path.Combine(assets, dir));
            AtTitle(true, assets);
            Program.Run("call TitleControl onDebugEdit");
            // Get fills the editor's fields from the data, and Set writes them back, so the edited
            // field is read between the two calls.
            Program.Run("call DebugGameDataHander OnGetResource");
            GameObject.Find("GameData/Resource0").GetComponent<InputField>().text = "4321";
            Program.Run("call DebugGameDataHander OnSetResource");

            Program.Run("key F12");
            Program.Run("call TestPositions OnInitSaveSave");
            Program.Run("call DebugSceneControl OnReturnTitle");
            // Starting a new game from the title must come up on node 1 with the resource written
            // into the save.
            Program.Run("call TitleControl onInitStart");

            Assert.Equal("SetupScene", Scene);
            Assert.Equal(1, GameDatas.Instance.rootManagerSave.currentNode.id);
            Assert.Equal(4321, GameDatas.Instance.userData.forceData.resource[0].now);
        }

        /// <summary>
        /// Copies every file below from into to, rebuilding subfolders through the relative path:
        /// from/a/b.txt becomes to/a/b.txt. File.Copy is called without overwrite, so it throws if
        /// a target file already exists.
        /// </summary>
        static void Copy(string from, string to)
        {
            foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, Path.GetRelativePath(from, f));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target);
            }
        }

        [Fact]
        public void ThePickerPlaysTheChosenStoryDirectlyOrThroughTheGraph()
        {
            var game = AtTitle(true);
            Program.Run("call TitleControl onDebugEdit");
            Program.Run("call DebugTopSceneControl OnJump avgsingle");
            var picker = Object.FindObjectOfType<AvgCheckControl>();

            // The picker is given its story through the event system's selected object, so the
            // button is selected before the handler is called.
            EventSystem.current.SetSelectedGameObject(GameObject.Find("Canvas/Panel/eventwin"));
            picker.OnAvg(new BaseEventData(EventSystem.current));
            Program.Settle(300);
            Assert.Equal("avgViews", Scene);
            // OnAvg plays the story on the picker's own node 501, while OnAvgRoot below moves on
            // to node 502.
            Assert.Equal(501, game.rootManagerSave.currentNode.id);
            Assert.Contains("avgPrefab/UiControl/WindowHandler/m_CanvasText: The enemy is routed, Commander. The road ahead is open.", Program.ShownTexts());

            // The debug window's jump goes back to the picker, whose "next" plays the chosen story on node 502.
            Program.Run("key F12");
            Program.Run("call TestPositions OnJumpId 501");
            // Looked up again after the jump instead of reusing the earlier reference.
            picker = Object.FindObjectOfType<AvgCheckControl>();
            EventSystem.current.SetSelectedGameObject(GameObject.Find("Canvas/Panel/tutorial"));
            picker.OnAvgRoot(new BaseEventData(EventSystem.current));
            Program.Settle(300);
            Assert.Equal("avgViews", Scene);
            Assert.Equal(502, game.rootManagerSave.currentNode.id);
            Assert.Equal("tutorial", game.avgDataUser.filename);
        }

        [Fact]
        public void TheDebugEntriesOpenOnlyInADebugBuild()
        {
            // The Debug entry under Title and the DebugWindowControl follow the flag passed to
            // AtTitle.
            AtTitle(false);
            Assert.False(GameObject.Find("Title").transform.Find("Debug").gameObject.activeSelf);
            Assert.Null(Object.FindObjectOfType<DebugWindowControl>());

            AtTitle(true);
            Assert.True(GameObject.Find("Title").transform.Find("Debug").gameObject.activeSelf);
            Assert.NotNull(Object.FindObjectOfType<DebugWindowControl>());
        }

        [Fact]
        public void ADebugScreenStartedBeforeTheGraphGoesToTheDebugMenuWithItsTestMission()
        {
            var game = AtTitle(true);
            // Clearing isStart makes DebugScene load as if the graph had not started.
            RootManager.isStart = false;

            SceneManager.LoadScene("DebugScene");
            Program.Settle(10);

            Assert.Equal("DebugInitGameScene", Scene);
            Assert.Equal("m01", game.userData.gameData.missionData.ident);
        }
    }
}
