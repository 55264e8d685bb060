/*
 * Drives the title screen, the setup screen and the story player through Player.Program's command
 * lines, on the data the game ships. Most tests reset to the title with AtTitle, run "call
 * <component> <method> [args]" commands one at a time, and read what is shown at a path with
 * Shown. Two tests instead run a whole command script with RunPlayer and search its printed
 * output, where "== scene:" lines mark each scene load. Two more check the XML script decoder,
 * once against the shipped binary prologue and once against a single line of text.
 */
using System.IO;
using System.Linq;
using AvgSystem;
using RootManagers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    using static TestHost;

    /// <summary>The title's new game, its setup screen and the story player, on the data the game ships.</summary>
    public class TitleAndStoryTests
    {
        /// <summary>
        /// This is the path of the story window's main text, which the tests read for the current
        /// line.
        /// </summary>
        const string Window = "avgPrefab/UiControl/WindowHandler/m_CanvasText";

        [Fact]
        public void ANewGameGoesFromTheTitleThroughTheSetupToTheProloguesFirstLine()
        {
            // The commands run in order, one per line; the asserts search the printed scene and
            // text lines as substrings.
            var output = TestHost.RunPlayer("call TitleControl onInitStart\ncall SetupControl OnDecide\n");

            Assert.Contains("== scene: SetupScene", output);
            Assert.Contains("Setup/difficulty2/Label: Normal", output);
            Assert.Contains("== scene: avgViews", output);
            Assert.Contains("WindowHandler/m_NameText: Adjutant", output);
            Assert.Contains("WindowHandler/m_CanvasText: Commander, the border fort has fallen silent.", output);
            Assert.DoesNotContain("[Exception]", output);
        }

        [Fact]
        public void AScreensCueSequenceCanStartTheNextOneFromItsEndCallback()
        {
            AtTitle();
            var view = Object.FindObjectOfType<TitleView>();
            bool chained = false;
            // Clearing the queue first means only the two waits below run.
            view.ResetCue();
            view.AddCue("wait");
            // The first sequence's end callback queues and starts a second sequence on the same
            // view, and only that second callback sets chained.
            view.ExecCue(() => { view.AddCue("wait"); view.ExecCue(() => chained = true); });

            // At most ten frames are stepped, stopping once the chain finishes, so a sequence that
            // never ends fails the assert instead of hanging.
            for (int i = 0; i < 10 && !chained; i++) Engine.Step();

            Assert.True(chained);
        }

        [Theory]
        [InlineData("OnLoadShow", "TitleScene", "SaveLoad")]
        [InlineData("onSceneRecollection", "ExtraCgScene", "ExtraCgCanvas")]
        [InlineData("onSceneTrophy", "TrophyScene", "TrophyCanvas")]
        [InlineData("onQuit", "TitleScene", "Dialog")]
        public void TheTitlesEntriesLeadWhereTheirCodeSendsThem(string entry, string scene, string modal)
        {
            AtTitle();

            Program.Run("call TitleControl " + entry);

            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            // The open modal is read from CoreModalControl's avtiveGameObject, spelled as the
            // class spells it.
            Assert.Equal(modal, CoreModalControl.Instance.avtiveGameObject.name);
            // No entry requests a quit by itself, onQuit included.
            Assert.False(Application.QuitRequested);
            if (entry != "onQuit") return;
            // the game asks before it quits
            Program.Run("call DialogControl onButtonEvent true");
            Assert.True(Application.QuitRequested);
        }

        [Fact]
        public void TheTutorialAdvancesTakesTheChosenBranchAndEndsBackAtTheTitle()
        {
            // Two clicks reach the choice, onSelected 1 picks the second option (Battles), and two
            // more clicks finish that branch.
            var output = TestHost.RunPlayer("call TitleControl onSceneTutorial\ncall AvgUiControl OnClickButton\ncall AvgUiControl OnClickButton\n"
                + "call AvgCanvasSelectHandler onSelected 1\ncall AvgUiControl OnClickButton\ncall AvgUiControl OnClickButton\n");

            Assert.Contains("m_CanvasText: Which part shall we go over?", output);
            Assert.Contains("selectButton1/Text: Battles", output);
            Assert.Contains("m_CanvasText: In battle, your units act in turn.", output);
            // Text from the other branch must never appear, which shows that only the chosen
            // branch ran.
            Assert.DoesNotContain("On the map, move", output);
            Assert.Contains("m_CanvasText: That is all for now.", output);
            // Taking the output from the last scene marker onwards checks the final scene loaded,
            // not just any scene that was loaded.
            Assert.StartsWith("== scene: TitleScene", output.Substring(output.LastIndexOf("== scene:")));
            Assert.DoesNotContain("[Exception]", output);
        }

        [Fact]
        public void TheProloguesChoiceRunsTheScriptsCallbackWhichSetsItsFlag()
        {
            var game = AtTitle();
            Program.Run("call TitleControl onInitStart");
            Program.Run("call SetupControl OnDecide");
            Program.Run("call AvgUiControl OnClickButton");
            Program.Run("call AvgUiControl OnClickButton");
            // The flag is still 0 just before the choice, so the 2 below can only come from
            // selecting the option.
            Assert.Equal(0, game.userData.Flags[30]);

            // Option 1 leads to the "march" label, whose next cut's pre-event calls setAdvFlags
            // with "=", "2", "30", as the decoder test checks.
            Program.Run("call AvgCanvasSelectHandler onSelected 1");

            Assert.Equal(2, game.userData.Flags[30]);
            Assert.Equal("Then we march at dawn. The men are ready.", Shown(Window));
        }

        [Fact]
        public void TheXmlDecoderMakesTheShippedPrologueFromItsScript()
        {
            var script = Path.Combine(TestHost.Assets, "DataMaker", "scenario", "prologue.xml");
            var decoded = new AvgXmlDecoder().getDecodeExec(script);
            var shipped = BinaryLoad.LoadFromBinaryFileZip<avgViewControlRoot>(Path.Combine(TestHost.Assets, "StreamingAssets", "scenario", "prologue.bytes"));

            // Comparing the cuts' descriptions in order checks that decoding the XML gives the
            // same cuts as the shipped binary file.
            Assert.Equal(Describe(shipped), Describe(decoded));
            // What the story reads: a choice whose labels lead to control cuts, the callback by name with its
            // arguments, and a last cut that leaves to the graph's "next".
            var choice = decoded.cuts.Single(c => c.select_enable);
            Assert.Equal(new[] { "hold", "march" }, choice.select.Select(s => s.jumplabel));
            Assert.All(choice.select, s => Assert.True(s.enable));
            var march = decoded.cuts.FindIndex(c => c.labelname == "march");
            Assert.Equal("setAdvFlags", decoded.cuts[march + 1].preEvent.func);
            Assert.Equal(new[] { "=", "2", "30" }, decoded.cuts[march + 1].preEvent.option);
            Assert.Equal("QUIT", decoded.cuts.Last().jumplabel);
            Assert.Equal("next", decoded.cuts.Last().jumpOtption);
        }

        [Fact]
        public void AScriptLineHoldingTheWordLINEIsDecodedAsText()
        {
            var script = Path.Combine(TestHost.NewScratch(), "line.xml");
            // A minimal script: one new cut with a name and a text line that holds the word LINE.
            File.WriteAllLines(script, new[] { "<Scenario event=\"\">", "<Cut type=\"new\">", "\t<Name>Adjutant</Name>",
                "\t<Text>HOLD THE LINE!</Text>", "</Cut>", "</Scenario>" });

            var decoded = new AvgXmlDecoder().getDecodeExec(script);

            Assert.Contains(decoded.cuts, c => c.window?.text == "HOLD THE LINE!");
        }

        static string[] Describe(avgViewControlRoot r)
        {
            // Each cut becomes one string of its control flag, labels, jump, window name and text,
            // pre-event function and options, and its choices as text>label; null parts join as
            // empty fields, so cuts without a window or event still compare.
            return r.cuts.Select(c => string.Join("|", c.controlCut, c.labelname, c.jumplabel, c.jumpOtption, c.window?.name, c.window?.text,
                c.preEvent?.func, c.preEvent == null ? "" : string.Join(",", c.preEvent.option),
                string.Join(",", c.select.Select(s => s.text + ">" + s.jumplabel)))).ToArray();
        }

        [Theory]
        [InlineData(-1, false)]
        [InlineData(0, true)]
        public void TheSetupOffersNightmareOnlyOnceTheSystemFlagReachesTheIniRequirement(int offset, bool offered)
        {
            var game = AtTitle();
            // Offset -1 leaves the flag one short of the requirement and offset 0 meets it
            // exactly, so the two cases sit on either side of the boundary.
            game.systemData.Flags[24] = UIMod.Settings.Instance.Gameplay.NightmareRequirements + offset;

            Program.Run("call TitleControl onInitStart");

            Assert.Equal(offered, GameObject.Find("Setup").transform.Find("difficulty5").gameObject.activeSelf);
            Assert.Equal(offered, Shown("Setup/difficulty5/Label") == "Nightmare");
        }

        [Fact]
        public void TheSetupKeepsTheChosenDifficulty()
        {
            var game = AtTitle();
            Program.Run("call TitleControl onInitStart");

            // Setting the toggle stands in for the player's click; OnDecide then stores its
            // number, 3, as the difficulty.
            GameObject.Find("Setup").transform.Find("difficulty3").GetComponent<Toggle>().isOn = true;
            Program.Run("call SetupControl OnDecide");

            Assert.Equal(3, game.userData.gameData.difficulty);
            Assert.Equal("avgViews", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheBacklogListsTheShownLinesNewestFirst()
        {
            AtTitle();
            Program.Run("call TitleControl onInitStart");
            Program.Run("call SetupControl OnDecide");
            Program.Run("call AvgUiControl OnClickButton");

            Program.Run("call AvgUiControl OnLogShow");
            // After one click the second line is shown, so log entry 0 holds it and entry 1 the
            // first line, newest first; the name appears in brackets.
            Assert.Equal("Scouts report enemy divisions crossing the river. How do we meet them?", Shown("avgPrefab/CanvasLogControl2/logObject/View/List/0/m_LogText"));
            Assert.Equal("【Adjutant】", Shown("avgPrefab/CanvasLogControl2/logObject/View/List/0/m_NameText"));
            Assert.Equal("Commander, the border fort has fallen silent.", Shown("avgPrefab/CanvasLogControl2/logObject/View/List/1/m_LogText"));

            Program.Run("call AvgCanvasLogControl2 OnCloseClick");
            // Once the log is closed, no shown text's path contains logObject.
            Assert.DoesNotContain(Program.ShownTexts(), t => t.Contains("logObject"));
        }

        [Fact]
        public void AutoModeAdvancesByItselfAndSkipModeSkipsOnlyTextAlreadyRead()
        {
            AtTitle();
            Program.Run("call TitleControl onSceneTutorial");
            // On the first run nothing has been read yet, so skip mode stops at the opening line.
            Program.Run("call AvgUiControl OnSkipMode");
            Assert.StartsWith("Welcome, Commander.", Shown(Window));

            Program.Run("call AvgUiControl OnAutoMode");
            Assert.Equal("Battles", Shown("avgPrefab/SelectHandler/Panel/selectButton1/Text"));
            Program.Run("call AvgCanvasSelectHandler onSelected 0");
            // 600 frames give auto mode time to play out branch 0 and return to the title.
            Program.Run("frames 600");
            Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);

            Program.Run("call TitleControl onSceneTutorial");
            // On the second run the lines before the choice have already been read, so skip mode
            // runs straight to the selector and stops there.
            Program.Run("call AvgUiControl OnSkipMode");
            Assert.Equal("Battles", Shown("avgPrefab/SelectHandler/Panel/selectButton1/Text"));
            Assert.Equal(AvgDataControl.StageStatus.execViewSelector, AvgDataControl.stageStatus);
        }
    }
}
