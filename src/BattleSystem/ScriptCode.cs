/*
 * A battle dialogue line: speaker side, name, portrait, voice, text and end flag, encoded to and
 * decoded from a space-separated tag made of a leading script token plus key=value tokens.
 */
using UnityEngine;
using UnityEngine.UI;
using BattleSystem;

namespace BattleSystem
{
	public class ScriptCode : OptionDecoder
	{
		public int side;
		public string name;
		public string image;
		public string voice;
		public string lines;
		public bool end;
		/// <summary>
		/// Side 2 is the default and is left out of the encoded tag; ScriptControl treats it as
		/// centered with no portrait.
		/// </summary>
		public ScriptCode()
		{
			side = 2;
			name = string.Empty;
			image = string.Empty;
			voice = string.Empty;
			end = false;
		}

		public void View()
		{

		}



		public string Encode()
		{

			_options.Clear();
			_options.Add("script");

			if (side < 2){_options.Add(string.Format("side={0}",side));}
			// Spaces become underscores because Decode splits the tag on spaces, and Decode turns
			// them back, so "Red Knight" round-trips through name=Red_Knight.
			if (name != string.Empty){_options.Add(string.Format("name={0}",name.Replace(' ','_')));}
			if (image != string.Empty){_options.Add(string.Format("image={0}",image));}
			if (voice != string.Empty){_options.Add(string.Format("voice={0}",voice));}
			if(end) _options.Add(string.Format("end={0}",end));

			_options.Add(string.Format("lines={0}",lines.Replace(' ','_')));
			return Save(_options.ToArray());
		}


		public void Decode(string _tag)
		{
			this.Decode(_tag.Split(' '));
		}
		public void Decode(string[] _tag)
		{
			this.Load(_tag);

			foreach(string opt in _options)
			{
				if(opt != null)
				{
					string[] value = opt.Split('=');

					// Keys are matched by substring in this order, and any key containing end sets
					// end to true whatever its value.
					if(value[0].Contains("side")){side = int.Parse(value[1]);}
					else if(value[0].Contains("name")){name = value[1].Replace('_',' ');}
					else if(value[0].Contains("image")){image = value[1];}
					else if(value[0].Contains("voice")){voice = value[1];}
					else if(value[0].Contains("lines")){lines = value[1].Replace('_',' ');}
					else if(value[0].Contains("end")){end = true;}
				}
			}
		}
	}
}
