// The start's scene table: for each scene that the code loads by name, the objects and root components
// that scene holds, as the scene files would. Prefabs that the code loads by name are here too.
// Scenes.<Area>.cs hold each area's scenes.
using System.Reflection;
using CoreSystem;
using RootManagers;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The modal scenes that every menu scene's CoreModalControl loads beside it.</summary>
        static readonly string[] Modals = { "SaveLoad", "OptionScene" };

        public static void Register()
        {
            Engine.RegisterScene("RootManagerStart", () => Hub(1));
            Engine.RegisterScene("RootManagerEnd", () => Hub(2));
            RegisterTitle();
            RegisterModals();
            RegisterStory();
            RegisterMap();
            RegisterArmy();
            RegisterBattle();
            RegisterExtras();
            RegisterDebug();
        }

        static partial void RegisterTitle();
        static partial void RegisterModals();
        static partial void RegisterStory();
        static partial void RegisterMap();
        static partial void RegisterArmy();
        static partial void RegisterBattle();
        static partial void RegisterExtras();
        static partial void RegisterDebug();

        /// <summary>The node graph's hub scene: RootManager, mode 1 entering a node, 2 leaving one, and the sound manager.</summary>
        static void Hub(int mode)
        {
            Engine.CreateObject("RootManager", typeof(RootManager)).GetComponent<RootManager>().mode = mode;
            Engine.CreateObject("SoundManager", typeof(SoundManager5)).GetComponent<SoundManager5>().audioMixer = Mixer();
        }

        /// <summary>A menu scene's modal control, with the modal scenes it loads.</summary>
        static void Core()
        {
            Engine.CreateObject("CoreModal", typeof(CoreModalControl)).GetComponent<CoreModalControl>().addSceneList = Modals;
        }

        /// <summary>Sets a serialized field as the scene file holds it.</summary>
        static void Set(Component c, string field, object value)
        {
            c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
        }

        /// <summary>Children of a scene object at a numbered path, as a scene file lists them in an array.</summary>
        static GameObject[] ChildrenAt(GameObject go, string path, int count)
        {
            var list = new GameObject[count];
            for (int i = 0; i < count; i++) list[i] = go.transform.Find(string.Format(path, i)).gameObject;
            return list;
        }

        /// <summary>
        /// The value control a screen draws a number or text with, at a child path (null: the object itself), with its
        /// text on the same object, its format and its upper bound (if given).
        /// </summary>
        static T ValueAt<T>(GameObject go, string path, string format, double? max = null) where T : valueControl
        {
            var at = path == null ? go : go.transform.Find(path).gameObject;
            var value = at.AddComponent<T>();
            Set(value, "m_TextTarget", at.AddComponent<Text>());
            if (format != null) Set(value, "m_fix", format);
            if (max != null) Set(value, "m_max1", max.Value);
            return value;
        }

        /// <summary>The mixer asset: its groups, as the sound manager looks them up.</summary>
        static AudioMixer Mixer()
        {
            var mixer = new AudioMixer { name = "Master" };
            foreach (var g in new[] { "Master", "Master/Bgm", "Master/System", "Master/Fx", "Master/Voice", "Master/test", "Master/test/TestChild" })
                mixer.AddGroup(g);
            for (int i = 1; i <= 20; i++) mixer.AddGroup(string.Format("Master/Voice/v{0:00}", i));
            return mixer;
        }
    }
}
