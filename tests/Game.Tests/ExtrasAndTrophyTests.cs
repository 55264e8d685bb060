/*
 * Checks the title's extras and trophy list against the tables the game ships. Each test logs some
 * images, tracks or scenes in systemData.avgDataControl, or sets a system flag, then opens the
 * screen with a command line. It then reads the shown texts and the state of components. The
 * counts and percentages expected follow from the logged entries weighed against the table
 * contents given in the comments. The last test calls TrophyCheck.Check directly on a new game.
 */
using System.Linq;
using System.Reflection;
using CoreSystem;
using RootManagers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    using static TestHost;

    /// <summary>The title's extras (CG gallery, music room, scene replay) and trophy list, on the tables the game ships.</summary>
    public class ExtrasAndTrophyTests
    {
        /// <summary>
        /// Unlike the debug tests, this reads the active scene.
        /// </summary>
        static string Scene { get { return SceneManager.GetActiveScene().name; } }

        [Fact]
        public void TheGalleryCountsTheLoggedImagesAndOpensOnlyAnUnlockedEntry()
        {
            var game = AtTitle();
            // ExtraCgData: ev01 holds ev01a and ev01b, ev02 holds ev02a.
            game.systemData.avgDataControl.SetImageLog("advEvents/ev01a.png");

            Program.Run("call TitleControl onSceneRecollection");

            Assert.Equal("ExtraCgScene", Scene);
            // One image logged of the three in the table: 1/3 shows as 33%.
            Assert.Equal("33%", Shown("ExtraCgCanvas/Panel/ParText"));
            Assert.Equal("1/2", Shown("ExtraCgCanvas/Panel/Select/CgPrefab (0)/Count"));
            var select = GameObject.Find("ExtraCgCanvas/Panel/Select").transform;
            var cells = Enumerable.Range(0, 3).Select(i => select.Find("CgPrefab (" + i + ")").gameObject).ToArray();
            // An entry with a logged image gets its index, 0 here; the locked ev02 gets -1.
            Assert.Equal(new[] { 0, -1 }, cells.Take(2).Select(c => c.GetComponent<coreButtonExpander>().buttonIndex));
            // Only the two table entries have cells, so the third cell stays hidden.
            Assert.Equal(new[] { true, true, false }, cells.Select(c => c.activeSelf));

            var viewer = Object.FindObjectOfType<ImageViewerControl>();
            // Index -1, the locked cell's, must not open the viewer.
            Program.Run("call ExtraCgControl OnViewShow -1");
            Assert.False(viewer.isShow);
            Program.Run("call ExtraCgControl OnViewShow 0");
            Assert.True(viewer.isShow);
            // Only the logged image of ev01 is shown, not ev01b.
            Assert.Equal(new[] { "ev01a" }, viewer.Images);
        }

        [Fact]
        public void TheMusicRoomUnlocksTheHeardTracksAndPlaysPausesResumesAndStopsThem()
        {
            var game = AtTitle();
            // ExtraBgmData: td13_bgm02 (Setup), td13_bgm33 (Event Battle), td13_bgm42 (Victory).
            game.systemData.avgDataControl.SetBgmLog("bgm/td13_bgm33");
            Program.Run("call TitleControl onSceneRecollection");
            Program.Run("call ExtraMainControl SetPages ExtraBgmScene");

            Assert.Equal("ExtraBgmScene", Scene);
            var track = GameObject.Find("ExtraBgmCanvas/Panel/BgmMode/Track").transform;
            var tracks = Enumerable.Range(0, 4).Select(i => track.Find("track" + i).gameObject).ToArray();
            // Three tracks in the table: three cells shown, the fourth hidden.
            Assert.Equal(new[] { true, true, true, false }, tracks.Select(t => t.activeSelf));
            Assert.Equal(new[] { "1", "2", "3" }, tracks.Take(3).Select(t => t.GetComponent<Text>().text));
            // Only the second track, the one logged, can be pressed.
            Assert.Equal(new[] { false, true, false }, tracks.Take(3).Select(t => t.GetComponent<Selectable>().interactable));

            // The handlers as the track and transport buttons call them.
            var bgm = SoundManager5.Instance.bgm;
            // Track 0 is not logged, so asking for it plays nothing.
            Program.Call("ExtraBgmControl", "BgmPlayStop", "0");
            Assert.False(bgm.Source.isPlaying);
            Program.Call("ExtraBgmControl", "BgmPlayStop", "1");
            Assert.Equal("bgm/td13_bgm33", bgm.file);
            Assert.True(bgm.Source.isPlaying);
            Assert.Equal("Event Battle", Shown("ExtraBgmCanvas/Panel/BgmMode/PlayTrackText"));
            Program.Call("ExtraBgmControl", "BgmPause");
            Assert.False(bgm.Source.isPlaying);
            Program.Call("ExtraBgmControl", "BgmPlay");
            Assert.True(bgm.Source.isPlaying);
            Assert.Equal("bgm/td13_bgm33", bgm.file);
            Program.Call("ExtraBgmControl", "BgmStop");
            Assert.False(bgm.Source.isPlaying);
            // Stopping clears the title of the track that was playing.
            Assert.Null(Shown("ExtraBgmCanvas/Panel/BgmMode/PlayTrackText"));
        }

        [Fact]
        public void ASeenSceneIsReplayedThroughTheGraphAndTheReplayComesBack()
        {
            var game = AtTitle();
            // ExtraSceneData: prologue, eventwin; the story logs a scene by its file tag.
            game.systemData.avgDataControl.SetSceneLog("S_eventwin");
            Program.Run("call TitleControl onSceneRecollection");
            Program.Run("call ExtraMainControl SetPages ExtraSceneScene");
            // One scene logged of two gives 50%.
            Assert.Equal("50%", Shown("ExtraSceneCanvas/Panel/ParText"));

            // Index -1 stays on the replay list.
            Program.Run("call ExtraSceneControl OnViewShow -1");
            Assert.Equal("ExtraSceneScene", Scene);
            Program.Run("call ExtraSceneControl OnViewShow 1");

            Assert.Equal("avgViews", Scene);
            Assert.Equal("The enemy is routed, Commander. The road ahead is open.", Shown("avgPrefab/UiControl/WindowHandler/m_CanvasText"));
            // Two clicks end the replayed story, and the graph returns to the list with the same
            // count.
            Program.Run("call AvgUiControl OnClickButton");
            Program.Run("call AvgUiControl OnClickButton");
            Assert.Equal("ExtraSceneScene", Scene);
            Assert.Equal("50%", Shown("ExtraSceneCanvas/Panel/ParText"));
        }

        [Fact]
        public void ATrophyIsClearedByItsConditionAndTheListShowsIt()
        {
            var game = AtTitle();
            // Trophy 0: level 1 once system flag 9 (an ending) is set.
            game.systemData.Flags[9] = 1;
            Program.Run("call TitleControl onSceneTrophy");
            // An uncleared trophy shows its title but no rank text.
            Assert.Equal("Endings 9 and 10", Shown("TrophyCanvas/Panel/Trophies/Trophy00/toTitle"));
            Assert.Null(Shown("TrophyCanvas/Panel/Trophies/Trophy00/toText"));

            Program.Run("call TrophyControl OnTestCheckClear");
            // Going back to the title and reopening the list rebuilds it from the data after the
            // check.
            Program.Run("call TrophyControl OnReturnTitle");
            Program.Run("call TitleControl onSceneTrophy");

            // A value of 1 in achievements[0] is what the list shows as Bronze.
            Assert.Equal(1, game.systemData.achievements[0]);
            Assert.Equal("Bronze", Shown("TrophyCanvas/Panel/Trophies/Trophy00/toText"));
            Assert.Null(Shown("TrophyCanvas/Panel/Trophies/Trophy01/toText"));
        }

        [Fact]
        public void TheCompletionTrophiesCountTheExtrasTablesAgainstTheLogs()
        {
            var game = TestHost.NewGame();
            var log = game.systemData.avgDataControl;
            foreach (var image in new[] { "ev01a", "ev01b", "ev02a" }) log.SetImageLog(image);
            log.SetBgmLog("td13_bgm02");
            log.SetSceneLog("S_prologue");

            TrophyCheck.Check();

            // Seen over all: scenes 1 of 2 (the second set has none yet), images 3 of 3, tracks 1 of 3.
            Assert.Equal(new byte[] { 2, 4, 1 }, game.systemData.achievements.Skip(5).Take(3));
        }
    }
}
