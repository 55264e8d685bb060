// The start's scene table: the army screens of the strategy menu (treatment, formation, equipment,
// barracks, research) and the modals they open (orders, medallions, the medallion shop, investment,
// the research confirmation). A path the code names with "./" (SetComponent("./InfoUnitPrefab")) is an
// object at the scene's root, shared by every handler that names it.
using System.Linq;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the five army screens by scene name, each with a builder lambda. Every builder
        /// calls Core first and Menus last. Where a screen has a unit info panel, that panel is
        /// made before the lists, because every list is handed info.gameObject.
        /// </summary>
        static partial void RegisterArmy()
        {
            // Treatment is the only screen that builds its info panel with lifeMode true. Its
            // division list, division panel and roster all sit under "Stage/".
            Engine.RegisterScene("TreatmentScene", () =>
            {
                Core();
                var info = UnitInfo(true);
                var root = Engine.CreateObject("Treatment", typeof(TreatmentControl), typeof(TreatmentView));
                var treatment = root.GetComponent<TreatmentControl>();
                var divisions = Divisions(root, "Stage/Divisionlist");
                // The division panel is given the division list it belongs to. That is why
                // Divisions must run first.
                var division = DivisionInfo(root, "Stage/DivisionInfo", divisions, info);
                // The roster shows barrack value 0, the same value as the rosters on the formation
                // and equipment screens.
                var units = Units<UnitlistHandler>(root, "Stage/Unitlist", info, 0);
                Set(treatment, "_showInfo", info.gameObject);
                // The three health choices go to OnSetHealthPar. It receives the chosen text and a
                // float, as UnityAction<string, float> requires.
                Selector(root, "Stage/DivisionInfo/Image/Caption04/TParButton", treatment.OnSetHealthPar, "100%", "50%", "25%");
                Numbers(root, "Production {1}", "Stage/Unitlist/ToProduct");
                // The four panels are passed in this order, with the info panel last.
                Panels(root.GetComponent<TreatmentView>(), divisions.gameObject, division.gameObject, units.gameObject, info.gameObject);
                Menus("help_treatment");
            });
            // Formation uses the same parts as Treatment, but its paths sit directly under the
            // root with no "Stage/" prefix, and it adds the orders modal.
            Engine.RegisterScene("FormationScene", () =>
            {
                Core();
                var info = UnitInfo(false);
                var root = Engine.CreateObject("Formation", typeof(FormationControl), typeof(FormationView));
                var formation = root.GetComponent<FormationControl>();
                var divisions = Divisions(root, "Divisionlist");
                var division = DivisionInfo(root, "DivisionInfo", divisions, info);
                var units = Units<UnitlistHandler>(root, "Unitlist", info, 0);
                Set(formation, "_showInfo", info.gameObject);
                Panels(root.GetComponent<FormationView>(), divisions.gameObject, division.gameObject, units.gameObject, info.gameObject);
                // The returned OperationControl is not kept here. The modal stays in the scene as
                // the "Operation" object.
                OperationModal();
                Menus("help_formation");
            });
            // Equipment adds the item list to the division, the roster and the info panel.
            Engine.RegisterScene("EquipmentScene", () =>
            {
                Core();
                var info = UnitInfo(false);
                var root = Engine.CreateObject("Equipment", typeof(EquipmentControl), typeof(EquipmentView));
                var divisions = Divisions(root, "Stage/Divisionlist");
                var division = DivisionInfo(root, "Stage/DivisionInfo", divisions, info);
                var units = Units<UnitlistHandler>(root, "Stage/Unitlist", info, 0);
                // Items must come after DivisionInfo and Units, because their game objects become
                // the item list's drop, start and left targets.
                var items = Items(root, "Stage/EquipmentList", info, division.gameObject, units.gameObject);
                Set(root.GetComponent<EquipmentControl>(), "_showInfo", info.gameObject);
                // Five count multipliers, from "x1" to "x20", are reported to
                // EquipmentControl.OnSetCountPer.
                Selector(root, "Stage/EquipmentList/count/count", root.GetComponent<EquipmentControl>().OnSetCountPer, "x1", "x2", "x4", "x10", "x20");
                // Five panels here, again with the info panel last.
                Panels(root.GetComponent<EquipmentView>(), divisions.gameObject, division.gameObject, units.gameObject, items.gameObject, info.gameObject);
                Menus("help_equipment");
            });
            // Barrack shows two rosters and no division panels. Its clicks and the medallion modal
            // are wired to BarrackControl.
            Engine.RegisterScene("BarrackScene", () =>
            {
                Core();
                var info = UnitInfo(false);
                var root = Engine.CreateObject("Barrack", typeof(BarrackControl), typeof(BarrackView));
                var barrack = root.GetComponent<BarrackControl>();
                // The army roster uses the UnitlistBarrackHandler subclass and barrack value 0.
                // The reserve roster uses the base handler and barrack value 1.
                var army = Units<UnitlistBarrackHandler>(root, "Unitlist", info, 0);
                var reserve = Units<UnitlistHandler>(root, "UnitBacklist", info, 1);
                // Only the reserve roster gets _RevCount set to true.
                Set(reserve, "_RevCount", true);
                // Both rosters fit in one UnitlistHandler array because Units constrains T to
                // UnitlistHandler. Each roster gets its own coreButtonEvent from Event, both bound
                // to OnSetBarrackClick.
                foreach (var list in new UnitlistHandler[] { army, reserve }) Set(list, "_OnClick", Event(barrack.OnSetBarrackClick));
                Set(barrack, "_showInfo", info.gameObject);
                Set(barrack, "_UnitInfoHandler", info);
                // MedallionModal also builds the medallion shop. This scene therefore holds both
                // the "MedallionSet" and the "MedallionBuy" objects.
                Set(barrack, "_MedallionControl", MedallionModal(info));
                Panels(root.GetComponent<BarrackView>(), army.gameObject, reserve.gameObject, info.gameObject);
                Menus("help_barrack");
            });
            // Research builds its grid of level cells, the page toggles, and three modals: the
            // shop, investment, and confirmation.
            Engine.RegisterScene("ResearchScene", () =>
            {
                Core();
                var root = Engine.CreateObject("Research", typeof(ResearchControl), typeof(ResearchView));
                var research = root.GetComponent<ResearchControl>();
                var list = root.transform.Find("Stage/Research").gameObject.AddComponent<ResearchListHandler>();
                // There are 25 cells, Res0 to Res24. Each cell's button index is its cell number
                // i, and every cell's click goes to OnLevelUp.
                for (int i = 0; i < 25; i++)
                {
                    var cell = list.transform.Find("matrix/Res" + i).gameObject;
                    Expander<coreButtonExpander, Button>(cell, i).AddClick(research.OnLevelUp);
                    cell.AddComponent<ResUnitHandler>();
                    Texts(cell, "panel/back/comment");
                    Numbers(cell, "Cost {1}", "panel/back/etc/costimage");
                    Numbers(cell, "Lv {1}", "panel/back/etc/level");
                }
                Numbers(list.gameObject, "Lab Lv {1}", "top/level");
                // Nine page toggles, Toggle0 to Toggle8, report their index to OnSetPage.
                for (int i = 0; i < 9; i++) Expander<coreToggleExpander, Toggle>(list.transform.Find("top/pages/Toggle" + i).gameObject, i).AddClick(research.OnSetPage);
                // Unlike the other screens, the info panel here is the existing child
                // "Stage/InfoUnitPrefab", not the root object from UnitInfo. It therefore gets
                // none of UnitInfo's lifeMode or number formats.
                var info = root.transform.Find("Stage/InfoUnitPrefab").gameObject.AddComponent<UnitInfoHandler>();
                // "Army" and "Reserve" are reported to SeetToBarrack.
                Selector(root, "Stage/Research/count", research.SeetToBarrack, "Army", "Reserve");
                // The eighth page toggle is also kept separately as _page7.
                Set(research, "_page7", root.transform.Find("Stage/Research/top/pages/Toggle7").gameObject);
                // The shop is built with this scene's own info panel.
                var shop = MedallionBuyModal(info);
                Set(research, "_MedallionBuyControl", shop);
                // The returned InvestmentControl is not kept. The modal remains in the scene as
                // the "Investment" object.
                InvestmentModal();
                // The confirmation modal's OK button calls its own OnExec. Its _exeButton event is
                // bound here to OnLevelUpS, so the cell click and the confirmed level-up reach two
                // different methods.
                Set(ResearchConformModal(), "_exeButton", Event(research.OnLevelUpS));
                Panels(root.GetComponent<ResearchView>(), list.gameObject, info.gameObject);
                Menus("help_research");
            });
        }

        /// <summary>The strategy menu and the status bar (the resources and the help line), which every army screen holds.</summary>
        static void Menus(string help)
        {
            // The help key is passed through to StrategyMenu. Every army screen calls this as its
            // last step.
            StrategyMenu(null, help);
            StatusBar();
        }

        /// <summary>The unit's detail panel at the scene's root (lifeMode: the treatment cost in place of the comment).</summary>
        static UnitInfoHandler UnitInfo(bool lifeMode)
        {
            // This makes the scene-root object named "InfoUnitPrefab". Each screen that calls it
            // does so once.
            var info = Engine.CreateObject("InfoUnitPrefab", typeof(UnitInfoHandler)).GetComponent<UnitInfoHandler>();
            // lifeMode is true only on the treatment screen.
            Set(info, "lifeMode", lifeMode);
            Numbers(info.gameObject, "Lv {1}", "InfoImage/Panel/UnitInfo/Status/Level");
            Numbers(info.gameObject, "HP {1}", "InfoImage/Panel/UnitInfo/Unit/Life");
            Numbers(info.gameObject, "Cost {1}", "InfoImage/Panel/TCost");
            return info;
        }

        /// <summary>The ten divisions, each a toggle that selects it.</summary>
        static DivisionlistHandler Divisions(GameObject root, string path)
        {
            // With selectIndex 0, the first division is selected when the screen opens.
            var list = root.transform.Find(path).gameObject.AddComponent<DivisionlistHandler>();
            list.selectIndex = 0;
            Numbers(list.gameObject, "Cost {1}", "TCost");
            Numbers(list.gameObject, "Set {1}", "Setup/Image/Text");
            // Ten groups, Group0 to Group9, report their index i to OnSelect.
            for (int i = 0; i < 10; i++)
            {
                var group = list.transform.Find("List/Group" + i).gameObject;
                Expander<coreToggleExpander, Toggle>(group, i).AddClick(list.OnSelect);
                group.AddComponent<UnitGroupHandler>();
                Numbers(group, "HP {1}", "Background/Panel/Life");
                Numbers(group, "Cost {1}", "Background/Panel/TCost");
            }
            return list;
        }

        /// <summary>The selected division's six places, each a toggle that selects it.</summary>
        static DivisionInfoHandler DivisionInfo(GameObject root, string path, DivisionlistHandler divisions, UnitInfoHandler info)
        {
            var division = root.transform.Find(path).gameObject.AddComponent<DivisionInfoHandler>();
            Set(division, "_divisionlistHandler", divisions);
            Set(division, "_showInfo", info.gameObject);
            Texts(division.gameObject, "Image/Caption04c");
            Numbers(division.gameObject, "Cost {1}", "Image/TCost");
            // There are six places, Unit0 to Unit5.
            for (int i = 0; i < 6; i++)
            {
                var place = division.transform.Find("List/Unit" + i).gameObject;
                Expander<coreToggleExpander, Toggle>(place, i).AddClick(division.OnSelect);
                // ListIndex is set to the same i as the toggle's button index, so both name the
                // same place.
                place.AddComponent<UnitBlockHandler>().ListIndex = i;
                Texts(place, "Panel/uniName");
                Numbers(place, "HP {1}", "Panel/Life");
                Numbers(place, "Cost {1}", "Panel/TCost");
            }
            return division;
        }

        /// <summary>A roster of the units of one barrack value: seven units a line, four lines drawn.</summary>
        static T Units<T>(GameObject root, string path, UnitInfoHandler info, int barrack) where T : UnitlistHandler
        {
            // Adding T rather than UnitlistHandler lets the barrack screen attach the
            // UnitlistBarrackHandler subclass.
            var units = root.transform.Find(path).gameObject.AddComponent<T>();
            // The barrack value is 0 on every roster except the barrack screen's reserve, which
            // uses 1.
            Set(units, "_isBarracks", barrack);
            Set(units, "_showInfo", info.gameObject);
            var list = units.transform.Find("ListPanel").gameObject.AddComponent<coreListExpander>();
            // With seven blocks a line, four lines and 80×80 blocks, Grid sizes the list panel to
            // 560×320. The number format is applied to the block prefab that Grid returns.
            Numbers(Grid(list, "UnitBlock", 7, 4, new Vector2(80, 80), typeof(Button), typeof(coreButtonExpander), typeof(SingleUnitBlockHandler)), "{1}", "Panel/Numeric");
            Set(units, "_coreListExpander", list);
            Texts(units.gameObject, "Count");
            return units;
        }

        /// <summary>The item list: one item a line, eight lines drawn; its drop targets are the division's places and the roster.</summary>
        static EquiplistHandler Items(GameObject root, string path, UnitInfoHandler info, GameObject division, GameObject units)
        {
            var items = root.transform.Find(path).gameObject.AddComponent<EquiplistHandler>();
            var list = items.transform.Find("ListPanel").gameObject.AddComponent<coreListExpander>();
            // With one row a line, eight lines and 400×60 rows, Grid sizes the list panel to
            // 400×480. Each row toggles, takes keys and drags.
            var row = Grid(list, "EquipBlock", 1, 8, new Vector2(400, 60), typeof(Toggle), typeof(coreToggleExpander), typeof(coreKeyExpander), typeof(coreDrugExpander), typeof(EquipBlockHandler));
            Texts(row, "Panel/top/name");
            Numbers(row, "Stock {1}", "Panel/top/max");
            Numbers(row, "Equipped {1}", "Panel/bottom/equips");
            Numbers(row, "Price {1}", "Panel/top/price");
            Numbers(row, "Sale {1}", "Panel/bottom/sale");
            Set(items, "_coreListExpander", list);
            Set(items, "_showInfo", info.gameObject);
            // The drop, start and left targets each get a new two-element array holding the
            // division panel and the roster, in that order.
            Set(items, "_DropTarget", new[] { division, units });
            Set(items, "_StartTarget", new[] { division, units });
            Set(items, "_LeftTarget", new[] { division, units });
            // Four type pages, type0 to type3, report their index to SetModeType. Twelve filters,
            // Toggle0 to Toggle11, report theirs to SetFilter.
            for (int i = 0; i < 4; i++) Expander<coreToggleExpander, Toggle>(items.transform.Find("pages/type" + i).gameObject, i).AddClick(items.SetModeType);
            for (int i = 0; i < 12; i++) Expander<coreToggleExpander, Toggle>(items.transform.Find("filter/Toggle" + i).gameObject, i).AddClick(items.SetFilter);
            return items;
        }

        /// <summary>The orders modal: a division's tactic user, tactic, target, timing and cycle.</summary>
        internal static OperationControl OperationModal()
        {
            var root = Engine.CreateObject("Operation", typeof(OperationControl), typeof(OperationView));
            // The handler sits on "Panel/Panel", not on the modal's root.
            var hander = root.transform.Find("Panel/Panel").gameObject.AddComponent<OperationHander>();
            // Six unit icons report their index to SetUnitList, and five skill toggles report
            // theirs to SetSkillList.
            for (int i = 0; i < 6; i++) Expander<coreButtonExpander, Button>(hander.transform.Find("unitList/icon" + i).gameObject, i).AddClick(hander.SetUnitList);
            for (int i = 0; i < 5; i++) Expander<coreToggleExpander, Toggle>(hander.transform.Find("skillList/Toggle" + i).gameObject, i).AddClick(hander.SetSkillList);
            Texts(hander.gameObject, "setskill", "infoList");
            // The choices by value: DivisionData.target (HDDataSetDef.ENUMTARGET), tactics.permanency, tactics.timing (ENUMTACTICSDATASETTIMING).
            Selector(hander.gameObject, "SideTartget", null, "Weakest", "Leader", "Highest cost");
            Selector(hander.gameObject, "SideCycle", null, "Once", "Repeat");
            Selector(hander.gameObject, "SideTiming", null, "When charged", "Round start", "Round end");
            return root.GetComponent<OperationControl>();
        }

        /// <summary>The medallion modal: a unit's two medals with their titles, its name, its rank.</summary>
        internal static MedallionControl MedallionModal(UnitInfoHandler info)
        {
            // The shop is built first so it can be stored as the medallion modal's
            // _MedallionBuyControl. Both are given the same info panel.
            var shop = MedallionBuyModal(info);
            var root = Engine.CreateObject("MedallionSet", typeof(MedallionControl), typeof(MedallionView));
            var medallion = root.GetComponent<MedallionControl>();
            // The MedallionControl is passed as the IShowInfo, so its game object becomes each
            // medal's _infoCallback.
            Medals(root, medallion);
            // Unlike the shop, this modal does not keep a reference to its title list.
            Titles(root.transform.Find("Stage/degreeList").gameObject.AddComponent<TitleListHandler>());
            Set(medallion, "_medallionBuyInfoHandler", root.transform.Find("Stage/info").gameObject.AddComponent<MedallionBuyInfoHandler>());
            Set(medallion, "_UnitInfoHandler", info);
            Set(medallion, "_MedallionBuyControl", shop);
            return medallion;
        }

        /// <summary>The medallion shop: the forty medals bought from blanks, in batches.</summary>
        internal static MedallionBuyControl MedallionBuyModal(UnitInfoHandler info)
        {
            var root = Engine.CreateObject("MedallionBuy", typeof(MedallionBuyControl), typeof(MedallionBuyView));
            var shop = root.GetComponent<MedallionBuyControl>();
            // Here the shop itself is the IShowInfo the medals report to.
            Medals(root, shop);
            var titles = root.transform.Find("Stage/degreeList").gameObject.AddComponent<TitleListHandler>();
            Titles(titles);
            Set(shop, "_titleListHandler", titles);
            Set(shop, "_medallionBuyInfoHandler", root.transform.Find("Stage/info").gameObject.AddComponent<MedallionBuyInfoHandler>());
            // Three batch sizes are reported to OnSetCountPer.
            Selector(root, "Stage/MedallionList/bottum/count", shop.OnSetCountPer, "x1", "x4", "x10");
            // "Manual" and "Auto" are reported to SetToAutoMedalBuy.
            Selector(root, "Stage/MedallionList/medalac", shop.SetToAutoMedalBuy, "Manual", "Auto");
            return shop;
        }

        /// <summary>The investment modal: the six cities' ranks (by category, paid from the resources listed) and the three storage limits.</summary>
        internal static InvestmentControl InvestmentModal()
        {
            var root = Engine.CreateObject("Investment", typeof(InvestmentControl), typeof(InvestmentView));
            var investment = root.GetComponent<InvestmentControl>();
            var list = root.transform.Find("Stage/List").gameObject.AddComponent<InvestmentListHandler>();
            // Each city's pair of values is stored as its _pays. The array has six entries, one
            // for each city i from 0 to 5.
            int[][] pays = { new[] { 3, 3 }, new[] { 3, 3 }, new[] { 3, 3 }, new[] { 3, 3 }, new[] { 0, 1 }, new[] { 1, 2 } };
            // Cities item0 to item5 take category i. The storage limits sit under item6 instead.
            for (int i = 0; i < 6; i++)
            {
                var city = list.transform.Find("item" + i).gameObject;
                var block = city.AddComponent<InvestmentBlockHandler>();
                Set(block, "_cat", i);
                Set(block, "_pays", pays[i]);
                Numbers(city, "Rank {1}", "Rank");
                Numbers(city, "Cost {1}", "Inv0");
                Numbers(city, "Cost {1}", "Inv1");
                Numbers(city, "Production {1}", "InvProduct");
                // The button index is the city's category, so OnRankUp receives 0 to 5.
                Expander<coreButtonExpander, Button>(city.transform.Find("Button").gameObject, i).AddClick(investment.OnRankUp);
            }
            // Three limits, limit0 to limit2, report their index to OnLimitUp.
            for (int i = 0; i < 3; i++)
            {
                var limit = list.transform.Find("item6/limit" + i).gameObject;
                limit.AddComponent<InvestmentResourceBlockHandler>();
                Numbers(limit, "Limit {1}", "Product0");
                Numbers(limit, "Cost {1}", "Inv0");
                Expander<coreButtonExpander, Button>(limit.transform.Find("Button").gameObject, i).AddClick(investment.OnLimitUp);
            }
            return investment;
        }

        /// <summary>The research confirmation modal: the unit a level hires, and the button that confirms it.</summary>
        internal static ResearchConformtControl ResearchConformModal()
        {
            var root = Engine.CreateObject("ResearchConform", typeof(ResearchConformtControl), typeof(ResearchConformView));
            var confirm = root.GetComponent<ResearchConformtControl>();
            root.transform.Find("Stage/info").gameObject.AddComponent<ResearchUnitInfoHandler>();
            // The OK button uses index 0 and calls OnExec.
            Expander<coreButtonExpander, Button>(root.transform.Find("Stage/info/okButton").gameObject, 0).AddClick(confirm.OnExec);
            return confirm;
        }

        /// <summary>A medal list's blank and forty medals, each a button with its left and right toggles.</summary>
        static void Medals(GameObject root, IShowInfo info)
        {
            var list = root.transform.Find("Stage/MedallionList").gameObject.AddComponent<MedallionListHandler>();
            // The blank comes first, then Medallion0 to Medallion39, for 41 objects in all.
            foreach (var path in new[] { "buttom/back/Medallionz" }.Concat(Enumerable.Range(0, 40).Select(i => "List/Medallion" + i)))
            {
                var medal = list.transform.Find(path).gameObject;
                // "List/Medallion" is 14 characters long, so "List/Medallion27" yields 27. The
                // blank, whose path does not start with "List", gets -1.
                int index = path.StartsWith("List") ? int.Parse(path.Substring(14)) : -1;
                // These toggles get no click handler here; the index is all that is set.
                Expander<coreToggleExpander, Toggle>(medal, index);
                medal.AddComponent<valueStaControl>().fix = "{1}";
                var block = medal.AddComponent<MedallionBlockHandler>();
                // The IShowInfo is cast to Component to reach its game object. Passing one that is
                // not a Component throws InvalidCastException.
                Set(block, "_infoCallback", ((Component)info).gameObject);
                // Both side toggles carry the same index as their medal, including -1 on the
                // blank.
                foreach (var side in new[] { "panel/ButtonL", "panel/ButtonR" }) Expander<coreToggleExpander, Toggle>(medal.transform.Find(side).gameObject, index);
            }
        }

        /// <summary>A title list's two medal columns of ten titles, each a toggle.</summary>
        static void Titles(TitleListHandler titles)
        {
            // There are two columns, TitleList0 and TitleList1, with ten titles each, list0 to
            // list9. Every title has index -1 and no click handler.
            for (int c = 0; c < 2; c++)
            {
                var column = titles.transform.Find("TitleList" + c).gameObject.AddComponent<TitleListBlockHandler>();
                for (int i = 0; i < 10; i++)
                {
                    var title = column.transform.Find("List/list" + i).gameObject;
                    Expander<coreToggleExpander, Toggle>(title, -1);
                    title.AddComponent<SingleTitleBlockHandler>();
                }
            }
        }

        /// <summary>A side selector (left and right arrows over a list of choices) that reports its choice to the handler.</summary>
        static SideSelectorButton Selector(GameObject root, string path, UnityEngine.Events.UnityAction<string, float> changed, params string[] choices)
        {
            var selector = root.transform.Find(path).gameObject.AddComponent<SideSelectorButton>();
            // The choices are stored in the order given, as the list the arrows step through.
            Set(selector, "_textSelect", choices);
            var onChanged = new ButtonSelectorEvent();
            // A fresh ButtonSelectorEvent is made for each selector, so no two selectors share
            // listeners.
            if (changed != null) onChanged.AddListener(changed);
            Set(selector, "_OnChanged", onChanged);
            return selector;
        }

        /// <summary>
        /// A list that a coreListExpander draws from a row prefab: perLine rows side by side, lines of them
        /// drawn, each of the given size, as the editor sizes it.
        /// </summary>
        static GameObject Grid(coreListExpander list, string row, int perLine, int lines, Vector2 size, params System.Type[] components)
        {
            // The list's transform must be a RectTransform, or this cast throws.
            var view = (RectTransform)list.transform;
            // For example, a perLine of 7 and 4 lines of 80×80 give 560×320.
            view.sizeDelta = new Vector2(size.x * perLine, size.y * lines);
            var prefab = Engine.CreateObject(row, components);
            // The prefab is moved under the holder that PrefabHolder returns, with
            // worldPositionStays false, so it keeps its local layout.
            prefab.transform.SetParent(PrefabHolder(list.gameObject), false);
            Set(list, "_targetRect", view);
            // Rows are placed under the view's child "List", which must exist for the cast to
            // succeed.
            Set(list, "_targetList", (RectTransform)view.Find("List"));
            Set(list, "_Prefab", prefab);
            // _RowCount takes perLine (7 or 1) and _ColumnCount takes lines (4 or 8).
            Set(list, "_RowCount", perLine);
            Set(list, "_ColumnCount", lines);
            Set(list, "preSize", size);
            return prefab;
        }

        /// <summary>
        /// An expander taking clicks (as its editor tool sets it), with its index; the engine stand-in wires it to its own
        /// selectable.
        /// </summary>
        static TExpander Expander<TExpander, TSelectable>(GameObject go, int index) where TExpander : coreExpanderBase<TSelectable> where TSelectable : Selectable
        {
            // The index lets a handler that several expanders share tell them apart.
            var expander = go.AddComponent<TExpander>();
            expander.enableClick = true;
            expander.buttonIndex = index;
            return expander;
        }

        /// <summary>A screen's panels that slide in, in the order its view moves them.</summary>
        static void Panels(ViewStandardBase view, params GameObject[] panels)
        {
            // The panels are stored first, and SetControlComponents runs after that.
            Set(view, "_Objects", panels);
            view.SetControlComponents();
        }

        /// <summary>A button event that the scene wires to a handler.</summary>
        static coreButtonEvent Event(UnityEngine.Events.UnityAction<coreButtonEventData> handler)
        {
            // Each call makes a new event with a single listener.
            var e = new coreButtonEvent();
            e.AddListener(handler);
            return e;
        }
    }
}
