// The start: does the engine's part of starting the game, and no more. It sets the paths and names,
// registers the scene table, loads the first scene and runs the frame loop; then it reads commands
// from standard input, one a line, and after each prints the current scene and the texts now shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Program
    {
        /// <summary>Frames run after each command: five seconds of game time, enough for the screens' cues.</summary>
        const int FramesPerCommand = 300;

        public static int Main(string[] args)
        {
            Start(FindAssets(), args.Contains("--debug"));
            Settle(FramesPerCommand * 2);
            Print(Console.Out);
            string line;
            while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + (e is TargetInvocationException t ? t.InnerException : e).Message);
                }
                Print(Console.Out);
            }
            return 0;
        }

        /// <summary>Sets the paths and names, registers the scenes and loads the first one, as Unity does at launch.</summary>
        public static void Start(string assets, bool debugBuild)
        {
            Application.dataPath = assets;
            Application.companyName = "GameStudio";
            Application.productName = "Game";
            UnityEngine.Debug.isDebugBuild = debugBuild;
            Scenes.Register();
            SceneManager.LoadScene("RootManagerStart");
        }

        static string FindAssets()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var a = Path.Combine(d.FullName, "Assets");
                    if (Directory.Exists(Path.Combine(a, "StreamingAssets"))) return a;
                }
            }
            throw new DirectoryNotFoundException("Assets/StreamingAssets");
        }

        /// <summary>Runs frames, stopping early once the game has quit.</summary>
        public static void Settle(int frames)
        {
            for (int i = 0; i < frames && !Application.QuitRequested; i++) Engine.Step();
        }

        /// <summary>
        /// One command: "key KeyCode", "button Name", "axis Name value", "click Path", "frames N", "quit", or
        /// "call Type Method [args...]" for a public handler on a live component, as a button wired in a scene would call it.
        /// </summary>
        public static void Run(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "key":
                    Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Settle(FramesPerCommand);
                    break;
                case "button":
                    Input.PressButton(words[1]);
                    Settle(FramesPerCommand);
                    break;
                case "axis":
                    Input.SetAxis(words[1], float.Parse(words[2]));
                    Settle(FramesPerCommand);
                    break;
                case "click":
                    Click(words[1]);
                    Settle(FramesPerCommand);
                    break;
                case "frames":
                    Settle(int.Parse(words[1]));
                    break;
                case "quit":
                    Application.Quit();
                    break;
                case "call":
                    Call(words[1], words[2], words.Skip(3).ToArray());
                    Settle(FramesPerCommand);
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        /// <summary>Clicks the named object (a name or path), as the pointer would: its click handlers get the event.</summary>
        public static void Click(string path)
        {
            var go = Find(path);
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            if (!ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler)) throw new ArgumentException("nothing to click on " + path);
        }

        static GameObject Find(string path) { return GameObject.Find(path) ?? throw new ArgumentException("no object " + path); }

        /// <summary>
        /// Calls a public method on the first live, active component of the named type, or on that component of the
        /// object named before a colon ("Path:Type").
        /// </summary>
        public static object Call(string typeName, string method, params string[] args)
        {
            var at = typeName.LastIndexOf(':');
            var components = at < 0 ? UnityEngine.Object.FindObjectsOfType<Component>() : Find(typeName.Substring(0, at)).GetComponents<Component>();
            typeName = typeName.Substring(at + 1);
            var target = components.FirstOrDefault(c => c.GetType().Name == typeName || c.GetType().FullName == typeName)
                ?? throw new ArgumentException("no live " + typeName);
            var m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && Fits(x.GetParameters(), args))
                ?? throw new ArgumentException(typeName + " has no " + method + " taking " + args.Length + " argument(s)");
            var ps = m.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : Default(ps[i].ParameterType);
            return m.Invoke(target, values);
        }

        static bool Fits(ParameterInfo[] ps, string[] args)
        {
            if (args.Length > ps.Length) return false;
            for (int i = args.Length; i < ps.Length; i++)
                if (!ps[i].HasDefaultValue && !IsButtonEvent(ps[i].ParameterType)) return false;
            return true;
        }

        static bool IsButtonEvent(Type t) { return t == typeof(CoreSystem.coreButtonEventData) || t == typeof(BaseEventData); }

        static object Default(Type t)
        {
            if (t == typeof(BaseEventData)) return new BaseEventData(EventSystem.current);
            return IsButtonEvent(t) ? new CoreSystem.coreButtonEventData() : Type.Missing;
        }

        /// <summary>
        /// A handler's button event is made with the button index given, or from the object named: that object and its
        /// button index, as its button would send it; an event-system event selects the object named, as clicking it would.
        /// </summary>
        static object Convert(string s, Type t)
        {
            if (t == typeof(CoreSystem.coreButtonEventData))
            {
                if (int.TryParse(s, out var index)) return new CoreSystem.coreButtonEventData(null, index);
                var button = Find(s);
                return new CoreSystem.coreButtonEventData(button, button.GetComponents<CoreSystem.coreExpanderEventBase>().Select(e => e.buttonIndex).DefaultIfEmpty(-1).First());
            }
            if (t == typeof(BaseEventData))
            {
                EventSystem.current.SetSelectedGameObject(GameObject.Find(s));
                return new BaseEventData(EventSystem.current);
            }
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(string)) return s;
            return System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The scenes loaded now, and every non-empty text shown on an active object.</summary>
        public static void Print(TextWriter w)
        {
            var scenes = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name);
            w.WriteLine("== scene: " + string.Join(", ", scenes));
            foreach (var t in ShownTexts()) w.WriteLine("  " + t);
        }

        public static IEnumerable<string> ShownTexts()
        {
            foreach (var t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
            {
                if (!string.IsNullOrWhiteSpace(t.text)) yield return ObjectPath(t.transform) + ": " + t.text.Replace("\n", "\\n");
            }
        }

        static string ObjectPath(Transform t)
        {
            var names = new List<string>();
            for (; t != null; t = t.parent) names.Insert(0, t.name);
            return string.Join("/", names);
        }
    }
}
