// The start's scene table: the mission select, the strategic map and their modals.
using System.Linq;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The strategy menu's entries, by MenuHandler.OnManuScene's index; the shortcut keys click them by these names.</summary>
        static readonly string[] MenuEntries =
        {
            "uiInfo_bt_back", "uiInfo_bt_treatment", "uiInfo_bt_formation", "uiInfo_bt_equipment", "uiInfo_bt_barrack",
            "uiInfo_bt_research", "uiInfo_bt_info", "uiInfo_bt_sleep", "uiInfo_bt_end", "uiInfo_bt_save", "uiInfo_bt_load",
            "uiInfo_bt_saveQ", "uiInfo_bt_loadQ", "uiInfo_bt_opt", "uiInfo_bt_que",
        };

        static partial void RegisterMap()
        {
            // The mission select (node "main"): the mission list over the menu, before a mission's map exists.
            Engine.RegisterScene("MissionScene", () =>
            {
                Core();
                var mission = Engine.CreateObject("Mission", typeof(MissionControl), typeof(MissionView));
                ViewObjects(mission.GetComponent<MissionView>(), "info", "list");
                var list = mission.transform.Find("list/View").gameObject.AddComponent<coreListExpander>();
                Grid(list, "MissionRow", 1, 8, new Vector2(400, 60), typeof(valueTextControl), typeof(Button), typeof(coreButtonExpander));
                Set(mission.GetComponent<MissionControl>(), "_coreListExpander", list);
                Texts(mission, "info/caption1", "info/limitText", "info/goal", "info/provision", "info/sideview/comment",
                    "info/winText", "info/loseText", "info/infoText");
                Numbers(mission, "Reward {1}", "info/resource0");
                var game = Engine.CreateObject("GameInfo", typeof(MissionGameInfoHandler));
                Numbers(game, "AP {1}", "moved");
                Numbers(game, "Law {1}", "law");
                Numbers(game, "Chaos {1}", "chaos");
                StrategyMenu(null, "help_mission", 0, 1, 2, 3, 4, 5, 7, 8);
                InfoModals();
            });
            // The strategy screen over the map (the map's menu and the event battle load it by name).
            Engine.RegisterScene("MainScene", () =>
            {
                Core();
                var main = Engine.CreateObject("Main", typeof(MainControl), typeof(MainView));
                Set(main.GetComponent<MainView>(), "m_menuPanel", StrategyMenu(main, "help_main"));
                StatusBar();
                InfoModals();
            });
            // The mission's map: the control and its view, the menu, the status bar and the modals; the
            // map's terrain and bases come in the additive scene the mission names (MissionDataSet.mapdata).
            Engine.RegisterScene("MapScene", () =>
            {
                Core();
                Engine.CreateObject("Main Camera", typeof(Camera));
                var map = Engine.CreateObject("FieldMap", typeof(MapControl), typeof(MapView));
                var view = map.GetComponent<MapView>();
                map.transform.Find("Pointers").gameObject.AddComponent<coreSelectedEventExpander>();
                var button = BaseButton();
                button.transform.SetParent(PrefabHolder(map), false);
                Set(view, "m_BaseButtonPrefab", button);
                // The map's bases come in with the additive scene, whose MainMapBase hands itself to the view;
                // till then the field holds an idle one.
                Set(view, "m_MainMapBase", PrefabHolder(map).Find("none").gameObject.AddComponent<MainMapBase>());
                // The camera's look target, which the selector's view also finds by name.
                Set(view, "LookTarget", Engine.CreateObject("lookObject").transform);
                StrategyMenu(map, "help_map");
                StatusBar();
                MapSelector();
                InfoModals();
            });
            Engine.RegisterScene("MainMap01", () => MainMap("MainMap01"));
            // An event battle: one base's enemies, fought from the selector, over the menu.
            Engine.RegisterScene("EventBattleScene", () =>
            {
                Core();
                Engine.CreateObject("EventBattle", typeof(EventBattleControl), typeof(EventBattleView));
                Engine.CreateObject("lookObject");
                StrategyMenu(null, "help_map");
                StatusBar();
                MapSelector();
                InfoModals();
            });
            Engine.RegisterScene("MissionClearScene", () =>
            {
                Core();
                var clear = Engine.CreateObject("MissionClear", typeof(MissionClearControl), typeof(MissionClearView));
                var control = clear.GetComponent<MissionClearControl>();
                // The three goals (turns, attacks, the special one) and the four materials' rewards.
                Set(control, "_goals", Enumerable.Range(0, 3).Select(i =>
                {
                    var goal = clear.transform.Find("Goals/goal" + i).gameObject;
                    goal.AddComponent<Toggle>();
                    return goal;
                }).ToList());
                Set(control, "_reward", Enumerable.Range(0, 4).Select(i => clear.transform.Find("Reward/reward" + i).gameObject).ToList());
            });
        }

        /// <summary>
        /// The strategy menu prefab: its fifteen entries, each a button that calls OnManuScene with its index;
        /// the entries listed as hidden are left inactive, as the scene holds them.
        /// </summary>
        static MenuHandler StrategyMenu(GameObject parent, string help, params int[] hidden)
        {
            var go = Engine.CreateObject("MenuPanelPrefab", typeof(MenuHandler));
            if (parent != null) go.transform.SetParent(parent.transform, false);
            var menu = go.GetComponent<MenuHandler>();
            var entries = MenuEntries.Select((name, i) =>
            {
                var b = go.transform.Find(name).gameObject;
                var button = b.AddComponent<coreButtonExpander>();
                button.buttonIndex = i;
                button.AddClick(menu.OnManuScene);
                if (hidden.Contains(i)) b.SetActive(false);
                return (Selectable)b.GetComponent<Button>();
            }).ToArray();
            Set(menu, "_menus", entries);
            Set(menu, "_startTarget", entries.First(e => e.gameObject.activeSelf).gameObject);
            Set(menu, "_helpImage", help);
            return menu;
        }

        /// <summary>The status bar: turn, phase, the four resources, the bases held, and the map's memo line.</summary>
        static void StatusBar()
        {
            var bar = Engine.CreateObject("ButtomStatusPrefab", typeof(StatusHandler));
            var log = bar.transform.Find("LogButton").gameObject.AddComponent<coreButtonExpander>();
            log.AddClick(bar.GetComponent<StatusHandler>().OnViewLog);
            Numbers(bar, "Phase {1}", "uiInfo/phase");
            Numbers(bar, "Turn {1}", "uiInfo/turn");
            Numbers(bar, "Food {1}", "uiInfo/resource0");
            Numbers(bar, "Materials {1}", "uiInfo/resource1");
            Numbers(bar, "Ore {1}", "uiInfo/resource2");
            Numbers(bar, "Funds {1}", "uiInfo/resource3");
            Numbers(bar, "Own bases {1}", "uiInfo/total0");
            Numbers(bar, "Enemy bases {1}", "uiInfo/total1");
            Numbers(bar, "Bases {1}", "uiInfo/total2");
            Texts(bar, "uiInfo/memoText");
            Set(bar.GetComponent<StatusHandler>(), "_memoText", bar.transform.Find("uiInfo/memoText").GetComponent<valueControl>());
        }

        /// <summary>Controls that show the text the code sets, at their paths under the root.</summary>
        static void Texts(GameObject root, params string[] paths)
        {
            foreach (var p in paths) root.transform.Find(p).gameObject.AddComponent<valueTextControl>();
        }

        /// <summary>
        /// Controls that show the number the code sets, in the scene's format ({1} is the value), drawn with
        /// the value the scene holds (0) until the code changes it.
        /// </summary>
        static void Numbers(GameObject root, string format, params string[] paths)
        {
            foreach (var p in paths)
            {
                var go = root.transform.Find(p).gameObject;
                var number = go.AddComponent<valueStaControl>();
                number.TextTarget = go.transform.Find("m_TextTarget").gameObject.AddComponent<Text>();
                number.fix = format;
                number.drawValue();
            }
        }

        /// <summary>The records, the activity log and the cut-in banners, which the menu and the status bar open by name.</summary>
        static void InfoModals()
        {
            var info = Engine.CreateObject("InfoSub", typeof(ViewInfoControl), typeof(ViewInfoView));
            ViewObjects(info.GetComponent<ViewInfoView>(), "Panel/clear", "Panel/ranking", "Panel/infomini");
            var log = Engine.CreateObject("ViewLog", typeof(ViewLogControl), typeof(ViewLogView));
            ViewObjects(log.GetComponent<ViewLogView>(), "Panel");
            var cutin = Engine.CreateObject("SubCanvas1", typeof(InformationCutinControl));
            var stage = cutin.transform.Find("Stage").gameObject;
            Set(cutin.GetComponent<InformationCutinControl>(), "_cutins", new System.Collections.Generic.List<ViewBase>
            {
                stage.AddComponent<InfoCut1View>(), stage.AddComponent<InfoCut2View>(), stage.AddComponent<InfoCut3View>(),
            });
            Engine.CreateObject("InformationLog", typeof(InformationLogControl));
        }

        /// <summary>The attack selector: own and enemy divisions of the chosen base, and the commands.</summary>
        static void MapSelector()
        {
            // The division panels are made first, so that their set-up (UnitGroupHandler.Start, with the add-on's
            // controller it requires) runs before the selector's view hides its panel at Start.
            var groups = Enumerable.Range(0, 20).Select(i =>
                Engine.CreateObject("Group" + i % 10, typeof(Toggle), typeof(coreToggleExpander), typeof(UnitGroupHandler))).ToArray();
            var selector = Engine.CreateObject("MapSelector", typeof(MapSelectorControl), typeof(MapSelectorView));
            for (int side = 0; side < 2; side++)
            {
                var list = selector.transform.Find(side == 0 ? "Panel/Player" : "Panel/Enemy").gameObject.AddComponent<MapListPlayerHandler>();
                list.gameObject.transform.Find("List").gameObject.AddComponent<ToggleGroup>();
                for (int i = 0; i < 10; i++) groups[side * 10 + i].transform.SetParent(list.transform.Find("List"), false);
            }
            for (int i = 0; i < 3; i++)
            {
                var b = selector.transform.Find("Panel/Command/Button" + i).gameObject;
                b.AddComponent<coreButtonExpander>();
                b.AddComponent<valueTextControl>();
            }
            selector.transform.Find("Panel/InfoUnitMini").gameObject.AddComponent<UnitInfoHandler>();
            StrategyMenu(selector, "help_selector").gameObject.name = "SelectorMenuPanelPrefab";
        }

        /// <summary>A base's button on the map, which MapView makes one of for each base.</summary>
        static GameObject BaseButton()
        {
            var b = Engine.CreateObject("BaseButtonPrefab", typeof(Button), typeof(coreButtonExpander), typeof(coreSelectedEventReciever), typeof(MapBaseInputHander));
            b.transform.Find("Image").gameObject.AddComponent<CanvasGroup>();
            return b;
        }

        /// <summary>An inactive holder for a prefab that the scene's code copies: the prefab stays active, as an asset is, but unseen.</summary>
        static Transform PrefabHolder(GameObject owner)
        {
            var holder = owner.transform.Find("prefabs");
            holder.gameObject.SetActive(false);
            return holder;
        }

        /// <summary>
        /// A mission's map (the additive scene MissionDataSet.mapdata names): its terrain and its bases, each a
        /// MapBaseHandler named by its base id under the positions root, linked to the bases next to it.
        /// </summary>
        static void MainMap(string name)
        {
            var root = Engine.CreateObject(name, typeof(MainMap01));
            var map = root.GetComponent<MainMapBase>();
            map.MapName = name;
            var positions = root.transform.Find("Positions");
            // Base 0 (the player's headquarters) links to 1, and 1 to 2.
            var bases = new[] { new Vector3(-200, 0, -100), new Vector3(0, 0, 0), new Vector3(200, 0, 100) }.Select((p, id) =>
            {
                var go = positions.Find(id.ToString()).gameObject;
                go.transform.position = p;
                var h = go.AddComponent<MapBaseHandler>();
                h.id = id;
                return h;
            }).ToArray();
            Link(bases[0], bases[1]);
            Link(bases[1], bases[2]);
            map.Positions = new[] { positions };
            // The pointers as the editor tool (SetControlComponents) lists them, in base id order.
            map.Pointers = bases.Select(b => b.transform).ToArray();
            map.viewLimitMin = new Vector3(-500, 100, -300);
            map.viewLimitMax = new Vector3(500, 400, 300);
        }

        /// <summary>A road between two bases: the target and its line, as the editor tool (AddLines) makes them.</summary>
        static void Link(MapBaseHandler from, MapBaseHandler to)
        {
            var line = from.transform.Find("line_" + from.target.Count).gameObject;
            line.AddComponent<LineRenderer>();
            line.AddComponent<AutoLiner>();
            from.target.Add(to);
            from.lines.Add(line);
        }

        /// <summary>A standard view's animated parts, as its editor tool (SetControlComponents) lists them.</summary>
        static void ViewObjects(ViewStandardBase view, params string[] paths)
        {
            Panels(view, paths.Select(p => view.transform.Find(p).gameObject).ToArray());
        }
    }
}
