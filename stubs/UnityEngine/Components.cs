// Stand-in for the Unity engine: the built-in components. They hold the values set on them;
// nothing is drawn or played.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		/// <summary>The scene's main camera; a scene without one gets a placeholder, as every scene here would hold one.</summary>
		public static Camera main
		{
			get
			{
				// Picked by object name here; Unity's Camera.main is the first enabled camera
				// tagged MainCamera, and null when there is none.
				var cam = FindObjectsOfType<Camera>().FirstOrDefault(c => c.name == "Main Camera" || c.name == "MainCamera");
				return cam ?? (Camera)Wiring.Placeholder("Main Camera", null).GetComponent(typeof(Camera));
			}
		}

		/// <summary>
		/// These conversions ignore the camera's position, rotation and projection and only shift
		/// by half the screen; Unity projects through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z); }
		public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width + 0.5f, position.y / Screen.height + 0.5f, position.z); }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return new Vector3((position.x - 0.5f) * Screen.width, (position.y - 0.5f) * Screen.height, position.z); }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Material material { get; set; } = new Material();
		/// <summary>
		/// The same object as material here; in Unity, material gives the renderer its own copy of
		/// the shared material.
		/// </summary>
		public Material sharedMaterial { get { return material; } }
		public Material[] materials { get { return new[] { material }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public int positionCount { get { return m_positions.Length; } set { System.Array.Resize(ref m_positions, value); } }
		public void SetPositions(Vector3[] positions) { m_positions = (Vector3[])positions.Clone(); }
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		bool m_playing;
		public void Play() { m_playing = true; }
		public void Stop() { m_playing = false; }
		public bool isStopped { get { return !m_playing; } }
	}

	public sealed class AnimationState
	{
		public AnimationClip clip { get; } = new AnimationClip();
	}

	/// <summary>Plays no clip: a clip of no length ends at once.</summary>
	public class Animation : Behaviour
	{
		public bool isPlaying { get { return false; } }
		public bool Play(string animation) { return true; }
		public void Stop() { }
		public AnimationState this[string name] { get { return new AnimationState(); } }
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
	}

	public sealed class SplatPrototype
	{
		public Texture2D texture { get; set; }
		public Texture2D normalMap { get; set; }
		public Vector2 tileSize { get; set; }
	}

	public sealed class TerrainData : Object
	{
		public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
		public Vector3 size { get; set; } = new Vector3(1000, 600, 1000);
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData { get; set; } = new TerrainData();
		public float heightmapPixelError { get; set; }
		public float basemapDistance { get; set; }
		public static Terrain activeTerrain { get { return FindObjectOfType<Terrain>(); } }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public sealed class Canvas : Behaviour
	{
		public bool pixelPerfect { get; set; }
	}

	public sealed class CanvasRenderer : Component
	{
		public Color color { get; private set; } = Color.white;
		public void SetColor(Color c) { color = c; }
	}

	/// <summary>Keeps its clip, volume and playing state, and its time runs with the frames; no sound is made.</summary>
	public sealed class AudioSource : Behaviour
	{
		float m_startedAt;
		float m_time;
		bool m_playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

		public bool isPlaying { get { return m_playing && clip != null && (loop || Played < clip.length); } }

		float Played { get { return m_playing ? m_time + Mathf.Max(0f, Time.time - m_startedAt) : m_time; } }

		/// <summary>The position in the clip; a looping clip starts over at its end.</summary>
		public float time
		{
			get { var t = Played; return clip == null ? t : loop ? Mathf.Repeat(t, clip.length) : Mathf.Min(t, clip.length); }
			set { m_time = value; m_startedAt = Time.time; }
		}

		public void Play() { m_playing = true; m_startedAt = Time.time; }
		public void PlayDelayed(float delay) { m_playing = true; m_startedAt = Time.time + delay; }
		public void Stop() { m_playing = false; m_time = 0; }
		public void Pause() { m_time = time; m_playing = false; }
	}
}
