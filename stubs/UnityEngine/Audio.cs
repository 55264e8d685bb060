// Stand-in for the Unity engine: UnityEngine.Audio. A mixer keeps its groups and the values set on its
// exposed parameters; no sound is mixed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
		internal string Path;
		public AudioMixer audioMixer { get; internal set; }
	}

	public class AudioMixer : Object
	{
		readonly List<AudioMixerGroup> m_groups = new List<AudioMixerGroup>();
		readonly Dictionary<string, float> m_values = new Dictionary<string, float>();

		/// <summary>Host: the mixer asset's groups, by path ("Master/Bgm"), as the editor would have made them.</summary>
		public void AddGroup(string path)
		{
			m_groups.Add(new AudioMixerGroup { Path = path, name = path.Split('/').Last(), audioMixer = this });
		}

		/// <summary>The groups whose path holds the given one, in the mixer's order.</summary>
		public AudioMixerGroup[] FindMatchingGroups(string subPath)
		{
			return m_groups.Where(g => g.Path.Contains(subPath)).ToArray();
		}

		/// <summary>Every parameter counts as exposed; its value starts at 0 dB.</summary>
		public bool SetFloat(string name, float value) { m_values[name] = value; return true; }

		public bool GetFloat(string name, out float value)
		{
			if (!m_values.TryGetValue(name, out value)) value = 0f;
			return true;
		}
	}
}
