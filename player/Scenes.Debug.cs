// The start's scene table: the debug screens of a debug build: the title's debug screen (jumps, flag and save
// editors), the debug game menu, the scenario picker, and the debug window every menu scene makes.
using System.Linq;
using AvgSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterDebug()
        {
            Engine.RegisterScene("DebugScene", () =>
            {
                DebugCore();
                // The hub: jumps by exit name or node id, back to the title; a scene started before the graph goes
                // to the debug game menu with the map data of its test mission.
                var hub = Engine.CreateObject("Debug", typeof(DebugTopSceneControl), typeof(DebugSceneControl), typeof(DebugEventControl), typeof(DebugRootManagerStart));
                hub.AddComponent<TestMapLOader>().mission = "m01";
                var jump = Engine.CreateObject("Jump", typeof(DebugButton)).GetComponent<DebugButton>();
                jump.title = "debug";
                jump.id = "500";

                // The save editors: resources with phase and turn, medals, a division's standby; the map and
                // division listing; the debug level.
                var data = Engine.CreateObject("GameData", typeof(DebugGameDataHander)).GetComponent<DebugGameDataHander>();
                Set(data, "_resource", Inputs(data.gameObject, "Resource{0}", 8));
                Set(data, "_medals", Inputs(data.gameObject, "Medal{0}", 41));
                Set(data, "_div", Inputs(data.gameObject, "Division{0}", 2));
                Engine.CreateObject("MapDiv", typeof(DebugMapDivHander));
                var level = Engine.CreateObject("Level", typeof(DebugLevelDropdown)).AddComponent<Dropdown>();
                level.options = new[] { "0", "1", "2" }.Select(s => new Dropdown.OptionData(s)).ToList();

                // The flag editors: system and user flags, the scene log by story file (rows made from the templates
                // by the lists' CreatePrefabs), and an image row and a BGM row, each named by its SetInit.
                var templates = Engine.CreateObject("Templates");
                templates.SetActive(false);
                var flagRow = Engine.CreateObject("FlagRow");
                flagRow.transform.SetParent(templates.transform, false);
                flagRow.AddComponent<DebugSystemFlag>();
                var system = Engine.CreateObject("SystemFlags", typeof(DebugFlagInputSetControl)).GetComponent<DebugFlagInputSetControl>();
                Set(system, "_prefab", flagRow);
                Set(system, "_count", 100);
                Set(system, "_sysflag", true);
                var user = Engine.CreateObject("UserFlags", typeof(DebugFlagInputSetControl)).GetComponent<DebugFlagInputSetControl>();
                Set(user, "_prefab", flagRow);
                Set(user, "_count", 200);
                var scenes = Engine.CreateObject("SceneFlags", typeof(DebugFlagSetControl)).GetComponent<DebugFlagSetControl>();
                Set(scenes, "_directory", "StreamingAssets/scenario");
                Set(scenes, "_prefab", Row(templates, "SceneRow", typeof(DebugScenarioFlag)));
                Row(null, "ImageFlag", typeof(DebugCgFlag), typeof(DebugNodeFlag));
                Set(Row(null, "BgmFlag", typeof(DebugCgFlag), typeof(DebugBgmFlag)).GetComponent<DebugCgFlag>(), "_flagType", DebugCgFlag.FlagType.bgm);
                Engine.CreateObject("SceneLog", typeof(DebugScenarioHander));
                Engine.CreateObject("SystemSceneLog", typeof(DebugSystemScenarioHander));
                Engine.CreateObject("SystemSceneKeys", typeof(DebugSystemScenarioFlag));
            });
            Engine.RegisterScene("DebugInitGameScene", () =>
            {
                DebugCore();
                Engine.CreateObject("DebugGame", typeof(DebugGameSceneControl));
            });
            // The scenario picker: a button for each story file (under Canvas/Panel); a story starts directly
            // ("avgViews") or through the graph.
            Engine.RegisterScene("AvgCheckScene", () =>
            {
                DebugCore();
                Engine.CreateObject("AvgCheck", typeof(AvgCheckControl));
                // the picker lists the scenarios under this panel
                Engine.CreateObject("Canvas").transform.Find("Panel");
            });
        }

        /// <summary>A debug screen's modal control: the screen holds no modal window, so it keeps input unlocked.</summary>
        static void DebugCore()
        {
            Engine.CreateObject("CoreModal", typeof(CoreModalControl)).GetComponent<CoreModalControl>().startLockInput = false;
        }

        /// <summary>
        /// The debug window that every menu scene makes in a debug build: F12 shows its main panel, with the node
        /// readout and jumps, the debug level and the initial save, and the story player's controls.
        /// </summary>
        static void DebugCanvas(GameObject go)
        {
            var panel = go.AddComponent<DebugWindowControl>().transform.Find("_mainpanel").gameObject;
            panel.AddComponent<TestPositions>();
            panel.AddComponent<AvgPlayerSetting>();
            panel.AddComponent<AvgPlayerSetting2>();
            panel.AddComponent<AvgPlayerSettingXml>();
        }

        /// <summary>A toggle row of a flag editor: the toggle, and the components that show and set the flag with it.</summary>
        static GameObject Row(GameObject parent, string name, params System.Type[] components)
        {
            var go = Engine.CreateObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            var toggle = go.AddComponent<Toggle>();
            foreach (var t in components)
            {
                var c = go.AddComponent(t);
                if (c is DebugScenarioFlag || c is DebugNodeFlag || c is DebugBgmFlag) Set(c, "_toggle", toggle);
            }
            return go;
        }

        /// <summary>The input fields an editor reads and writes, one child each.</summary>
        static InputField[] Inputs(GameObject parent, string format, int count)
        {
            return Enumerable.Range(0, count).Select(i => parent.transform.Find(string.Format(format, i)).gameObject.AddComponent<InputField>()).ToArray();
        }
    }
}
