// Stand-in for the Unity engine: assets and Resources. Text assets are read from Assets/Resources;
// art, sound, fonts and prefabs that the project does not hold are blank placeholders of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes = new byte[0];
		public TextAsset() { }
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }
		public byte[] bytes { get { return m_bytes; } }
		public string text
		{
			get
			{
				var b = m_bytes;
				if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
				return Encoding.UTF8.GetString(b);
			}
		}
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public enum RenderTextureFormat { ARGB32 = 0 }
	public enum FilterMode { Point, Bilinear, Trilinear }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public int anisoLevel { get; set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		byte[] m_encoded;

		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			m_pixels = new Color[width * height];
		}

		/// <summary>The stand-in keeps the image's bytes as they are; it decodes no picture.</summary>
		public bool LoadImage(byte[] data) { m_encoded = data; return data != null && data.Length > 0; }
		/// <summary>
		/// Gives back the bytes last passed to LoadImage, or an empty array, whatever the pixels
		/// are; Unity encodes the texture's current pixels as a JPEG.
		/// </summary>
		public byte[] EncodeToJPG() { return m_encoded ?? new byte[0]; }
		public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
		public void SetPixels(Color[] colors) { m_pixels = (Color[])colors.Clone(); }
		/// <summary>
		/// Empty in this stub, so the texture is left as it was; Unity copies the given screen area
		/// into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public void Resize(int w, int h) { width = w; height = h; m_pixels = new Color[w * h]; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
		public void DiscardContents() { }
	}

	public class MovieTexture : Texture
	{
		public float duration { get { return 0f; } }
		public AudioClip audioClip { get; } = new AudioClip();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public Sprite() : this(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(1, 1)) { }

		Sprite(Texture2D texture, Rect rect, Vector2 pivot)
		{
			this.texture = texture;
			this.rect = rect;
			this.pivot = pivot;
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite(texture, rect, new Vector2(pivot.x * rect.width, pivot.y * rect.height)) { name = texture != null ? texture.name : "" };
		}
	}

	/// <summary>A blank clip: ten seconds of silence, so that what plays it has a length to run through.</summary>
	public class AudioClip : Object
	{
		public float length { get { return 10f; } }
	}

	public class Font : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();
		readonly Dictionary<int, Texture> m_textures = new Dictionary<int, Texture>();
		public Vector2 mainTextureOffset { get; set; }
		public void SetTextureOffset(string name, Vector2 value) { m_offsets[name] = value; }
		public void SetTextureScale(string name, Vector2 value) { m_scales[name] = value; }
		public void SetTexture(int nameID, Texture value) { m_textures[nameID] = value; }
	}

	public sealed class MaterialPropertyBlock { }

	public class AnimationClip : Object
	{
		/// <summary>
		/// Always 0 in this stub; Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	/// <summary>
	/// An asset bundle file that the project ships as a blank placeholder: what is loaded from it is a blank asset of
	/// that name, as art and sound the project does not hold are. A missing file gives null, as in Unity.
	/// </summary>
	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return new AssetBundle { name = Path.GetFileName(path) };
		}

		public Object LoadAsset(string name, Type type) { return Resources.Blank(name, type); }
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Action<GameObject>> s_prefabs = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static readonly string[] s_textExtensions = { ".txt", ".bytes", ".csv", ".tsv", ".json", ".xml", ".html", ".htm", ".yaml" };

		static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

		internal static void RegisterPrefab(string path, Action<GameObject> build) { s_prefabs[path] = build; s_cache.Remove(path); }

		static string TextFile(string path)
		{
			foreach (var ext in s_textExtensions)
			{
				var f = Path.Combine(Root, path + ext);
				if (File.Exists(f)) return f;
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
			{
				var f = TextFile(path);
				if (f != null) return new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f));
				if (systemTypeInstance == typeof(TextAsset)) return null;
			}
			// Past the text files, a path with no asset still gives a new or cached prefab, or a
			// blank object of the type, unlike Unity, which gives null when nothing is at the
			// path.
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject)) return Prefab(path);
			return Blank(path, systemTypeInstance);
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(TextAsset))
			{
				var dir = Path.Combine(Root, path);
				if (!Directory.Exists(dir)) return new Object[0];
				return Directory.GetFiles(dir).Where(f => s_textExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal)
					.Select(f => (Object)new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f))).ToArray();
			}
			// Every type but TextAsset gives an empty array in this stub, unlike Unity, which
			// returns the assets of that type in the folder.
			return new Object[0];
		}

		static Object Prefab(string path)
		{
			if (s_cache.TryGetValue(path, out var cached) && cached) return cached;
			var go = new GameObject(Path.GetFileName(path), null, true);
			if (s_prefabs.TryGetValue(path, out var build)) build(go);
			s_cache[path] = go;
			return go;
		}

		internal static Object Blank(string path, Type type)
		{
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
			var o = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
			o.name = Path.GetFileName(path);
			// an asset's references (prefabs, sounds) are blank placeholders too, children of a prefab of its name
			if (o is ScriptableObject) Wiring.InitSerializedFields(o, (GameObject)Prefab(path));
			return o;
		}
	}
}
