/*
 * Text codecs for battle data built on OptionDecoder. RegistCode carries battle setup: side names,
 * background, music, terrain values, surprise, encounter data and sound. ResultCode carries the
 * outcome. Encode clears the shared _options, adds a type tag and "key=value" entries with '/'
 * between list items, and hands them to Save. Decode calls Load to refill _options and matches
 * each entry by key substring, with the first match winning. Decode adds to the existing
 * collections, so decoding into a used instance accumulates entries.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace BattleSystem{

	public class RegistCode:OptionDecoder{

		public class Names{
			public string pDivi;
			public string eDivi;
			public string garrison;
		}
		public string scenery="bg_350";
		public string music="bgm000";
		public Names name=new Names();
		/// <summary>
		/// Maps a terrain name to a value. Encode writes it as "ground=name;value/name;value", and
		/// only when the map is non-empty.
		/// </summary>
		public Dictionary<string,int>ground=new Dictionary<string, int>();

		/// <summary>
		/// The value -1 means no surprise, and Encode then omits the entry.
		/// </summary>
		public int surprise=-1;
		public bool encount;
		public string[] flag=new string[]{string.Empty,string.Empty};
		public string[] script=new string[]{string.Empty,string.Empty,string.Empty,string.Empty};
		public int[] num=new int[]{-1,-1};

		public string sound;

		public RegistCode(){
			this.ground=new Dictionary<string, int>();
			this.name=new Names();
			flag=new string[]{ string.Empty, string.Empty };
			script=new string[]{ string.Empty, string.Empty, string.Empty, string.Empty};
			num=new int[]{ -1, -1 };
		
		}

		/// <summary>
		/// Builds a text listing of the ground entries.
		/// </summary>
		public void View(){
			string message=" [ground]  地形効果:";
			foreach(KeyValuePair<string,int>data in ground){
				message += string.Format("【{0}:{1}】",data.Key,data.Value);
			}
		}

		public string Encode(){
			_options.Clear();
			_options.Add( "regist");
			// Values must not contain '/', ';' or '=', because those characters delimit the
			// encoded fields.
			_options.Add( string.Format("name={0}/{1}/{2}",name.pDivi,name.eDivi,name.garrison));
			_options.Add( string.Format("scenery={0}",scenery));
			_options.Add( string.Format("music={0}",music));

			string tt="ground=";
			List<string>ss=new List<string>();
			foreach(KeyValuePair<string,int> d in ground) ss.Add(d.Key+";"+d.Value.ToString());
			if(ss.Count>0)_options.Add( string.Format("{0}{1}",tt,string.Join("/",ss.ToArray() ) ) );
			if(surprise!=-1)_options.Add(string.Format("surprise={0}",surprise));

			// Flags, scripts and numbers are written only when encount is true. On Decode, the
			// presence of the "encount" entry is what sets encount back to true.
			if(encount==true){
			_options.Add(string.Format("encount={0}/{1}",flag[0],flag[1]));
			// Spaces become underscores in place, so the script array itself is changed. Decode
			// turns underscores back into spaces, so a script that had underscores returns with
			// spaces.
			for(int i=0;i<script.Length;i++) script[i]=script[i].Replace( ' ', '_' );
			_options.Add(string.Format("script={0}/{1}/{2}/{3}",script[0],script[1],script[2],script[3]));
			_options.Add(string.Format("num={0}/{1}",num[0],num[1]));
			}
			// This is always written: a null sound gives "sound=" and decodes as an empty string.
			_options.Add(string.Format("sound={0}",sound));
			return Save(_options.ToArray());
		}

		public void Decode(string[]_tag){
			Load(_tag);
			foreach(string s in _options){
				if(s!=null){
					string[] ss=s.Split( '=' );
					// The name value needs all three '/'-separated parts.
					if(ss[0].Contains("name")){
						string[]tt=ss[1].Split('/');
						name.pDivi=tt[0];
						name.eDivi=tt[1];
						name.garrison=tt[2];
					}else
					if(ss[0].Contains("scenery")){
						scenery=ss[1];
					}else
					if(ss[0].Contains("music")){
						music=ss[1];
					}else
					if(ss[0].Contains("sound")){
						sound=ss[1];
					}else
					if(ss[0].Contains("ground")){
						string[]tt=ss[1].Split( '/' );
						List<string>temp=new List<string>();
						temp.AddRange(tt);
						foreach(string t in temp){
							string[]g=t.Split(';');
							// Dictionary.Add throws on a repeated key, so decoding twice into the
							// same instance, or a terrain name that appears twice, fails here.
							ground.Add(g[0],int.Parse(g[1]));
						}
					}else
					if(ss[0].Contains("surprise")){
						surprise=int.Parse(ss[1]);
					}else
					if(ss[0].Contains("encount")){
						flag=ss[1].Split( '/' );
						encount=true;
					}else
					if(ss[0].Contains("script")){
						script=ss[1].Split('/');
						for(int i=0;i<script.Length;i++) script[i]=script[i].Replace('_',' ');
					}else
					if(ss[0].Contains("num")){
						string[] tt=ss[1].Split( '/' );
						// "num=-1/-1" decodes to [-1, -1], and a non-numeric part makes int.Parse
						// throw.
						num=tt.ToList().ConvertAll<int>(int.Parse).ToArray();
					}
				}
			}
		}
	}

	public class ResultCode:OptionDecoder{
		public List<string>battles=new List<string>();
		public int view;
		public List<int>damages=new List<int>();
		public int exp;
		public int gold;
		public int sale;
		public int valor;
		public int loyalty;
		public List<int> score=new List<int>();
		public List<int> reward=new List<int>();

		public ResultCode(){
			battles=new List<string>();
			damages=new List<int>();
			score=new List<int> ();
			reward=new List<int> ();
		}

		/// <summary>
		/// Every field is always written, so an empty list becomes a bare "key=".
		/// </summary>
		public string Encode(){
			_options.Clear();
			_options.Add( "result");
			_options.Add( string.Format("battles={0}",string.Join("/",battles.ToArray()) ));
			_options.Add( string.Format("view={0}",view));
			_options.Add( string.Format("damages={0}",string.Join( "/", damages.ConvertAll<string>( temp => temp.ToString()).ToArray()) ));
			_options.Add( string.Format("exp={0}",exp));
			_options.Add( string.Format("gold={0}",gold));
			_options.Add( string.Format("sale={0}",sale));
			_options.Add( string.Format("valor={0}",valor));
			_options.Add( string.Format("loyalty={0}",loyalty));
			_options.Add( string.Format("score={0}",string.Join("/",score.ConvertAll<string>(temp=>temp.ToString()).ToArray()) ));
			_options.Add( string.Format("reward={0}",string.Join("/",reward.ConvertAll<string>(temp=>temp.ToString()).ToArray()) ));
			return Save(_options.ToArray());
		}



		/// <summary>
		/// Scalars are overwritten, while list fields are appended to.
		/// </summary>
		public void Decode(string[]_tag){
			Load(_tag);
			foreach(string s in _options){
				if(s!=null){
					// Only the text between the first and second '=' is used as the value.
					string[]x=s.Split( '=');
						// An empty list is encoded as "key=", and Splitting that gives one empty
						// string: battles gets "" and the int lists drop empty parts.
						if(x[0].Contains( "battles")	){foreach(string p in x[1].Split( '/')	){battles.Add(p);}}	else
						if(x[0].Contains( "view")	)	view=int.Parse(x[1]);	else
						if(x[0].Contains( "damages")){foreach(string p in x[1].Split( new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries)	){damages.Add(int.Parse(p));}}	else
						if(x[0].Contains( "exp")	)	exp=int.Parse(x[1]);	else
						if(x[0].Contains( "sale")	)	sale=int.Parse(x[1]);	else
						if(x[0].Contains( "gold")	)	gold=int.Parse(x[1]);	else
						if(x[0].Contains( "valor")	)	valor=int.Parse(x[1]);	else
						if(x[0].Contains( "loyalty"))	loyalty=int.Parse(x[1]);	else
							if(x[0].Contains( "score"))	{foreach(string p in x[1].Split( new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries))score.Add(int.Parse(p));}	else
							if(x[0].Contains( "reward"))	{foreach(string p in x[1].Split( new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries))reward.Add(int.Parse(p));}	
					}
			}
		}
	}

}
