using System;
using System.Linq;
using BattleSystem;
using DataSet;
using Player;
using RootManagers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class BattleTests
    {
        /// <summary>
        /// A new game started as README's start does, on mission 1's map as the mission select sets it up
        /// (MissionControl.MissionSetting): the enemy divisions of the map's bases, made from the data.
        /// </summary>
        static userDataSet OnTheMap()
        {
            var game = TestHost.AtTitle();
            var u = game.userData;
            u.gameData.SetMissionDataSet("m01");
            u.UnitData.enemy.Clear();
            u.fieldMap.SetMapBase(u.gameData.missionData.mapdataset, u.gameData.difficulty, string.Empty, u.Divisions.enemy);
            u.Divisions.CreateEnemyUnits(u.Divisions.enemy, u.UnitData.enemy);
            // The quickest playback the battle options offer keeps the battles short.
            game.optoinData.battleOption.batttleSpeed = 0.3f;
            game.optoinData.battleOption.batttleMoved = 0.3f;
            return u;
        }

        /// <summary>
        /// The player's first division attacks the enemy division on its base, set up as the map's selector
        /// sets a battle up (MapSelectorControl.onDone), and the graph enters the battle node.
        /// </summary>
        static GameData.BattleSettingData Attack(userDataSet u)
        {
            var mapBase = u.fieldMap.GetMapBase(u.Divisions.enemy[0].position);
            var b = new GameData.BattleSettingData();
            b.battling[0] = 0;
            b.battling[1] = 0;
            b.baseName = mapBase.name;
            b.battleField = mapBase.geograph;
            b.result[1] = 0;
            b.mapBase = mapBase.id;
            b.wall[1] = mapBase.wall;
            u.gameData.battleSettingData.Clear();
            u.gameData.battleSettingData.Add(b);
            RootManager.GoToRootNode(5, "");
            return b;
        }

        /// <summary>
        /// Plays the battle as a player does: every wait for a click is clicked through (the wait button), a
        /// dialog is answered yes, and each command phase gets the command given; until the game has left the
        /// battle for the graph's next node, or done says so. Returns the exceptions the game logged in the battle.
        /// </summary>
        static System.Collections.Generic.List<Exception> Play(Action<BattleUiHandler> command, Func<BattleControl, bool> done = null)
        {
            UnityEngine.Debug.Exceptions.Clear();
            bool entered = false;
            for (int i = 0; i < 20000; i++)
            {
                Engine.Step();
                if (SceneManager.GetActiveScene().name == "BattleScene") entered = true;
                else if (entered) break;
                var control = Object.FindObjectOfType<BattleControl>();
                var active = CoreModalControl.Instance?.avtiveGameObject;
                if (control == null || active == null) continue;
                if (done != null && done(control)) break;
                var wait = Object.FindObjectOfType<WaitButtonControl>();
                if (DialogControl.isDialog) Object.FindObjectOfType<DialogControl>().onButtonEvent(true);
                else if (wait.isShow && active == wait.gameObject) wait.OnNext();
                else if (control.inputMode && control.procWaitSwitch == 1 && active == control.gameObject)
                    command(Object.FindObjectOfType<BattleUiHandler>());
            }
            var errors = UnityEngine.Debug.Exceptions.ToList();
            if (done == null) Program.Settle(300);
            return errors;
        }

        static void Start(BattleUiHandler menu) { menu.BattleStart(new CoreSystem.coreButtonEventData()); }

        /// <summary>The player's share of the two divisions' HP weighted by cost, as the battle's result reads it.</summary>
        static float Share(userDataSet u) { return u.Divisions.GetDifference(u.Divisions.player[0], u.Divisions.enemy[0]); }

        [Fact]
        public void ABattleChosenOnTheMapRunsItsRoundsToTheResultTheForcesDecideAndGoesBackToTheMap()
        {
            var u = OnTheMap();
            var before = Share(u);

            var battle = Attack(u);
            var errors = Play(Start);

            Assert.Empty(errors);
            Assert.Equal("MapScene", SceneManager.GetActiveScene().name);
            // Five rounds unless a side is wiped out first; the HP of both sides is carried back to the map.
            var share = Share(u);
            Assert.True(u.gameData.roundCount == 5 || share == 0 || share == 100);
            Assert.NotEqual(before, share);
            Assert.Equal(share == 100 ? -1 : share >= 50 ? -2 : share == 0 ? 1 : 2, battle.result[0]);
            Assert.Equal(share >= 50 ? 1 : 0, u.forceData.resultNow[0]);
            Assert.Equal(share >= 50 ? 0 : 1, u.forceData.resultNow[1]);
        }

        [Fact]
        public void TheCastersWaterShellHitsEveryEnemyAtTheOpeningAndWithoutItNoneIsHit()
        {
            foreach (var caster in new[] { true, false })
            {
                var u = OnTheMap();
                // Both sides' casters hold A002: "water damage to the whole division at the opening". The enemy's
                // caster is taken out, and the player's too on the second pass.
                var enemy = u.Divisions.enemy[0];
                enemy.RemoveUnit(Enumerable.Range(0, 6).First(i => enemy.CheckUnit(i) && enemy.unit[i].unitDatas.skillBase[0].id == "A002"));
                if (!caster) u.Divisions.player[0].RemoveUnit(3);
                Attack(u);
                Play(Start, c => c.battleProc == BattleControl.BattleProc.戦闘前会話);

                var foes = Object.FindObjectOfType<BattleControl>().bc.battleDivision[1];
                var hit = Enumerable.Range(0, 6).Where(foes.CheckUnit).Select(i => foes.unit[i].HP < foes.unit[i].MAXHP).ToList();
                Assert.NotEmpty(hit);
                Assert.All(hit, h => Assert.Equal(caster, h));
            }
        }
        [Fact]
        public void AWipedOutEnemyLeavesItsGoldItsDropsAndExperienceInThePlayersData()
        {
            var u = Strong(OnTheMap());
            int gold = u.forceData.resource[3].now, exp = u.Divisions.player[0].unit[0].exp;
            // A run whose drop is a sword: the drop's type and rank are drawn at random, and the data holds
            // items of the equipment types 0 and 1 only.
            UnityEngine.Random.InitState(3);

            var battle = Attack(u);
            Assert.Empty(Play(Start));

            Assert.Equal(-1, battle.result[0]);
            Assert.Equal(1, u.forceData.killing);
            Assert.True(u.forceData.resource[3].now > gold);
            Assert.True(u.Divisions.player[0].unit[0].exp > exp);
            // The drops that name items of the data are the player's now.
            var drops = u.gameData.finalItemList.Select(id => u.itemDatas.Find(i => i.id == id)).Where(i => i != null).ToList();
            Assert.NotEmpty(drops);
            Assert.All(drops, i => Assert.True(i.max > 0));
        }

        /// <summary>The player's division raised to level 30 (as the battle test bench sets levels): it wipes the enemy out.</summary>
        static userDataSet Strong(userDataSet u)
        {
            foreach (var unit in u.Divisions.player[0].unit.Where(x => x != null)) { unit.SetExp(30); unit.hp.Full(); }
            return u;
        }

        [Fact]
        public void TheMissionsClearAddsItsRewardsAndItsRatesBonusToTheResources()
        {
            var u = Strong(OnTheMap());
            Attack(u);
            Play(Start);
            var before = u.forceData.resource.Take(4).Select(r => r.now).ToList();

            RootManager.GoToRootNode(10, "");
            Program.Settle(600);

            Assert.Equal("MissionClearScene", SceneManager.GetActiveScene().name);
            var reward = u.gameData.missionData.reward.resource;
            for (int i = 0; i < 4; i++)
            {
                var gained = u.forceData.resource[i].now - before[i];
                Assert.True(gained >= reward[i]);
                Assert.Contains(Program.ShownTexts(), t => t.StartsWith("MissionClear/") && t.Contains("reward") && t.EndsWith("/value: " + gained));
            }
            Assert.Equal(u.gameData.missionData.id, u.forceData.missions.Last().index);
        }

        [Fact]
        public void ItemsFoundForTheFirstTimeAtTheMissionsClearAreKeptAtTheCountShown()
        {
            var u = Strong(OnTheMap());
            Attack(u);
            Play(Start);
            var before = u.itemDatas.ToDictionary(i => i.name, i => i.max);

            RootManager.GoToRootNode(10, "");
            Program.Settle(600);

            // Each item shown: its name, then its count ("xN", or nothing for one). An item not found before
            // (-1) has the count shown, one found before gains it.
            var shown = Program.ShownTexts().Where(t => t.StartsWith("MissionClear/_getItem/")).Select(t => t.Substring(t.IndexOf(": ") + 2)).ToList();
            Assert.Contains(shown.Where((t, i) => i % 2 == 0), name => before[name] == -1);
            for (int i = 0; i < shown.Count; i += 2)
            {
                int count = shown[i + 1] == "" ? 1 : int.Parse(shown[i + 1].Substring(1));
                Assert.Equal(before[shown[i]] == -1 ? count : before[shown[i]] + count, u.itemDatas.Find(item => item.name == shown[i]).max);
            }
        }

        [Theory]
        [InlineData("Escape", 3)]
        [InlineData("WinSkip", -3)]
        public void TheRetreatAndTheWinSkipEndTheBattleAtOnceWithTheirResult(string command, int result)
        {
            var u = OnTheMap();
            int gold = u.forceData.resource[3].now;

            var battle = Attack(u);
            Assert.Empty(Play(menu => typeof(BattleUiHandler).GetMethod(command).Invoke(menu, new object[] { new CoreSystem.coreButtonEventData() })));

            Assert.Equal(result, battle.result[0]);
            Assert.Equal(0, u.gameData.roundCount);
            Assert.Equal(gold, u.forceData.resource[3].now);
        }

        [Fact]
        public void TheBattleTestBenchOfADebugBuildStartsABattleWithTheEnemyItLists()
        {
            var output = TestHost.RunPlayer("call TitleControl onDebugEdit\ncall DebugTopSceneControl OnJump battletest\ncall BattleSelecter BattleStart\n", null, "--debug");

            var bench = output.Substring(output.IndexOf("> call DebugTopSceneControl OnJump battletest"));
            Assert.StartsWith("== scene: BattleSelecter", bench.Substring(bench.IndexOf("== scene:")));
            Assert.Contains("DivisionSelecter/diviText: [010] Enemy Division 11", bench);
            var battle = output.Substring(output.IndexOf("> call BattleSelecter BattleStart"));
            Assert.Contains("== scene: BattleScene", battle);
            Assert.Contains("DivisionText/ediviNameText: EnemyDivision11", battle);
            Assert.DoesNotContain("[Exception]", output);
        }
        [Fact]
        public void AtTheCommandsTheInfoTheEnemysTacticsAndTheOrdersShowWhatTheBattleHolds()
        {
            var u = OnTheMap();
            Attack(u);
            Play(Start, c => c.inputMode && c.procWaitSwitch == 1 && CoreModalControl.Instance.avtiveGameObject == c.gameObject);
            var menu = Object.FindObjectOfType<BattleUiHandler>();
            var none = new CoreSystem.coreButtonEventData();

            menu.Information(none);
            Program.Settle(300);
            var info = Object.FindObjectOfType<SkillCheckControl>();
            Assert.True(info.isShow);
            Assert.Contains("Command", info._txt0[0].text);
            Object.FindObjectOfType<WaitButtonControl>().OnNext();
            Program.Settle(300);

            menu.SkillEnemy(none);
            Program.Settle(300);
            Assert.Contains(Program.ShownTexts(), t => t.StartsWith("CanvasTactics/") && t.Contains("Lv.0 Strike"));
            Object.FindObjectOfType<TacticsControl>().OnWindowHide();
            Program.Settle(300);

            menu.SkillSet(none);
            Program.Settle(300);
            Assert.Equal("Operation", CoreModalControl.Instance.avtiveGameObject.name);
            Assert.Contains(Program.ShownTexts(), t => t.StartsWith("Operation/") && t.Contains("Lv.0 Strike"));
        }
    }
}
