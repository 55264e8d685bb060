/*
 * Carries the outcome of an encounter (damage pair, killed ids and a result number) to and from
 * the tag format kept by OptionDecoder. Encode rebuilds the option list and hands it to Save, and
 * Decode runs Load and then parses each "key=value" option back into the fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
	public class EncountCode : OptionDecoder
	{
		public List<int> damages;

		public List<int> player;

		public List<int> enemy;

		public List<int> killed;

		public int result;

		public EncountCode()
		{
			damages = new List<int>();
			player = new List<int>();
			enemy = new List<int>();
			killed = new List<int>();
		}

		public void View()
		{
			string empty = string.Empty;
			for (int i = 0; i < killed.Count; i++)
			{
				empty += $"[{killed[i]}]";
			}
		}

		/// <summary>
		/// Needs at least two damage entries. With damages 30 and 12, killed 3 and 11 and result
		/// -1, the options are "encount", "damages=30/12", "killed=3/11" and "result=-1". The
		/// killed entry is omitted when the list is empty.
		/// </summary>
		public string Encode()
		{
			_options.Clear();
			_options.Add("encount");
			_options.Add($"damages={damages[0]}/{damages[1]}");
			if (killed.Count > 0)
			{
				_options.Add($"killed={string.Join("/", killed.ConvertAll((int a) => a.ToString()).ToArray())}");
			}
			_options.Add($"result={result}");
			return Save(_options.ToArray());
		}

		public void Decode(string[] _tag)
		{
			// Decode appends to the lists without clearing them, so a fresh instance is needed for
			// each tag.
			Load(_tag);
			using (List<string>.Enumerator enumerator = _options.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					if (current == null)
					{
						continue;
					}
					string[] array = current.Split('=');
					// Keys are matched with Contains, not equality, and are checked in this order:
					// damages first, then killed, then result.
					if (!array[0].Contains("damages"))
					{
						if (array[0].Contains("killed"))
						{
							string[] array2 = array[1].Split('/');
							foreach (string text in array2)
							{
								killed.Add(int.Parse(text));
							}
						}
						else if (array[0].Contains("result"))
						{
							result = int.Parse(array[1]);
						}
					}
					else
					{
						string[] array2 = array[1].Split('/');
						foreach (string text2 in array2)
						{
							damages.Add(int.Parse(text2));
						}
					}
				}
			}
		}
	}
}
