/*
 * These tests run the real game through TestHost and Program, bring it to a screen the UIMod
 * add-on extends, and then check the text it shows, the game data it changes and its hire-cost
 * calculation. Most tests start from AtTitle. AtTitle builds a scratch folder and clears the
 * add-on's settings singleton, so each test reads its own ui-mod.ini. Open also loads a scene.
 * Hover and Type imitate the pointer and the keyboard, and Shown, imported statically from
 * TestHost, reads the text at a scene path. Program.Settle or Engine.Step must run between an
 * action and its assertion so the game can process frames.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using DataSet;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity;
using UIMod.Unity.Components;
using UIMod.Unity.DataObjects;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    using static TestHost;

    /// <summary>
    /// The UIMod add-on in the running game: its settings file beside the game's data folder, its keys in the
    /// story, and what its add-ons show on the screens that create them, computed from the game's data.
    /// </summary>
    public class UIModTests
    {
        /// <summary>
        /// A fresh game brought up to its title as the start does, from a folder of its own whose Assets is the
        /// repository's, with the given ui-mod.ini beside it (none: the game writes its defaults there). The
        /// add-on reads its settings and its asset references once a process, on first use, so both are dropped.
        /// </summary>
        static GameDatas AtTitle(string ini = null, bool debugBuild = false)
        {
            var root = TestHost.NewScratch();
            var assets = Path.Combine(root, "Assets");
            // A symbolic link lets the scratch game use the repository's Assets without copying
            // them, and the ini can sit beside that folder.
            Directory.CreateSymbolicLink(assets, TestHost.Assets);
            if (ini != null) File.WriteAllText(Path.Combine(root, "ui-mod.ini"), ini);
            // Settings keeps its loaded instance in a private static field. Setting that field to
            // null through reflection makes the next access read this test's ini instead of one
            // cached by an earlier test in the same process.
            typeof(UIMod.Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return TestHost.AtTitle(debugBuild, assets);
        }

        /// <summary>The title, then an army screen's scene as its menu entry loads it.</summary>
        static GameDatas Open(string scene)
        {
            var game = AtTitle();
            // The scene is loaded directly, and the settle gives the screen's add-ons time to be
            // created before the test looks for them.
            SceneManager.LoadScene(scene);
            Program.Settle(600);
            return game;
        }

        /// <summary>The pointer moves onto the object: the enter event goes to it and to the objects above it, as Unity sends it.</summary>
        static void Hover(GameObject target)
        {
            var data = new PointerEventData(EventSystem.current);
            // The walk goes from the target up to the root, so a handler on a parent, such as a
            // whole panel, also receives the enter event.
            for (var t = target.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
            Program.Settle(60);
        }

        static void Type(string text)
        {
            // Single throws unless exactly one input field adapter exists, so this only works on a
            // screen with one search box.
            Object.FindObjectsOfType<UIWidgets.InputFieldAdapter>().Single().Value = text;
            Program.Settle(10);
        }

        [Fact]
        public void AValueChangedInTheIniBesideTheDataFolderReachesTheGame()
        {
            // The ini sets the Nightmare requirement to zero, and the test expects the fifth
            // difficulty's label to read its name once the title's init has run.
            AtTitle("[Gameplay]\nNightmareRequirements = 0\n");

            Program.Run("call TitleControl onInitStart");

            Assert.Equal("Nightmare", Shown("Setup/difficulty5/Label"));
        }

        [Fact]
        public void TheIniNextLineKeyAdvancesTheStory()
        {
            // KeysNextLine only takes effect with CustomKeys on. Here it binds Return to advance
            // the text window.
            AtTitle("[VN]\nCustomKeys = true\nKeysNextLine = Return\n");
            Program.Run("call TitleControl onInitStart");
            Program.Run("call SetupControl OnDecide");
            const string window = "avgPrefab/UiControl/WindowHandler/m_CanvasText";
            Assert.Equal("Commander, the border fort has fallen silent.", Shown(window));

            Program.Run("key Return");

            Assert.Equal("Scouts report enemy divisions crossing the river. How do we meet them?", Shown(window));
        }

        [Fact]
        public void ADivisionPanelShowsTheDivisionsSkillsAndAMiddleClickOnAUnitMakesItTheLeader()
        {
            Open("FormationScene");
            var panel = Object.FindObjectsOfType<DivisionController>().Single(d => d.name == "Group0");

            // The division's number button is read from the private _Number field. Hovering it
            // opens the skills tooltip.
            Hover(panel.Target.GetFieldValue<CoreSystem.coreButtonExpander>("_Number").gameObject);
            var skills = Shown("Formation/PlayerDivisionSkillsTooltip(Clone)/Text");
            // The doubled backslash means the expected text holds a literal backslash-n between
            // the colored entries, not a newline.
            Assert.StartsWith("<color=#00bfff>Command: 5</color>\\n<color=#ffd700>Critical Up: 10</color>\\n", skills);

            var icon = panel.Target.GetFieldValue<GameObject[]>("_Icons")[2];
            // A middle-button release whose raycast hits icon 2 makes that unit the leader and
            // plays the add-on's click sound.
            panel.OnPointerUp(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Middle, pointerCurrentRaycast = new RaycastResult { gameObject = icon } });
            Assert.Equal(2, panel.Division.leader);
            Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying && s.clip == ModAssets.Refs.SoundClick);
        }

        [Fact]
        public void AClickOnAWoundedUnitOfTheChosenDivisionOnTheMapHealsItForGoldWhenThereIsEnough()
        {
            var game = AtTitle(debugBuild: true);
            // These calls go through the debug start and a mission onto the map, then focus and
            // select set 1 so a player division is chosen.
            foreach (var command in new[] { "TitleControl onDebugStart", "MissionControl OnMissionSelect 0", "MissionControl OnMissionDone", "MapControl OnFocus 1", "MapControl OnSetSelect 1" })
                Program.Run("call " + command);
            var selector = Object.FindObjectsOfType<MapSelectorControl>().Single();
            // The chosen panel is the player division whose sibling index equals the selector's
            // selectPlayer.
            var panel = selector.GetComponentsInChildren<DivisionController>().Single(d => d.Division.IsPlayer() && d.transform.GetSiblingIndex() == selector.selectPlayer);
            var unit = panel.Division.unit[1];
            // Setting the unit to half health makes it wounded, so a heal is offered.
            unit.hp.now = unit.hp.max / 2;
            var icon = panel.Target.GetFieldValue<GameObject[]>("_Icons")[1];
            var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            // The left click names its unit through the hovered list, not through a raycast.
            click.hovered.Add(icon);
            // A balance of 99 in resource slot 3 is one short of the 100 the tooltip shows.
            game.userData.forceData.resource[3].now = 99;

            Hover(icon);
            Hover(icon);
            Assert.Equal("100", Shown("MapSelector/HealTooltip(Clone)/Cost"));
            panel.OnPointerUp(click);
            // With too little of the resource, the click changes neither the balance nor the
            // unit's health.
            Assert.Equal((99, unit.hp.max / 2), (game.userData.forceData.resource[3].now, unit.hp.now));

            game.userData.forceData.resource[3].now = 1000;
            panel.OnPointerUp(click);
            // With 1000, the heal takes the 100 shown and brings the unit to full health.
            Assert.Equal((900, unit.hp.max), (game.userData.forceData.resource[3].now, unit.hp.now));
        }

        [Fact]
        public void TheEquipmentSkillSearchCountsTheMatchingItemsOfEachCategoryAndHighlightsThem()
        {
            var game = Open("EquipmentScene");
            var longSword = game.userData.itemDatas.Single(i => i.id == "E00-02");
            // Attaching Parry to this one sword gives the search exactly one matching item.
            longSword.attach[0] = new SkillData { id = "J009", name = "Parry", power = 5 };

            // The partial text only brings up the autocomplete suggestion. Typing the full name
            // then applies the search.
            Type("Parr");
            Assert.Equal("Parry", Shown("Equipment/Stage/EquipmentList/AutocompleteRoot(Clone)/Autocomplete/DisplayListView/ListViewNamedEntityComponent 0/Name"));
            Type("Parry");

            Assert.Equal("1", Shown("Equipment/Stage/EquipmentList/filter/Toggle0/CountLabel(Clone)/text"));
            // The second category has no match, so no count label exists under it and Shown
            // returns null.
            Assert.Null(Shown("Equipment/Stage/EquipmentList/filter/Toggle1/CountLabel(Clone)/text"));
            var root = Object.FindObjectsOfType<EquipmentController>().Single();
            Assert.True(root.IsHighlighted(longSword));
            Assert.False(root.IsHighlighted(game.userData.itemDatas.Single(i => i.id == "E00-01")));
        }

        [Fact]
        public void AResearchCellShowsTheHireCostOfItsNextLevel()
        {
            Open("ResearchScene");
            var cell = Object.FindObjectsOfType<ResearchUnitController>().Single(c => c.name == "Res0");

            // The icon at the research's current level index is the cell for its next level.
            Hover(cell.Target.GetFieldValue<Image[]>("_icon")[cell.Research.level].gameObject);

            Assert.Equal("100", Shown("Research/HireCostTooltip(Clone)/Value"));
        }

        [Fact]
        public void TheHireCostGrowsWithTheLevelAndLeavesOutMedalsUnderOne()
        {
            // This test needs no scene: it builds a research matrix and calls the cost calculation
            // directly.
            var game = TestHost.NewGame();
            var matrix = new ResearchMatrixSet();
            // The matrix values are set through reflection by property name.
            foreach (var (name, value) in new[] { ("pay", 3), ("cost", 100), ("costcoef", 50), ("coef", 4) })
                typeof(ResearchMatrixSet).GetProperty(name).SetValue(matrix, value);
            matrix.medalions[0] = 0;
            matrix.medalioncounts[0] = 25;
            matrix.medalions[1] = 0;
            matrix.medalioncounts[1] = 1;
            matrix.medalions[2] = -1;
            // A balance of 199 is one short of the expected cost of 200, so Enough is false. The
            // three medals held exactly meet the three required, so that medal is enough.
            game.userData.forceData.resource[3].now = 199;
            game.userData.forceData.medals[0] = 3;
            var cost = new HireCost(default(BaseCost));

            matrix.CalculateCost(2, cost);

            Assert.Equal((200, false), (cost.Resource.Value, cost.Resource.Enough));
            var medal = Assert.Single(cost.Medals);
            // (25 + 4 * 2) / 10; the second slot's (1 + 8) / 10 is 0, and the third is unused
            Assert.Equal((3, true, true), (medal.Value, medal.Enough, medal.Unlocked));
        }

        [Fact]
        public void HoldingTheSkillsKeyShowsTheDrawnUnitsSkillDescriptions()
        {
            var game = Open("FormationScene");
            var unit = game.userData.Divisions.player[0].unit[0];
            UIMod.Game.Skills.ById(unit.unitDatas.skillBase[0].id).comment = "Blocks the first blow.";
            var details = Object.FindObjectsOfType<UnitInfoHandler>().Single();
            details.InfomationDrawData(unit);
            // Passing true includes inactive children, because the tooltip is hidden until the key
            // is held.
            var tooltip = details.GetComponentsInChildren<UnitSkillsTooltip>(true).Single();
            Assert.False(tooltip.Open);

            // Here the skills key is LeftShift, and one engine step lets the tooltip react to it.
            Input.Press(KeyCode.LeftShift);
            Engine.Step();

            Assert.True(tooltip.Open);
            // The comment set on the skill above comes first in the tooltip, followed by a
            // newline.
            Assert.StartsWith("Blocks the first blow.\n", tooltip.Skills);
        }
    }
}
