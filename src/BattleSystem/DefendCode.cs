/*
 * Builds and parses the option tag for a defend step in battle. Encode clears the shared option
 * list, adds the "defend" marker and then key=value entries, and skips most keys that still hold
 * their defaults. Decode(string) splits a tag on spaces, Load fills the option list, and each
 * entry is split at '=' and routed to a field by its key. Lists are joined with '/', because a
 * space would split the tag. Decode adds to the lists that the constructor creates, so it expects
 * a freshly built instance.
 */
using System.Collections.Generic;
namespace BattleSystem
{
  /// <summary>防御関連</summary>
  public class DefendCode :OptionDecoder
  {
    /// <summary>
    /// Attacker position as two single digits; Decode reads one character for each from the unit
    /// value.
    /// </summary>
    public List<int> unit;
    /// <summary>
    /// Flat slot index set in Decode as unit[0] * 6 + unit[1]; unit=13 gives 1 * 6 + 3 = 9.
    /// </summary>
    public int num;
    public List<int> status;
    public List<int> ailment;
    public List<int> damage;
    public int dmgCount = 1;
    public int target = -1;
    public int effectA = -1;
    public int effectD = -1;
    public string soundA = string.Empty;
    public string soundD = string.Empty;
    public int barrier;
    public int protection = -1;
    public string life = "none";
    /// <summary>
    /// Set by Decode whenever a damage entry is read; Encode writes damage and dmgCount only while
    /// this is true.
    /// </summary>
    public bool viewDamage;
    public int recovery;
    public bool cutin;
    public float wait = 1;
    public List<string> panelAtt;
    public List<string> panelDef;
    public List<string> panelEnv;
    public List<string> script;
    public string scream = string.Empty;
    /// <summary>宣言文の生成</summary>
    public DefendCode () {
      unit = new List<int>();
      status = new List<int>();
      ailment = HDDataSetDef.SetInitialize<int>(12,0);
      damage = new List<int>();
      script = new List<string>();
      panelAtt = new List<string>();
      panelDef = new List<string>();
      panelEnv = new List<string>();
    }
    /// <summary>デバッグ用</summary>
    public void View () {
      string value;
      if ( viewDamage ) {
        value = " [damage]　ダメージ値:\n";
        for (int n = 0;n < damage.Count;n++) {
          value += "　"+ ( n + 1 ) + "回攻撃=" + damage[n] + "\n";
        }
      }
      value = " [target]\n";
      value = " [panelAtt] パネル数(" + panelAtt.Count + ")：";
      foreach ( string n in panelAtt ) {
        value += n + ",";
      }
      value = " [panelDef] パネル数(" + panelDef.Count + ")：";
      foreach ( string n in panelDef ) {
        value += n + ",";
      }
      value = " [panelEnv] パネル数(" + panelEnv.Count + ")：";
      foreach ( string n in panelEnv ) {
        value += n + ",";
      }
      int m = script.Count;
    }
    public string Encode () {
      _options.Clear();
      _options.Add("defend");
      // Needs at least two unit entries. Each is written as a single digit so that Decode can read
      // them back by position.
      _options.Add(string.Format("unit={0}{1}",unit[0],unit[1]));
      if (status.Count > 0 ) {_options.Add(string.Format("status={0}",string.Join("/",status.ConvertAll<string>(a => a.ToString()).ToArray())));}
      // Ailment values are joined with no separator, so each must be one digit to decode: [0,2,0]
      // is written as ailment=020.
      if (ailment.Count > 0) { _options.Add(string.Format("ailment={0}", string.Join("", ailment.ConvertAll<string>(a => a.ToString()).ToArray())));}
      if (viewDamage) { _options.Add(string.Format("damage={0}", string.Join("/", damage.ConvertAll<string>(a => a.ToString()).ToArray())));}
      if (viewDamage) { _options.Add(string.Format("dmgCount={0}", dmgCount)); }
      if (target > -1) { _options.Add(string.Format("target={0}" , target)); }
      if (barrier > 0 ) { _options.Add(string.Format("barrier={0}" , barrier)); }
      if (barrier > 0 ) { _options.Add(string.Format("barrier={0}" , barrier)); }
      if (effectA > -1 ) {_options.Add(string.Format("effectA={0}" , effectA));}
      if (effectD > -1 ) {_options.Add(string.Format("effectD={0}" , effectD));}
      if (soundA != string.Empty ) { _options.Add(string.Format("soundA={0}" , soundA)); }
      if (soundD != string.Empty ) { _options.Add(string.Format("soundD={0}" , soundD)); }
      if (panelAtt.Count > 0) { _options.Add(string.Format("panelAtt={0}" , string.Join("/", panelAtt.ToArray()))); }
      if (panelDef.Count > 0) { _options.Add(string.Format("panelDef={0}" , string.Join("/", panelDef.ToArray()))); }
      if (panelEnv.Count > 0) { _options.Add(string.Format("panelEnv={0}" , string.Join("/", panelEnv.ToArray()))); }
      if (protection > -1 ) { _options.Add(string.Format("protection={0}", protection)); }
      if (life != "none" ) { _options.Add(string.Format("life={0}", life)); }
      if (recovery > 0 ) {_options.Add(string.Format("recovery={0}",recovery));}
      if (cutin) { _options.Add("cutin"); }
      // wait is written every time, even when it still holds its default of 1.
      _options.Add("wait="+wait);
      if (!string.IsNullOrEmpty(scream)) {_options.Add("scream="+scream);}
      // script is written whenever the list exists, so an empty list produces a bare "script="
      // entry.
      if (script != null) { _options.Add(string.Format("script={0}",string.Join("/", script.ToArray())));}
      return Save(_options.ToArray());
    }
    public void Decode (string _tag) {
      // The tag is split on spaces, which is why list values inside it are joined with '/'
      // instead.
      Decode(_tag.Split(' '));
    }
    public void Decode (string[] _tag) {
      Load(_tag);
      foreach ( var item in _options) {
        if (item == null) continue;
        // A flag such as cutin has no '=' part, so only val[0] is read for it.
        var val = item.Split(new char[]{'='});
        // Keys are matched by substring and the first matching branch wins, so the order of these
        // checks decides the field a key goes to.
        if (val[0].Contains("unit")) { unit.Add(int.Parse(val[1].Substring(0,1)));unit.Add(int.Parse(val[1].Substring(1,1)));
          num = unit[0] * 6 + unit[1];
	      } else if (val[0].Contains("status")) {
	        foreach ( var _st in val[1].Split('/')) { status.Add(int.Parse(_st));}
        } else if (val[0].Contains("ailment")) {
          // Writes one digit into each index of the preset ailment list, so the value must not be
          // longer than that list.
          for(int a = 0;a < val[1].Length; a++) {ailment[a] = int.Parse(val[1].Substring(a,1));}
        } else if (val[0].Contains("damage")) {
          // Damage values replace any earlier ones, while the status, panel and script lists
          // append.
          var da = val[1].Split('/');damage.Clear();
          foreach ( var i in da) { damage.Add(int.Parse(i));}
          viewDamage = true;
        } else if (val[0].Contains("dmgCount")) {
          dmgCount = int.Parse(val[1]);
        } else if (val[0].Contains("barrier")) {
          barrier = int.Parse(val[1]);
        } else if (val[0].Contains("target")) {
          target = int.Parse(val[1]);
        } else if (val[0].Contains("effectA")) {
          effectA = int.Parse(val[1]);
        } else if (val[0].Contains("effectD")) {
          effectD = int.Parse(val[1]);
        } else if (val[0].Contains("soundA")) {
          soundA = val[1];
        } else if (val[0].Contains("soundD")) {
          soundD = val[1];
        } else if (val[0].Contains("panelAtt")) {
          panelAtt.AddRange(val[1].Split('/'));
          string a = "DefendOptions => [panelAtt] ";
          foreach ( var k in panelAtt ) { a += k + "/";}
        } else if (val[0].Contains("panelDef")) {
          panelDef.AddRange(val[1].Split('/'));
          string a = "DefendOptions => [panelDef] ";
          foreach ( var k in panelDef ) { a += k + "/";}
        } else if (val[0].Contains("panelEnv")) {
          panelEnv.AddRange(val[1].Split('/'));
          string a = "DefendOptions => [panelEnv] ";
          foreach ( var k in panelEnv ) { a += k + "/";}
        } else if (val[0].Contains("protection")) {
          protection = int.Parse(val[1]);
        } else if (val[0].Contains("life")) {
          life = val[1];
        } else if (val[0].Contains("recovery")) {
          recovery = int.Parse(val[1]);
        } else if (val[0].Contains("cutin")) {
          cutin = true;
        } else if (val[0].Contains("wait")) {
	        wait = float.Parse(val[1]);
	      } else if (val[0].Contains("scream")) {
	        scream = val[1];
        } else if (val[0].Contains("script")) {
          script.AddRange(val[1].Split('/'));
        }
      }
    }
  }
}
