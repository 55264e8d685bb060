using System.Linq;
using DataSet;
using RootManagers;
using UnityEngine.SceneManagement;
using Xunit;
using Program = Player.Program;

namespace Game.Tests
{
    /// <summary>The strategic layer through its screens: the mission select, the map, its selector and the turn's end.</summary>
    public class MapTests
    {
        /// <summary>The user flag that lists the second mission (its MissionDataSet.conditions).</summary>
        const int SecondMissionFlag = 100;

        /// <summary>A debug build started in this process, at the mission select by the title's debug entry.</summary>
        static userDataSet AtMissionSelect(int difficulty = 0)
        {
            TestHost.AtTitle(true).userData.gameData.difficulty = difficulty;
            Program.Run("call TitleControl onDebugStart");
            return GameDatas.Instance.userData;
        }

        /// <summary>Chooses the n-th listed mission and starts it: the map opens.</summary>
        static void StartMission(int n)
        {
            Program.Run("call MissionControl OnMissionSelect " + n);
            Program.Run("call MissionControl OnMissionDone");
        }

        /// <summary>Back at the mission select with the second mission's flag set, as a story sets it, and that mission started.</summary>
        static userDataSet OnTheSecondMission()
        {
            var u = AtMissionSelect();
            u.Flags[SecondMissionFlag] = 1;
            RootManager.GoToRootNode(3, null);
            Program.Settle(600);
            StartMission(1);
            return u;
        }

        static string[] Shown(string path)
        {
            return Program.ShownTexts().Where(t => t.StartsWith(path)).Select(t => t.Substring(t.IndexOf(": ") + 2)).ToArray();
        }

        static string Scene { get { return SceneManager.GetSceneAt(0).name; } }

        static void EndTurn()
        {
            Program.Run("call MenuHandler OnManuScene 7");
            Program.Run("call DialogControl onButtonEvent true");
        }

        [Fact]
        public void TheMissionListShowsOnlyTheMissionsWhoseFlagIsSet()
        {
            var u = AtMissionSelect();
            Assert.Equal(new[] { "First Battle" }, Shown("Mission/list/View/List/"));

            // Back at the mission select with the second mission's flag set, as a story sets it.
            u.Flags[SecondMissionFlag] = 1;
            RootManager.GoToRootNode(3, null);
            Program.Settle(600);
            Assert.Equal(new[] { "First Battle", "Second Battle" }, Shown("Mission/list/View/List/"));
            Program.Run("call MissionControl OnMissionSelect 1");
            Assert.Equal(new[] { "Second Battle" }, Shown("Mission/info/caption1/"));
        }

        [Fact]
        public void StartingAMissionSetsUpItsEnemyMapAndOpensTheMapOnTheHeadquarters()
        {
            var u = OnTheSecondMission();

            Assert.Equal("MapScene", Scene);
            Assert.Equal("m02", u.gameData.mission);
            // Mission02_0: the village holds enemy division 2, the fort (the enemy's headquarters) divisions 0 and 1.
            Assert.Equal(new[] { 2 }, u.fieldMap.GetMapBase(1).corps.Where(c => c != -1));
            Assert.Equal(new[] { 0, 1 }, u.fieldMap.GetMapBase(2).corps.Where(c => c != -1));
            Assert.Equal(new[] { 1, 2, 2 }, u.Divisions.enemy.Select(d => d.position));
            // Each division's six units, made at the difficulty's level and linked by their place in the list.
            Assert.Equal(18, u.UnitData.enemy.Count);
            Assert.All(u.Divisions.enemy, d => Assert.All(d.divs, i => Assert.Same(u.UnitData.enemy[i], d.unit[System.Array.IndexOf(d.divs, i)])));
            Assert.Equal(0, u.fieldMap.selectID);
            Assert.Equal(new[] { "Castle" }, Shown("FieldMap/BaseInfoPrefab/BaseName"));
            Assert.Contains("Enemy bases in reach: 1.", Shown("ButtomStatusPrefab/uiInfo/memoText/")[0]);
        }

        [Fact]
        public void TheSelectorPicksTheEnemyDivisionWhoseButtonWasClicked()
        {
            var u = OnTheSecondMission();
            // The village holds enemy division 2 alone.
            Program.Run("call MapControl OnFocus 1");
            Program.Run("call MapControl OnSetSelect 1");

            Program.Run("call MapSelectorControl OnSelectDivisionEnemy 2");

            Assert.Equal(u.Divisions.GetEnemy(2).listIndex, UnityEngine.Object.FindObjectOfType<MapSelectorControl>().selectEnemy);
        }

        [Fact]
        public void AnAttackFromTheSelectorGoesToTheBattleWithItsSettings()
        {
            var u = AtMissionSelect();
            StartMission(0);
            Program.Run("call MapControl OnFocus 1");
            Assert.Equal(new[] { "Village" }, Shown("FieldMap/BaseInfoPrefab/BaseName"));
            Program.Run("call MapControl OnSetSelect 1");
            Assert.Equal(new[] { "Battle", "Charge", "Cancel" }, Shown("MapSelector/Panel/Command/"));
            Program.Run("call MapSelectorControl onDone 0");

            Assert.Equal(5, GameDatas.Instance.rootManagerSave.currentNode.id);
            var b = Assert.Single(u.gameData.battleSettingData);
            // The selector's first choice, the topmost ready division, against the village's division.
            Assert.Equal(new[] { 0, 0 }, b.battling);
            Assert.Equal(1, b.mapBase);
            Assert.Equal("Village", b.baseName);
            Assert.Equal(u.fieldMap.GetMapBase(1).geograph, b.battleField);
            Assert.Equal(new[] { 0, u.fieldMap.GetMapBase(1).wall }, b.wall);
            Assert.False(u.gameData.eventBattle);
        }

        [Fact]
        public void TheTurnsEndBringsIncomeAdvancesTheClockAndMovesAnEnemyThatTakesTheBaseATurnLater()
        {
            var u = AtMissionSelect(difficulty: 2);
            StartMission(0);
            var enemy = u.Divisions.enemy[0];
            enemy.SetInvasionRateMax();
            int[] income = Enumerable.Range(0, 4).Select(i => u.forceData.resource[i].now).ToArray();

            EndTurn();
            Assert.Equal("MapScene", Scene);
            // Income: the held bases' output; the clock: one turn of the mission, day to night.
            for (int i = 0; i < 4; i++) Assert.Equal(income[i] + u.forceData.resource[i].add, u.forceData.resource[i].now);
            Assert.True(u.forceData.resource[0].add > 0);
            Assert.Equal(1, u.gameData.missions);
            Assert.Equal(1, u.gameData.weekTime.time);
            // At full invasion rate it moves onto the player's headquarters, its only base in reach, and halves its rate.
            Assert.Equal(0, enemy.position);
            Assert.Equal(50, enemy.progress);
            Assert.Contains(enemy.index, u.fieldMap.GetMapBase(0).corps);
            Assert.DoesNotContain(enemy.index, u.fieldMap.GetMapBase(1).corps);
            Assert.Equal(1, u.fieldMap.GetMapBase(0).dominion);
            Assert.Contains("Bases under attack: 1.", Shown("ButtomStatusPrefab/uiInfo/memoText/")[0]);

            // Left standing there, it takes the base at the next turn's end; the week turns after two turns.
            EndTurn();
            Assert.Equal(2, u.fieldMap.GetMapBase(0).dominion);
            Assert.Equal(2, u.gameData.missions);
            Assert.Equal(new[] { 1, 0 }, new[] { u.gameData.weekTime.week, u.gameData.weekTime.time });
        }

        [Fact]
        public void OccupyingABaseTheEnemyHasLeftTakesItWithoutABattle()
        {
            var u = AtMissionSelect(difficulty: 2);
            StartMission(0);
            u.Divisions.enemy[0].SetInvasionRateMax();
            EndTurn();

            // The village's division has moved on to the castle: the village is empty and in reach.
            Program.Run("call MapControl OnFocus 1");
            Program.Run("call MapControl OnSetSelect 1");
            Assert.Equal(new[] { "Occupy", "Charge", "Cancel" }, Shown("MapSelector/Panel/Command/"));
            Program.Run("call MapSelectorControl onDone 1");
            Assert.Equal("MapScene", Scene);
            Assert.Equal(1, u.fieldMap.GetMapBase(1).dominion);
            // The cut-in banner told it, and the activity log keeps it.
            Assert.Contains("Occupied Village.", u.activeLogControl.ActiveLog);
        }

        [Fact]
        public void AWonBattleTakesTheBaseAndTheBeatenDivisionComesBackAtTheHeadquarters()
        {
            var u = AtMissionSelect(difficulty: 2);
            StartMission(0);
            // The battle on the village won (its result as the battle leaves it): the enemy beaten, back in two turns.
            var beaten = u.Divisions.enemy[0];
            beaten.SetStandby(2);
            beaten.enemyDivision.reinforcements = 2;
            beaten.SetRelocationCounter();
            var b = new GameData.BattleSettingData { mapBase = 1 };
            b.result[0] = -1;
            u.gameData.battleSettingData.Add(b);
            RootManager.GoToRootNode(6, null);
            Program.Settle(600);

            Assert.Equal("MapScene", Scene);
            Assert.Equal(1, u.fieldMap.GetMapBase(1).dominion);
            Assert.Empty(u.fieldMap.GetMapBase(1).corps.Where(c => c != -1));
            EndTurn();
            Assert.Equal(new[] { 1, -1 }, new[] { beaten.reinforcements, beaten.position });
            EndTurn();
            // Its counter reached the check value: it comes back whole at the enemy's headquarters, the fort.
            Assert.Equal(0, beaten.reinforcements);
            Assert.Equal(2, beaten.position);
            Assert.Contains(beaten.index, u.fieldMap.GetMapBase(2).corps);
        }
    }
}
