/*
 * Each test opens one army screen through Open, which runs the start to the title, loads the
 * screen's scene and settles it. The static user field then holds that run's player data, which
 * the tests change directly (funds are resource[3]) and read back after handler calls. Handlers
 * get a coreButtonEventData built from a roster row or an index, and Frames lets redraws and
 * dialogs finish. Shown gives the displayed texts as "path: text", so a refusal is checked by its
 * dialog text, and Yes answers that dialog.
 */
using System.Linq;
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The army screens of the strategy menu, each loaded as the menu loads it after the start has run to
    /// the title, and driven through its handlers as its buttons call them.
    /// </summary>
    public class ArmyTests
    {
        /// <summary>
        /// Set by each Open and read afterwards by the test and by helpers such as Funds, so it
        /// only ever holds the data of the last run opened.
        /// </summary>
        static userDataSet user;

        /// <summary>README's start to the title, then the screen's scene, opened with the player's data.</summary>
        static T Open<T>(string scene) where T : ControlBase
        {
            // Taken before the load; the tests rely on the screen reading this same object, since
            // they change it and check that the screen acts on the change.
            user = TestHost.AtTitle().userData;
            SceneManager.LoadScene(scene);
            Player.Program.Settle(600);
            // Single fails the test when the scene holds no control of T or more than one.
            var control = Object.FindObjectsOfType<T>().Single();
            // The loaded screen must be the front modal, as it would be when opened from the menu.
            Assert.Same(control.gameObject, CoreModalControl.Instance.avtiveGameObject);
            return control;
        }

        static T Find<T>() where T : Component { return Object.FindObjectsOfType<T>().Single(); }

        /// <summary>Frames for the handlers' redraws and the modals' steps.</summary>
        static void Frames() { Player.Program.Settle(120); }

        /// <summary>
        /// Each entry reads "hierarchy path: text", e.g. "Dialog/Back/Panel/Text: Not enough
        /// funds."; the newline join lets Contains match one entry.
        /// </summary>
        static string Shown() { return string.Join("\n", Player.Program.ShownTexts()); }

        /// <summary>The roster row that shows the unit.</summary>
        static GameObject Row(string list, UnitData unit)
        {
            // The row's third ancestor is the list object, such as "Unitlist"; Single fails if the
            // unit has no row in that list or more than one.
            return Object.FindObjectsOfType<SingleUnitBlockHandler>().Single(r => r.data == unit && r.transform.parent.parent.parent.name == list).gameObject;
        }

        static void Yes()
        {
            // Answers the one open dialog with true, which closes a refusal's notice or confirms
            // an action, then settles so its step completes.
            Find<DialogControl>().onButtonEvent(true);
            Frames();
        }

        static void Funds(int n) { user.forceData.resource[3].now = n; }

        [Fact]
        public void BarracksMoveAFreeUnitToTheReserveAndKeepDivisionUnitsAndFilterByJob()
        {
            var barrack = Open<BarrackControl>("BarrackScene");
            // Removing slot 5 from the division frees the unit, and the redraw gives it a row in
            // the roster.
            var free = user.Divisions.player[0].unit[5];
            user.Divisions.player[0].RemovePlayerUnit(5);
            CoreModalControl.Instance.CallUpdateDrawEvent();

            barrack.OnSetBarrackClick(new coreButtonEventData(Row("Unitlist", free), 0));
            // The second click targets a unit the test expects to stay out of the reserve, so its
            // barrack value must remain 0.
            barrack.OnSetBarrackClick(new coreButtonEventData(Row("Unitlist", user.UnitData.player[0]), 0));
            Frames();

            Assert.Equal(1, free.barrack);
            Assert.Equal(0, user.UnitData.player[0].barrack);
            Assert.Contains("Barrack/UnitBacklist/Count/m_TextTarget: In barracks: 1", Shown());
            // Filter index 2 is expected to show only job-1 units: the visible rows must be every
            // job-1 unit not in the reserve and nothing else.
            Find<UnitlistBarrackHandler>().OnSetFilters("Button2", 2);
            Frames();
            // A row counts as shown only when its Panel child is active; filtered rows remain in
            // the list but hidden.
            var shown = Object.FindObjectsOfType<SingleUnitBlockHandler>().Where(r => r.transform.parent.parent.parent.name == "Unitlist" && r.transform.Find("Panel").gameObject.activeSelf).ToList();
            Assert.Equal(user.UnitData.player.Count(u => u.barrack == 0 && u.job == 1), shown.Count);
            Assert.All(shown, r => Assert.Equal(1, r.data.job));
            // Filter index 0 is restored so the roster is not left filtered.
            Find<UnitlistBarrackHandler>().OnSetFilters("Button2", 0);
        }

        [Fact]
        public void FormationRemovesSetsAndLeadsUnitsRenamesAndSwitchesSavedSets()
        {
            var formation = Open<FormationControl>("FormationScene");
            var division = user.Divisions.player[0];
            var unit = division.unit[5];

            // Removal takes effect at once, before any frame: both the division's slot and the
            // unit's division become -1.
            formation.OnRemoveUnit(5);
            Assert.Equal(-1, division.divs[5]);
            Assert.Equal(-1, unit.division);
            Frames();
            // Slot 5 is selected in the info panel so that the row click puts the unit back into
            // that same slot.
            Find<DivisionInfoHandler>().OnSelect(new coreButtonEventData(null, 5));
            formation.OnSetUnit(new coreButtonEventData(Row("Unitlist", unit), 0));
            formation.OnSetLeader(2);
            formation.OnChengeName("Vanguard");
            Frames();

            Assert.Same(unit, division.unit[5]);
            Assert.Equal(2, division.leader);
            // The new name appears in Group0, the group of the first division.
            Assert.Contains("Formation/Divisionlist/List/Group0/Background/Panel/GName: Vanguard", Shown());
            // Switching to saved set 1 must be recorded in selectPlayers.
            formation.OnSetDivisionTempIndex(1);
            Frames();
            Assert.Equal(1, user.Divisions.selectPlayers);
        }

        [Fact]
        public void OrdersSetADivisionsTacticUserTacticTimingAndCycle()
        {
            var formation = Open<FormationControl>("FormationScene");
            var division = user.Divisions.player[0];
            // Opens the orders panel for division 0; its handler is found only after the frames
            // have run.
            formation.OnOperationShow(new coreButtonEventData(null, 0));
            Frames();
            var orders = Find<OperationHander>();

            orders.SetUnitList(new coreButtonEventData(null, 3));
            var heal = GameObject.Find("Operation/Panel/Panel/skillList/Toggle1");
            heal.GetComponent<Toggle>().isOn = true;
            // Toggle1, sent with index 1, is expected to give the tactic id "TC002".
            orders.SetSkillList(new coreButtonEventData(heal, 1));
            // One step right on each selector: timing goes from 0 to 1, and the cycle switches to
            // permanent.
            GameObject.Find("Operation/Panel/Panel/SideTiming").GetComponent<SideSelectorButton>().OnRight();
            GameObject.Find("Operation/Panel/Panel/SideCycle").GetComponent<SideSelectorButton>().OnRight();
            // Closing the orders must hand the front modal back to the formation screen.
            Find<OperationControl>().OnCloseClick();
            Frames();

            Assert.Equal(3, division.tactics.user);
            Assert.Equal("TC002", division.tactics.id);
            Assert.Equal(1, division.tactics.timing);
            Assert.True(division.tactics.permanency);
            Assert.Same(formation.gameObject, CoreModalControl.Instance.avtiveGameObject);
        }

        [Fact]
        public void EquipmentBuysEquipsAutoEquipsStripsAndUsesItemsAndRefusesWhatFundsDoNotCover()
        {
            var equipment = Open<EquipmentControl>("EquipmentScene");
            var sword = user.itemDatas[0];
            // With 150 funds and a sword costing 100, the first buy leaves 50 and raises its count
            // to 1. The second buy is refused with a dialog.
            Funds(150);

            equipment.OnBayEquip(new coreButtonEventData(null, 0));
            equipment.OnBayEquip(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(1, sword.max);
            Assert.Equal(50, user.forceData.resource[3].now);
            Assert.Contains("Dialog/Back/Panel/Text: Not enough funds.", Shown());
            Yes();

            Find<EquiplistHandler>().OnSelect(new coreButtonEventData(null, 0));
            Find<DivisionInfoHandler>().OnSelect(new coreButtonEventData(null, 1));
            // Puts the selected item 0 into the first equip slot of the division's unit 1;
            // sword.equips counts the units wearing it.
            equipment.OnSetEquip0();
            Assert.Equal("Sword", user.Divisions.player[0].unit[1].equip[0].name);
            Assert.Equal(1, sword.equips);
            // Stripping all asks first; after Yes confirms, the sword is worn by nobody (equips
            // 0).
            equipment.OnRejectAllEquip(new coreButtonEventData());
            Frames();
            Yes();
            Assert.Equal(0, sword.equips);
            // Auto-equip, also confirmed, gives the sword to the division's first unit.
            equipment.OnSetAllEquip(new coreButtonEventData());
            Frames();
            Yes();
            Assert.Equal("Sword", user.Divisions.player[0].unit[0].equip[0].name);

            var potion = user.itemDatas.Single(i => i.id == "E12-03");
            potion.max = 1;
            var hurt = user.Divisions.player[0].unit[0];
            hurt.hp.now = 10;
            // The potion's index is the button index. The only potion heals 100 HP, taking 10 to
            // 110 and leaving max at 0.
            equipment.OnUsedItem(new coreButtonEventData(null, potion.index));
            Assert.Equal(110, hurt.hp.now);
            Assert.Equal(0, potion.max);
        }

        [Fact]
        public void ResearchLevelsACellForItsCostAndHiresItsUnitOrRefusesWithoutFunds()
        {
            var research = Open<ResearchControl>("ResearchScene");
            var cell = user.ResearchMatrixData[0];
            var recruit = cell.GetUnit(0);
            // With no funds, levelling and confirming must be refused: level stays 0 and the
            // dialog appears.
            Funds(0);

            research.OnLevelUp(new coreButtonEventData(null, 0));
            Frames();
            Find<ResearchConformtControl>().OnExec(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(0, cell.level);
            Assert.Contains("Dialog/Back/Panel/Text: Not enough resources.", Shown());
            Yes();

            // Funds of exactly GetPay cover one level and end at 0. The lab gains cell.exp, the
            // cell's unit gets barrack 0, and the next cell opens.
            Funds(cell.GetPay());
            research.OnLevelUp(new coreButtonEventData(null, 0));
            Frames();
            Find<ResearchConformtControl>().OnExec(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(1, cell.level);
            Assert.Equal(0, user.forceData.resource[3].now);
            Assert.Equal(cell.exp, user.forceData.labExp);
            Assert.Equal(0, recruit.barrack);
            Assert.True(user.ResearchMatrixData[1].open);
        }

        [Fact]
        public void InvestmentRaisesACitysRankAndAStorageLimitForTheirCostOrRefuses()
        {
            var research = Open<ResearchControl>("ResearchScene");
            research.OnInvestmentShow(new coreButtonEventData());
            Frames();
            var investment = Find<InvestmentControl>();
            var city = user.forceData.domestic.city[0];
            Funds(0);

            // With no funds both calls must leave the rank at 1 and show the refusal.
            investment.OnRankUp(new coreButtonEventData(null, 0));
            investment.OnRankUp(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(1, city.rank);
            Assert.Contains("Dialog/Back/Panel/Text: Not enough resources.", Shown());
            Yes();
            // city.next is exactly the cost: funds equal to it raise the rank to 2 and drop to 0.
            Funds(city.next);
            investment.OnRankUp(new coreButtonEventData(null, 0));
            Assert.Equal(2, city.rank);
            Assert.Equal(0, user.forceData.resource[3].now);

            var food = user.forceData.resource[0];
            int limit = food.limit;
            // Raising the food limit (resource 0) must cost the old limit in resource 2, so
            // holding exactly that leaves 0, and the limit grows by ADDLIMIT.
            user.forceData.resource[2].now = limit;
            investment.OnLimitUp(new coreButtonEventData(null, 0));
            Assert.Equal(limit + HDDataSetDef.ADDLIMIT, food.limit);
            Assert.Equal(0, user.forceData.resource[2].now);
        }

        [Fact]
        public void MedallionShopBuysInBatchesFromBlanksAndSetsAMedalsTitleOnAUnit()
        {
            var barrack = Open<BarrackControl>("BarrackScene");
            var medals = user.forceData.medals;
            medals[0] = 5;
            medals[1] = 0;
            user.forceData.resource[2].now = 100;
            barrack.OnMedallionBuyShow(new coreButtonEventData());
            Frames();
            var shop = Find<MedallionBuyControl>();

            // At count setting 1 one creation uses 4 blanks: 5 blanks become 1 and 4 medals of
            // type 1, costing 4 times that medal's price. The second creation is refused for want
            // of blanks.
            shop.OnSetCountPer("count", 1);
            shop.OnCreateMedal(new coreButtonEventData(null, 0));
            shop.OnCreateMedal(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(4, medals[1]);
            Assert.Equal(1, medals[0]);
            Assert.Equal(100 - 4 * user.medalData[1].price, user.forceData.resource[2].now);
            Assert.Contains("Dialog/Back/Panel/Text: Not enough blank medallions.", Shown());
            Yes();
            // Count setting 0 is restored before the shop closes.
            shop.OnSetCountPer("count", 0);
            shop.OnCloseClick(new coreButtonEventData());
            Frames();

            var unit = user.UnitData.player[0];
            barrack.OnMedallionSetShow(new coreButtonEventData(Row("Unitlist", unit), 0));
            Frames();
            var set = Find<MedallionControl>();
            // Setting the medal and applying it must give the unit titelData[0]'s name as its
            // first title and use one medal (4 to 3).
            set.OnSetMedalExec(0, 0, true);
            set.DrawMedals();
            set.OnSetTiles(new coreButtonEventData());
            Frames();
            Assert.Equal(user.titelData[0].name, unit.title[0].name);
            Assert.Equal(3, medals[1]);
        }

        [Fact]
        public void TreatmentHealsADivisionOrAllAtTheChosenRateForItsCostOrRefuses()
        {
            var treatment = Open<TreatmentControl>("TreatmentScene");
            var unit = user.Divisions.player[0].unit[0];
            // The unit is 100 HP short; funds one below the full-heal cost must be refused with HP
            // unchanged.
            unit.hp.now = unit.hp.max - 100;
            int cost = unit.GetHealthCost(1f);
            Funds(cost - 1);

            treatment.OnDivHealthUp(new coreButtonEventData(null, 0));
            Frames();
            Assert.Equal(unit.hp.max - 100, unit.hp.now);
            Assert.Contains("Dialog/Back/Panel/Text: Not enough funds.", Shown());
            Yes();

            // Rate button 1 is expected to heal half the missing HP: 100 short becomes 50 short,
            // after Yes confirms healing all.
            treatment.OnSetHealthPar("TParButton", 1);
            Funds(cost);
            treatment.OnAllHealthUp(new coreButtonEventData());
            Frames();
            Yes();
            Assert.Equal(unit.hp.max - 50, unit.hp.now);
            // Funds must drop by what a full heal of the remaining 50 HP now costs.
            Assert.Equal(cost - unit.GetHealthCost(1f), user.forceData.resource[3].now);
            // At rate 0 the division heal restores full HP without a confirmation.
            treatment.OnSetHealthPar("TParButton", 0);
            treatment.OnDivHealthUp(new coreButtonEventData(null, 0));
            Assert.Equal(unit.hp.max, unit.hp.now);
        }
    }
}
