// The start's scene table: the save/load and option modals, loaded beside every menu scene.
using System.Linq;
using System.Reflection;
using CoreSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the save/load and option modals and builds both by hand. The save screen fills
        /// its control's marked fields by reflection, wires its buttons with ModalButton, then
        /// walks eleven page tabs and eleven slots together, giving each slot a handler and text
        /// and number controls. The options make the shell first and then four pages through
        /// OptionPage; each page's buttons call back into the shell. Every selector on a page gets
        /// a fresh ButtonSelectorEvent from OptionChanged that forwards each change to that page's
        /// OnSetParam.
        /// </summary>
        static partial void RegisterModals()
        {
            Engine.RegisterScene("SaveLoad", SaveLoadScene);
            Engine.RegisterScene("OptionScene", OptionScene);
        }

        /// <summary>
        /// The save screen: the eleven slot buttons (0 the quick save) with their texts, the selected slot's
        /// details, and a tab for each of the eleven pages.
        /// </summary>
        static void SaveLoadScene()
        {
            var saveLoad = Engine.CreateObject("SaveLoad", typeof(SaveLoadControl), typeof(SaveLoadView));
            var control = saveLoad.GetComponent<SaveLoadControl>();
            // The marked fields are filled from the control's children before any button is wired,
            // so the control's references are set once the scene is built.
            ModalCheckedFields(control);
            ModalButton(saveLoad, "Panel/ButtonPanel/ButtonR", control.Hide);
            ModalButton(saveLoad, "Panel/ButtonPanel/ButtonH", control.OnTitleGobback);
            // The arrows step the page by one: -1 for the left arrow and +1 for the right.
            ModalButton(saveLoad, "Panel/ButtonPanel/Tab/<<-", () => control.OnPageMoveCount(-1));
            ModalButton(saveLoad, "Panel/ButtonPanel/Tab/->>", () => control.OnPageMoveCount(1));
            var tab = saveLoad.transform.Find("Panel/ButtonPanel/Tab");
            // The bound is inclusive, so i runs from 0 to 10, eleven passes, each pairing tab
            // "Page" + i with slot "saveload_" + i.
            for (int i = 0; i <= 10; i++)
            {
                // The ToggleGroup is fetched, not added, so it must already be on the Tab object;
                // grouped toggles keep at most one page on at a time.
                tab.Find("Page" + i).gameObject.AddComponent<Toggle>().group = tab.GetComponent<ToggleGroup>();
                var slot = saveLoad.transform.Find("Panel/ListPanel/saveload_" + i);
                // The slot's handler gets its own marked fields, resolved against the slot's
                // children rather than the screen's.
                ModalCheckedFields(slot.gameObject.AddComponent<SaveloadButtonHandler>());
                SaveSlotTexts(slot, new[] { "TextIndex", "TextTitle", "panel/TextDate", "panel/TextTime", "panel/Def" },
                    new[] { "panel/Stage", "panel/Turn", "panel/Clear" });
            }
            var info = saveLoad.transform.Find("Panel/InfoPanel");
            // The info panel's handler is both added here and handed to the view, so the view and
            // the panel share one instance.
            Set(saveLoad.GetComponent<SaveLoadView>(), "m_saveloadInfoHandler", info.gameObject.AddComponent<SaveloadInfoHandler>());
            SaveSlotTexts(info, new[] { "TextIndex", "TextTitle", "TextDate", "TextTime", "panel/TextMemo", "panel/Def", "panel/missionText" },
                new[] { "panel/Stage", "panel/Turn", "panel/Clear", "panel/resource0", "panel/resource1", "panel/resource2",
                    "panel/resource3", "panel/law", "panel/chaos", "panel/ruin" });
        }

        /// <summary>A slot's texts: a text control for each word, a number control for each number.</summary>
        static void SaveSlotTexts(Transform slot, string[] words, string[] numbers)
        {
            // Word texts get a null format.
            foreach (var path in words) ValueAt<valueTextControl>(slot.gameObject, path, null);
            // Number texts all use the plain "{0}" format and pass 999999.0 as ValueAt's last
            // argument.
            foreach (var path in numbers) ValueAt<valueSetControl>(slot.gameObject, path, "{0}", 999999.0);
        }

        /// <summary>
        /// The options: the shell and its four pages, each a panel of selectors that report to the page by their
        /// names, above the shell's buttons (return, reset, title, quit, and a tab for each page).
        /// </summary>
        static void OptionScene()
        {
            var shell = Engine.CreateObject("OptionScene", typeof(OptionControl)).GetComponent<OptionControl>();
            ModalCheckedFields(shell);

            var system = OptionPage<OptionSystemControl>("OptionSystem", shell);
            // The choice list sets both the texts and the marks: two choices here means children
            // mark0 and mark1.
            OptionSide(system, "FullScreen", system.OnSetParam, "window", "fullscreen");
            OptionSide(system, "WindowSize", system.OnSetParam, "size0", "size1", "size2", "size3", "size4", "size5");
            OptionSide(system, "Qsetting", system.OnSetParam, "quality0", "quality1", "quality2");
            OptionSide(system, "Qsetting2", system.OnSetParam, "fps0", "fps1", "fps2");
            OptionSide(system, "inputomit", system.OnSetParam, "on", "off");
            // Five toggles means children Toggle0 to Toggle4 and a select array of five entries.
            OptionToggles(system, "Confirmation", system.OnSetParam, 5);
            OptionSlider(system, "MoveSpeed", system.OnSetParam);

            var adv = OptionPage<OptionAdvControl>("OptionAdv", shell);
            // All eight rows are off/on pairs, and every one reports to the same OnSetParam.
            foreach (var name in new[] { "TextSkip", "TextColor", "TextSkipSelect", "TextSkipScene", "SceneHSkipEx", "BackVoice", "viceCut", "moveAction" })
                OptionSide(adv, name, adv.OnSetParam, "off", "on");
            OptionSide(adv, "SceneSkip", adv.OnSetParam, "skip0", "skip1", "skip2");
            OptionSide(adv, "SceneHSkip", adv.OnSetParam, "skip0", "skip1", "skip2");
            foreach (var name in new[] { "TextAuto", "TextSpeed", "WindowAlpha" }) OptionSlider(adv, name, adv.OnSetParam);

            var battle = OptionPage<OptionBattle2Control>("OptionBattle", shell);
            foreach (var name in new[] { "BattleCry", "Cutin", "Particle" }) OptionSide(battle, name, battle.OnSetParam, "off", "on");
            OptionSide(battle, "Script", battle.OnSetParam, "script0", "script1", "script2");
            OptionToggles(battle, "Confirmation", battle.OnSetParam, 1);
            foreach (var name in new[] { "BattleSpeed", "BattleMoved" }) OptionSlider(battle, name, battle.OnSetParam);

            // The volume page: a row for each mixer group, named after it, on the mixer the sound manager plays
            // through; the system, effect and voice rows play a test sound too.
            var volume = OptionPage<OptionVolumeControl>("OptionAudio", shell);
            // When no SoundManager5 instance exists, the mixer is null, and that null is what the
            // page and every test row receive.
            var mixer = SoundManager5.Instance != null ? SoundManager5.Instance.audioMixer : null;
            Set(volume, "m_AudioMaster", mixer);
            foreach (var name in new[] { "MasterVolume", "BgmVolume", "SystemVolume", "FxVolume", "VoiceVolume" })
                OptionSlider(volume, name, volume.OnSetParam);
            // The "{0:00}" format pads to two digits, so i = 1 gives "Voice01" and i = 20 gives
            // "Voice20"; these twenty sliders are wired like the others and also kept as an array
            // on the page.
            Set(volume, "m_SubVoiceSlider", Enumerable.Range(1, 20).Select(i => OptionSlider(volume, string.Format("Voice{0:00}", i), volume.OnSetParam)).ToArray());
            // Test play goes on 3 + 20 = 23 rows; the master and BGM rows get none.
            foreach (var name in new[] { "SystemVolume", "FxVolume", "VoiceVolume" }.Concat(Enumerable.Range(1, 20).Select(i => string.Format("Voice{0:00}", i))))
                Set(volume.transform.Find("Panel/" + name).gameObject.AddComponent<OptionTestPlay>(), "m_AudioMaster", mixer);
        }

        /// <summary>
        /// Builds one option page, fills its marked fields, and points its return, reset, title,
        /// quit and four tab buttons at the shell, so any page can switch to any other.
        /// </summary>
        static T OptionPage<T>(string name, OptionControl shell) where T : ControlBase
        {
            var page = Engine.CreateObject(name, typeof(T)).GetComponent<T>();
            ModalCheckedFields(page);
            ModalButton(page.gameObject, "Panel/ButtonPanels/ReturnButton", shell.Hide);
            ModalButton(page.gameObject, "Panel/ButtonPanels/ResetButton", shell.OnResetSetting);
            ModalButton(page.gameObject, "Panel/ButtonPanels/TitleButton", shell.OnTitleGobback);
            ModalButton(page.gameObject, "Panel/ButtonPanels/QuitButton", shell.onQuit);
            var tabs = new[] { "MainButton", "AvgButton", "BattleButton", "AudioButton" };
            for (int i = 0; i < tabs.Length; i++)
            {
                // The copy gives each lambda its own value; a for loop's variable is shared across
                // passes, so capturing i directly would make every tab call ShowMode2(4).
                int mode = i;
                ModalButton(page.gameObject, "Panel/ButtonPanels/" + tabs[i], () => shell.ShowMode2(mode));
            }
            return page;
        }

        static void ModalButton(GameObject go, string path, UnityAction click)
        {
            // A Button is added, not looked up, and the listener is appended to it; if no child
            // exists at the path, Find returns null and the .gameObject access throws.
            go.transform.Find(path).gameObject.AddComponent<Button>().onClick.AddListener(click);
        }

        /// <summary>A selector of choices, shown from the option texts, with a mark for each choice.</summary>
        static SideSelector OptionSide(Component page, string name, UnityAction<string, float> changed, params string[] choices)
        {
            var go = page.transform.Find("Panel/" + name).gameObject;
            // The SideSelector is fetched, not added, so the object must already carry one.
            var side = go.GetComponent<SideSelector>();
            Set(side, "_textSelect", choices);
            // Mark i pairs with choice i, so the mark count always equals the choice count.
            Set(side, "_subSelect", choices.Select((c, i) => go.transform.Find("mark" + i).gameObject.AddComponent<Image>()).ToArray());
            // The choice texts are looked up in the "scene_option" resource.
            Set(side, "_TextResources", "scene_option");
            Set(side, "_OnChanged", OptionChanged(changed));
            return side;
        }

        static SliderSelector OptionSlider(Component page, string name, UnityAction<string, float> changed)
        {
            // As with the side selector, the SliderSelector must already be on the object.
            var slider = page.transform.Find("Panel/" + name).gameObject.GetComponent<SliderSelector>();
            Set(slider, "_OnChanged", OptionChanged(changed));
            return slider;
        }

        static ToggleSelector OptionToggles(Component page, string name, UnityAction<string, float> changed, int count)
        {
            var go = page.transform.Find("Panel/" + name).gameObject;
            var toggles = go.GetComponent<ToggleSelector>();
            // The selection starts as count false entries, so no toggle is recorded as on.
            toggles.select = new bool[count];
            Set(toggles, "_toggleButton", Enumerable.Range(0, count).Select(i => go.transform.Find("Toggle" + i).gameObject.AddComponent<Toggle>()).ToArray());
            Set(toggles, "_OnChanged", OptionChanged(changed));
            return toggles;
        }

        static ButtonSelectorEvent OptionChanged(UnityAction<string, float> changed)
        {
            // Each selector gets its own event instance holding a single listener.
            var ev = new ButtonSelectorEvent();
            ev.AddListener(changed);
            return ev;
        }

        /// <summary>Sets the fields the project marks with their child path ([CheckComponent]) to the objects at that path.</summary>
        static void ModalCheckedFields(Component c)
        {
            // Walks from the concrete type up through its base types and stops at MonoBehaviour;
            // with DeclaredOnly each type yields only its own fields, so private fields of base
            // classes are reached too and no field is seen twice.
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The attribute is matched by its type name, so no direct reference to its
                    // type is needed.
                    var attr = f.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "CheckComponentAttribute");
                    if (attr == null) continue;
                    var path = (string)attr.GetType().GetProperty("path").GetValue(attr);
                    var go = c.transform.Find(path).gameObject;
                    // A GameObject field gets the child itself; any other field gets the component
                    // of the field's type on that child.
                    f.SetValue(c, f.FieldType == typeof(GameObject) ? go : (object)go.GetComponent(f.FieldType));
                }
            }
        }
    }
}
