/*
 * Drives the save screen and the options through the commands their screens run, one game process
 * per test, and checks files, dialogs, shown texts and game data. AtTitle starts a game at its
 * title. Given an earlier config folder, it starts the next run on the saves and settings left
 * there. ToPrologue and ToMissionSelect walk the story forward from the title. Yes answers the
 * open dialog, and Asking reads the static dialog flag, so a command that opens no dialog leaves
 * it false.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CoreSystem;
using RootManagers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    using static TestHost;

    /// <summary>The save screen (save, load, pages, delete, quick save and load) and the options, through their screens.</summary>
    public class SaveLoadAndOptionTests
    {
        /// <summary>The game started in this process and brought up to its title, as the start does.</summary>
        static GameDatas AtTitle(string config = null)
        {
            // NewGame points XDG_CONFIG_HOME at a new scratch folder and builds GameDatas there,
            // so a plain start sees no saves.
            TestHost.NewGame();
            if (config != null)
            {
                // The next start: the saves and settings the one before left.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                // NewGame already made an instance on the scratch folder; clearing it makes the
                // next Instance read the restored folder instead.
                typeof(GameDatas).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            // The second argument is the debug flag, so these tests start a normal build and use
            // the title's normal entry.
            Program.Start(TestHost.Assets, false);
            Program.Settle(600);
            return GameDatas.Instance;
        }

        static void ToPrologue()
        {
            // The title's normal start, then the setup screen's decision, puts the game in the
            // story, whose saves are titled Prologue.
            Program.Run("call TitleControl onInitStart");
            Program.Run("call SetupControl OnDecide");
        }

        static void ToMissionSelect()
        {
            ToPrologue();
            // Two clicks, choice 1 at the story's selection, then two more clicks: the first save
            // test finds the graph at node 3 afterwards.
            foreach (var c in new[] { "AvgUiControl OnClickButton", "AvgUiControl OnClickButton", "AvgCanvasSelectHandler onSelected 1",
                "AvgUiControl OnClickButton", "AvgUiControl OnClickButton" })
                Program.Run("call " + c);
        }

        /// <summary>
        /// Scene 0 is the first loaded scene, read afresh on each use.
        /// </summary>
        static string Scene { get { return SceneManager.GetSceneAt(0).name; } }

        /// <summary>
        /// DialogControl.isDialog is static and NewGame resets it, so it speaks only for the
        /// current game.
        /// </summary>
        static bool Asking { get { return DialogControl.isDialog; } }

        static void Yes() { Program.Run("call DialogControl onButtonEvent true"); }

        [Fact]
        public void ASaveFromTheStrategyMenuLoadsFromTheTitleAtItsNodeWithItsDataAndShowsItsDetails()
        {
            var game = AtTitle();
            ToMissionSelect();
            var scene = Scene;
            // Node 3 and flag 30 at 2 are the state the save must carry; the checks after the load
            // compare against them.
            Assert.Equal(3, game.rootManagerSave.currentNode.id);
            Assert.Equal(2, game.userData.Flags[30]);

            // Menu entry 9 opens the save screen, and slot 1 asks before it writes userdata1.dat
            // into the game's dirName.
            Program.Run("call MenuHandler OnManuScene 9");
            Program.Run("call SaveLoadControl OnSaveLoad 1");
            Assert.Equal("Save to this slot?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            Assert.True(File.Exists(Path.Combine(game.dirName, "userdata1.dat")));
            Assert.Equal("Mission Select", Shown("SaveLoad/Panel/ListPanel/saveload_1/TextTitle"));
            Assert.Equal("Normal", Shown("SaveLoad/Panel/InfoPanel/panel/Def"));

            // Going back to the title resets the flag to 0, so the values found after the load can
            // only come from the save.
            Program.Run("call SaveLoadControl OnTitleGobback");
            Yes();
            Assert.Equal("TitleScene", Scene);
            Assert.Equal(0, GameDatas.Instance.userData.Flags[30]);

            Program.Run("call TitleControl OnLoadShow");
            Assert.Equal("Mission Select", Shown("SaveLoad/Panel/ListPanel/saveload_1/TextTitle"));
            Program.Run("call SaveLoadControl OnSaveLoad 1");
            Yes();
            Assert.Equal(scene, Scene);
            Assert.Equal(3, GameDatas.Instance.rootManagerSave.currentNode.id);
            Assert.Equal(2, GameDatas.Instance.userData.Flags[30]);
            Assert.Equal("Mission Select", GameDatas.Instance.savedataAttach.name);
        }

        [Fact]
        public void ASaveMadeWithAShorterItemTableLoadsWithTheWholeTable()
        {
            var game = TestHost.NewGame();
            int count = game.userData.itemDatas.Count;
            // Dropping the last item makes a save with one item fewer than the table; the load
            // must bring the list back to the full count.
            game.userData.itemDatas.RemoveAt(count - 1);
            var path = Path.Combine(NewScratch(), "userdata.dat");
            BinaryLoad.SaveToBinaryFileZip(game.userData, path);

            Assert.Equal(count, BinaryLoad.LoadFromBinaryFileZip<userDataSet>(path).itemDatas.Count);
        }

        [Fact]
        public void ASlotShowsTheTurnAsTheMapCountsItAndTheConfirmedDialogCloses()
        {
            var game = AtTitle();
            ToMissionSelect();
            // Sets the counters the slot reads: with turn 2 and missions 1, the slot's Turn field
            // reads 3.
            game.userData.gameData.turn = 2;
            game.userData.gameData.missions = 1;

            Program.Run("call MenuHandler OnManuScene 9");
            Program.Run("call SaveLoadControl OnSaveLoad 1");
            Yes();
            // Shown gives null once no dialog text is on screen, so the confirmed dialog has
            // closed.
            Assert.Null(Shown("Dialog/Back/Panel/Text"));
            Assert.Equal("3", Shown("SaveLoad/Panel/ListPanel/saveload_1/panel/Turn"));
        }

        [Fact]
        public void TheQuickSlotFromTheStrategyMenuRefusesToLoadUntilAQuickSaveFillsIt()
        {
            var game = AtTitle();
            ToMissionSelect();
            var scene = Scene;

            // Menu 12 is the quick load; while savedataList[0], the quick slot, is empty, it opens
            // no dialog.
            Program.Run("call MenuHandler OnManuScene 12");
            Assert.False(Asking);
            Assert.Null(game.savedataList[0]);

            // Menu 11 asks before the quick save, which fills slot 0.
            Program.Run("call MenuHandler OnManuScene 11");
            Assert.Equal("Quick save?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            Assert.Equal("Mission Select", game.savedataList[0].datas.name);
            // Changing the flag after the save makes the quick load's restore visible: it must
            // come back to 2.
            game.userData.Flags[30] = 7;

            Program.Run("call MenuHandler OnManuScene 12");
            Assert.Equal("Quick load?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            Assert.Equal(scene, Scene);
            Assert.Equal(2, GameDatas.Instance.userData.Flags[30]);
        }

        [Fact]
        public void ASlotOnALaterPageTakesItsPagesNumberAndOnceDeletedRefusesToLoad()
        {
            var game = AtTitle();
            ToPrologue();
            // Opens the story's save screen on page 2. The asserted numbers fit page times ten
            // plus the slot's place, so slot 3 there is No. 23, with file userdata23.dat.
            Program.Run("call AvgUiControl OnSaveShow");
            Program.Run("call SaveLoadControl OnPageMove 2");
            Assert.Equal("No. 23", Shown("SaveLoad/Panel/ListPanel/saveload_3/TextIndex"));
            Program.Run("call SaveLoadControl OnSaveLoad 3");
            Yes();
            Assert.True(File.Exists(Path.Combine(game.dirName, "userdata23.dat")));
            Assert.Equal("Prologue", Shown("SaveLoad/Panel/ListPanel/saveload_3/TextTitle"));
            // The page tabs wrap: from page 2, three back is the last page, 10, and one on from there the first.
            Program.Run("call SaveLoadControl OnPageMoveCount -3");
            // By the same rule, page 10's first slot is 10 × 10 + 1 = No. 101.
            Assert.Equal("No. 101", Shown("SaveLoad/Panel/ListPanel/saveload_1/TextIndex"));
            Program.Run("call SaveLoadControl OnPageMoveCount 1");
            Assert.Equal("No. 1", Shown("SaveLoad/Panel/ListPanel/saveload_1/TextIndex"));
            // Back to page 2, so that place 3 again names save 23 for the delete.
            Program.Run("call SaveLoadControl OnPageMove 2");

            var control = UnityEngine.Object.FindObjectOfType<SaveLoadControl>();
            // Calls the delete handler directly with the event a click would carry: no source
            // objects, a pointer event on the current EventSystem, and the slot's place 3.
            control.OnDeletSaveLoad(new coreButtonEventData(null, null, new PointerEventData(EventSystem.current), 3));
            Program.Settle(300);
            Assert.Equal("Delete this save?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            // A confirmed delete removes both the file and the list entry at index 23.
            Assert.False(File.Exists(Path.Combine(game.dirName, "userdata23.dat")));
            Assert.Null(game.savedataList[23]);

            // Reopened as the load screen, the slot is now empty: loading it opens no dialog, and
            // the story scene stays.
            Program.Run("call SaveLoadControl Hide");
            Program.Run("call AvgUiControl OnLoadShow");
            Program.Run("call SaveLoadControl OnSaveLoad 3");
            Assert.False(Asking);
            Assert.Equal("avgViews", Scene);
        }

        [Fact]
        public void OptionsReachTheScreenTheFrameRateAndTheMixerAndAreReadBackOnTheNextStartAfterTheQuit()
        {
            var game = AtTitle();
            // The config folder this start wrote into is kept for the restart at the end.
            var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Program.Run("call OptionControl Show");
            Program.Run("call OptionControl ShowMode2 0");
            // On the system page, window size entry 2, full screen on and frame-rate entry 0; the
            // checks below read their effects on Screen and Application.
            Program.Run("call OptionSystemControl OnSetParam WindowSize 2");
            Program.Run("call OptionSystemControl OnSetParam FullScreen 1");
            Program.Run("call OptionSystemControl OnSetParam Qsetting2 0");
            Program.Run("call OptionControl ShowMode2 2");
            Program.Run("call OptionBattle2Control OnSetParam BattleSpeed 2");
            Program.Run("call OptionControl ShowMode2 3");
            Program.Run("call OptionVolumeControl OnSetParam MasterVolume 0.5");
            Assert.True(Screen.fullScreen);
            Assert.Equal(1920, Screen.width);
            Assert.Equal(30, Application.targetFrameRate);
            SoundManager5.Instance.audioMixer.GetFloat("MasterVolume", out var master);
            Assert.Equal(-12.04f, master, 2);

            // The quit asks first; the settings are written once it is confirmed.
            Program.Run("call OptionControl Hide");
            // onQuit only asks; QuitRequested turns true after Yes.
            Program.Run("call TitleControl onQuit");
            Assert.Equal("Quit the game?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            Assert.True(Application.QuitRequested);

            // Restarts on the kept config folder, so the window size, the mixer level and each
            // page's button texts come from what the quit wrote.
            game = AtTitle(config);
            Assert.Equal(2, game.optoinData.defaultOption.windowSize);
            SoundManager5.Instance.audioMixer.GetFloat("MasterVolume", out master);
            Assert.Equal(-12.04f, master, 2);
            Program.Run("call OptionControl Show");
            Program.Run("call OptionControl ShowMode2 0");
            Assert.Equal("1920x1080", Shown("OptionSystem/Panel/WindowSize/_ButtonText"));
            Assert.Equal("30 fps", Shown("OptionSystem/Panel/Qsetting2/_ButtonText"));
            Program.Run("call OptionControl ShowMode2 2");
            Assert.Equal("2.00", Shown("OptionBattle/Panel/BattleSpeed/WaitText"));
        }

        [Fact]
        public void TheResetAsksFirstThenPutsThePagesBackToTheirDefaults()
        {
            var game = AtTitle();
            ToPrologue();
            Program.Run("call AvgUiControl OnOptionShow");
            Program.Run("call OptionControl ShowMode2 1");
            // On the story's options page 1, the text auto wait and window alpha are moved off
            // their defaults of 2.0 and 1.
            Program.Run("call OptionAdvControl OnSetParam TextAuto 3.5");
            Program.Run("call OptionAdvControl OnSetParam WindowAlpha 0.5");
            Assert.Equal("3.5", Shown("OptionAdv/Panel/TextAuto/waitText"));

            Program.Run("call OptionControl OnResetSetting");
            // Answering no leaves the changed values in place.
            Program.Run("call DialogControl onButtonEvent false");
            Assert.Equal(0.5f, game.optoinData.avgOption.windowAlpha);
            Program.Run("call OptionControl OnResetSetting");
            // Answering yes puts them back, and the shown text is refreshed too.
            Yes();
            Assert.Equal("2.0", Shown("OptionAdv/Panel/TextAuto/waitText"));
            Assert.Equal(1f, game.optoinData.avgOption.windowAlpha);
        }

        [Fact]
        public void TheOptionsTitleEntryIsOffAtTheTitleAndReturnsToItFromTheStory()
        {
            AtTitle();
            Program.Run("call OptionControl Show");
            // At the title the entry does nothing: no dialog opens.
            Program.Run("call OptionControl OnTitleGobback");
            Assert.False(Asking);
            Program.Run("call OptionControl Hide");

            ToPrologue();
            Program.Run("call AvgUiControl OnOptionShow");
            // From the story it asks, and Yes returns to the title scene.
            Program.Run("call OptionControl OnTitleGobback");
            Assert.Equal("Return to the title screen?", Shown("Dialog/Back/Panel/Text"));
            Yes();
            Assert.Equal("TitleScene", Scene);
        }
    }
}
