/*
 * Encodes and decodes party information as option tags. A tag holds a power value, a '/'-joined
 * icon list and skills packed as color;id;name;value, with the skills joined by '/'.
 * Skills.SetText turns one skill into a colored rich-text line for display.
 */
using System.Collections.Generic;
namespace BattleSystem
{
  /// <summary>パーティ情報</summary>
  public class DiviSionInfoCode :OptionDecoder
  {
    public List<string> icon;
    public int powerd;
    public List<Skills> skills;
    /// <summary>宣言文の生成</summary>
    public DiviSionInfoCode () {
      icon = new List<string>();skills = new List<Skills>();
    }
    public void View () {
      string view = null;
      for (int n = 0;n < icon.Count;n++) { view += string.Format("[{0}]",icon[n]);}
      foreach ( var item in skills ) {
      }
    }
    public string Encode () {
      _options.Clear();
      _options.Add("makeDiviInfo");
      _options.Add(string.Format("powerd={0}",powerd));
      _options.Add(string.Format("icon={0}",string.Join("/",icon.ConvertAll<string>(a => (a).ToString()).ToArray())));
      var li = new List<string>();
      // Spaces in names become underscores because Decode(string) splits the tag on spaces. Decode
      // turns them back, so a name that already held underscores comes back with spaces.
      foreach ( var item in skills ) { li.Add(string.Format("{0};{1};{2};{3}",item.color,item.id,item.name.Replace(" ","_"),item.value)); }
      if (li.Count > 0) { _options.Add(string.Format("skills={0}",string.Join("/",li.ToArray()))); }
      return Save(_options.ToArray());
    }
    ///<summary>タグの採用</summary>
    public void Decode (string _tag) {
      Decode(_tag.Split(' '));
    }
    public void Decode (string[] _tag) {
      Load(_tag);
      foreach ( var item in _options) {
        if (item == null) continue;
        var val = item.Split(new char[]{'='});
        if (val[0].Contains("powerd")) {
          powerd = int.Parse(val[1]);
      	} else if (val[0].Contains("icon")) {
    	    foreach ( var a in val[1].Split('/')) { icon.Add(a);}
        } else if (val[0].Contains("skills")) {
          foreach ( var _skill in val[1].Split('/')) {
            var b = _skill.Split(';');
            // Each skill entry needs four ';'-separated fields, and its color and value must parse
            // as integers.
            skills.Add(new Skills(int.Parse(b[0]),b[1],b[2].Replace("_"," "),int.Parse(b[3])));
    	    }
        }
      }
    }
    public class Skills
    {
  	  public int color;
  	  public string id;
	    public string name;
	    public int value;
  	  public Skills (int c,string d,string n,int v) {
        color = c;id = d;name = n;value = v;
  	  }
      public string SetText () {
        // Color codes 1 to 6 each pick a tint; any other code gets light gray.
        string text = (color == 1) ? "<color=#ffd700>" :
                      (color == 2) ? "<color=#00bfff>" :
                      (color == 3) ? "<color=#fa8072>" :
          	          (color == 4) ? "<color=#90ee90>" :
         	            (color == 5) ? "<color=#00fa9a>" :
          	          (color == 6) ? "<color=#ffc0cb>" : "<color=#EEEEEE>";
        // The value is right-aligned in three characters: name Fire with value 7 gives "Fire：  7"
        // inside the color tag.
        return text += string.Format("{0}：{1,3}</color>",name,value);
      }
    }
  }
}
