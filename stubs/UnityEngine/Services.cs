// Stand-in for the Unity engine: Time, Input, Application, Screen, Debug and the other static services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The stand-in's fixed frame time.</summary>
		public const float FrameTime = 1f / 60f;

		public static float deltaTime { get { return FrameTime; } }
		public static float unscaledDeltaTime { get { return FrameTime; } }
		public static float time { get; private set; }
		public static float unscaledTime { get { return time; } }
		/// <summary>
		/// Here this is game time counted in fixed frames, not wall-clock time since start as in
		/// Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get; private set; }

		internal static void Advance() { time += FrameTime; frameCount++; }
		internal static void Reset() { time = 0; frameCount = 0; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3,
	}

	/// <summary>Answers from what the host pressed for the current frame (Input.Press), cleared after each frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>(), s_held = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
		static readonly HashSet<string> s_buttonsDown = new HashSet<string>(), s_buttonsHeld = new HashSet<string>();
		static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

		/// <summary>Host: presses a key for the next frame (down this frame, up the frame after).</summary>
		public static void Press(KeyCode key) { s_down.Add(key); s_held.Add(key); }

		/// <summary>Host: presses a virtual button ("Submit", "Cancel"...) for the next frame.</summary>
		public static void PressButton(string button) { s_buttonsDown.Add(button); s_buttonsHeld.Add(button); }

		/// <summary>Host: holds an axis ("Horizontal", "Vertical"...) at a value for the next frame.</summary>
		public static void SetAxis(string axis, float value) { s_axes[axis] = value; }

		internal static void EndFrame()
		{
			s_up.Clear();
			s_up.UnionWith(s_held);
			s_down.Clear(); s_held.Clear();
			s_buttonsDown.Clear(); s_buttonsHeld.Clear();
			s_axes.Clear();
		}

		internal static void Reset() { EndFrame(); s_up.Clear(); }

		public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
		public static bool GetButton(string name) { return s_buttonsHeld.Contains(name); }
		public static bool GetButtonDown(string name) { return s_buttonsDown.Contains(name); }
		/// <summary>
		/// Here this returns the raw value the host set; Unity's GetAxis smooths keyboard axes over
		/// time.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		public static float GetAxisRaw(string name) { return s_axes.TryGetValue(name, out var v) ? v : 0f; }
		/// <summary>No pointer is here: the start clicks through the event system instead.</summary>
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool anyKey { get { return s_held.Count > 0 || s_buttonsHeld.Count > 0; } }
		public static bool anyKeyDown { get { return s_down.Count > 0 || s_buttonsDown.Count > 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static bool touchSupported { get { return false; } }
		public static void ResetInputAxes() { s_axes.Clear(); s_held.Clear(); s_buttonsHeld.Clear(); }
	}

	public static class Application
	{
		/// <summary>Host: the Assets folder.</summary>
		public static string dataPath { get; set; } = Path.GetFullPath("Assets");
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string companyName { get; set; } = "DefaultCompany";
		public static string productName { get; set; } = "Game";
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Set once the game has quit; the host ends its loop.</summary>
		public static bool QuitRequested { get; private set; }

		static bool s_quitPending, s_quitting, s_cancelled;

		/// <summary>As in Unity, the quit happens at the end of the frame, after OnApplicationQuit, which may cancel it.</summary>
		public static void Quit() { if (!s_quitting) s_quitPending = true; }
		public static void CancelQuit() { if (s_quitting) s_cancelled = true; }

		internal static void EndFrame(System.Collections.Generic.IEnumerable<MonoBehaviour> behaviours)
		{
			if (!s_quitPending) return;
			s_quitPending = false;
			s_quitting = true;
			s_cancelled = false;
			foreach (var b in behaviours) Messages.Send(b, "OnApplicationQuit");
			s_quitting = false;
			QuitRequested = !s_cancelled;
		}

		internal static void Reset() { QuitRequested = s_quitPending = s_quitting = s_cancelled = false; }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }

		/// <summary>
		/// In this stub the desktop resolution is always 1920x1080 at 60 Hz; Unity reports the
		/// monitor's real mode.
		/// </summary>
		public static Resolution currentResolution
		{
			get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; }
		}

		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string graphicsDeviceType { get { return "Null"; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static int graphicsMemorySize { get { return 0; } }
	}

	public static class QualitySettings
	{
		static int s_level = 3;
		public static int GetQualityLevel() { return s_level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = index; }
	}

	/// <summary>Writes to standard error.</summary>
	public static class Debug
	{
		/// <summary>Host: whether this is a debug build (the start's --debug).</summary>
		public static bool isDebugBuild { get; set; }

		public static void Log(object message) { Write("Log", message); }
		public static void Log(object message, Object context) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogWarning(object message, Object context) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogError(object message, Object context) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", exception); }
		public static void LogException(Exception exception, Object context) { Write("Exception", exception); }
		/// <summary>
		/// This does nothing here; in Unity it pauses the editor.
		/// </summary>
		public static void Break() { }

		/// <summary>Host: the exceptions logged so far (a test checks that a run raised none).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		static void Write(string kind, object message)
		{
			if (message is Exception e) Exceptions.Add(e);
			Console.Error.WriteLine("[" + kind + "] " + message);
		}
	}

	public static class JsonUtility
	{
		/// <summary>
		/// System.Text.Json writes public properties as well as public fields and leaves out
		/// private [SerializeField] fields; Unity's JsonUtility writes fields only, including
		/// serialized private ones.
		/// </summary>
		public static string ToJson(object obj, bool prettyPrint)
		{
			return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), new System.Text.Json.JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
		}

		public static T FromJson<T>(string json)
		{
			return System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
		}
	}

	public static class ColorUtility
	{
		public static string ToHtmlStringRGBA(Color color)
		{
			Color32 c = color;
			return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + c.a.ToString("X2");
		}

		/// <summary>
		/// In this stub a string counts only if it has six or eight hex digits, with or without
		/// leading '#'; Unity also takes the three- and four-digit forms and colour names such as
		/// red.
		/// </summary>
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = Color.white;
			if (string.IsNullOrEmpty(htmlString)) return false;
			var s = htmlString.TrimStart('#');
			if (s.Length != 6 && s.Length != 8) return false;
			if (!uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v)) return false;
			if (s.Length == 6) v = (v << 8) | 0xFF;
			color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
			return true;
		}
	}

	public static class Shader
	{
		static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
		public static int PropertyToID(string name)
		{
			if (!s_ids.TryGetValue(name, out var id)) s_ids[name] = id = s_ids.Count + 1;
			return id;
		}
	}

	public static class GUI
	{
		/// <summary>
		/// This draws nothing here; Unity draws the label during OnGUI.
		/// </summary>
		public static void Label(Rect position, string text) { }
	}

	public static class Graphics
	{
		/// <summary>
		/// This copies nothing here; Unity renders the source texture into dest.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
	}

	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(); }
	}
}
