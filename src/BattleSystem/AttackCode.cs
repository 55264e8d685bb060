/*
 * Writes an attack order as a tag and reads it back. Encode clears the inherited _options, adds
 * "attack" and then one "key=value" entry per set field, with list values joined by "/", and
 * passes them to Save. Decode hands the tag to Load and parses each loaded entry by its key.
 * Fields still at their defaults are left out, so a decoded instance keeps the constructor's
 * defaults for them. Decode appends to the lists (only damage is cleared first), so it expects a
 * freshly built instance.
 */
using System.Collections.Generic;
namespace BattleSystem
{
  /// <summary>攻撃関連</summary>
  public class AttackCode :OptionDecoder
  {
    /// <summary>
    /// Side and slot of the attacker; Encode reads unit[0] and unit[1] and writes them with no
    /// separator, so both must be single digits.
    /// </summary>
    public List<int> unit;
    /// <summary>
    /// Set only by Decode, as unit[0] * 6 + unit[1]; for "unit=13" that is 1 * 6 + 3 = 9.
    /// </summary>
    public int num;
    public List<int> status;
    public List<int> ailment;
    public List<int> damage;
    public int dmgCount = 1;
    /// <summary>Each target is side * 10 + slot.</summary>
    public List<int> target;
    /// <summary>
    /// -1 means no effect: Encode writes effectA and effectD only when they are above -1.
    /// </summary>
    public int effectA = -1;
    public int effectD = -1;
    public string soundA = string.Empty;
    public string soundD = string.Empty;
    public int barrier;
    /// <summary>
    /// "none" marks no life entry, and Encode then writes none.
    /// </summary>
    public string life = "none";
    public bool viewDamage;
    public int recovery;
    public bool displayAll;
    public bool friendly;
    /// <summary>Tactics cut-in: type ("unit" or "cg"), image, voice, text. Empty for a normal attack.</summary>
    public List<string> cutin;
    public List<string> panelAtt;
    public List<string> panelDef;
    public List<string> panelEnv;
    public List<string> script;
    public string scream = string.Empty;
    /// <summary>宣言文の生成</summary>
    public AttackCode () {
      unit = new List<int>();
      status = new List<int>();
      // Twelve zeros up front, so Decode can write digits by index and Encode always writes twelve
      // digits; an ailment value longer than twelve digits would index past the list.
      ailment = HDDataSetDef.SetInitialize<int>(12,0);
      damage = new List<int>();
      target = new List<int>();
      cutin = new List<string>();
      script = new List<string>();
      panelAtt = new List<string>();
      panelDef = new List<string>();
      panelEnv = new List<string>();
    }
    public string Encode () {
      // Cleared first, so calling Encode twice does not repeat the entries.
      _options.Clear();
      _options.Add("attack");
      _options.Add(string.Format("unit={0}{1}",unit[0],unit[1]));
      // As in DefendCode, ailment digits are joined with no separator, so each must be one digit.
      if (status.Count > 0 ) {_options.Add(string.Format("status={0}",string.Join("/",status.ConvertAll<string>(a => a.ToString()).ToArray())));}
      if (ailment.Count > 0) { _options.Add(string.Format("ailment={0}", string.Join("", ailment.ConvertAll<string>(a => a.ToString()).ToArray())));}
      // damage is written only when viewDamage is set, and Decode sets viewDamage whenever it
      // reads a damage entry.
      if (viewDamage) { _options.Add(string.Format("damage={0}", string.Join("/", damage.ConvertAll<string>(a => a.ToString()).ToArray())));}
      // The attacker's hit effects repeat dmgCount times even when its own damage is not shown.
      _options.Add(string.Format("dmgCount={0}", dmgCount));
      if (target.Count > 0) { _options.Add(string.Format("target={0}", string.Join("/", target.ConvertAll<string>(a => a.ToString()).ToArray()))); }
      if (barrier > 0 ) { _options.Add(string.Format("barrier={0}" , barrier)); }
      if (effectA > -1 ) {_options.Add(string.Format("effectA={0}" , effectA));}
      if (effectD > -1 ) {_options.Add(string.Format("effectD={0}" , effectD));}
      if (soundA != string.Empty ) { _options.Add(string.Format("soundA={0}" , soundA)); }
      if (soundD != string.Empty ) { _options.Add(string.Format("soundD={0}" , soundD)); }
      if (panelAtt.Count > 0) { _options.Add(string.Format("panelAtt={0}" , string.Join("/", panelAtt.ToArray()))); }
      if (panelDef.Count > 0) { _options.Add(string.Format("panelDef={0}" , string.Join("/", panelDef.ToArray()))); }
      if (panelEnv.Count > 0) { _options.Add(string.Format("panelEnv={0}" , string.Join("/", panelEnv.ToArray()))); }
      if (life != "none" ) { _options.Add(string.Format("life={0}", life)); }
      if (recovery > 0 ) {_options.Add(string.Format("recovery={0}",recovery));}
      if (displayAll) { _options.Add("displayAll"); }
      if (friendly) { _options.Add("friendly"); }
      // The tag is split on spaces, so spaces in the cut-in text travel as "_", as in
      // ViewUnitOfBattleEnd; Decode turns them back in the text entry only.
      if (cutin.Count > 0) { _options.Add(string.Format("cutin={0}", string.Join("/", cutin.ConvertAll<string>(a => (a ?? string.Empty).Replace(' ', '_')).ToArray()))); }
      if (!string.IsNullOrEmpty(scream)) {_options.Add("scream="+scream);}
      // TagAttack sets script to null when there is no line to show.
      if (script != null) { _options.Add(string.Format("script={0}",string.Join("/", script.ToArray())));}
      return Save(_options.ToArray());
    }
    public void Decode (string[] _tag) {
      Load(_tag);
      // Keys are matched with Contains in this order, as in DefendCode.
      foreach ( var item in _options) {
        if (item == null) continue;
        var val = item.Split(new char[]{'='});
        // "unit=13" gives unit = [1, 3].
        if (val[0].Contains("unit")) { unit.Add(int.Parse(val[1].Substring(0,1)));unit.Add(int.Parse(val[1].Substring(1,1)));
          num = unit[0] * 6 + unit[1];
        } else if (val[0].Contains("status")) {
          foreach ( var _st in val[1].Split('/')) { status.Add(int.Parse(_st));}
        } else if (val[0].Contains("ailment")) {
          // One digit per slot: "ailment=000100000000" sets ailment[3] to 1 and leaves the other
          // slots at 0.
          for(int a = 0;a < val[1].Length; a++) {ailment[a] = int.Parse(val[1].Substring(a,1));}
        } else if (val[0].Contains("damage")) {
          // Only this list is cleared, so a later damage entry replaces an earlier one instead of
          // adding to it.
          var da = val[1].Split('/');damage.Clear();
          foreach ( var i in da) { damage.Add(int.Parse(i));}
          viewDamage = true;
        } else if (val[0].Contains("dmgCount")) {
          dmgCount = int.Parse(val[1]);
        } else if (val[0].Contains("barrier")) {
          barrier = int.Parse(val[1]);
        } else if (val[0].Contains("target")) {
          foreach ( var t in val[1].Split('/')) { target.Add(int.Parse(t));}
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
        } else if (val[0].Contains("panelDef")) {
          panelDef.AddRange(val[1].Split('/'));
        } else if (val[0].Contains("panelEnv")) {
          panelEnv.AddRange(val[1].Split('/'));
        } else if (val[0].Contains("life")) {
          life = val[1];
        } else if (val[0].Contains("recovery")) {
          recovery = int.Parse(val[1]);
        } else if (val[0].Contains("displayAll")) {
          displayAll = true;
        } else if (val[0].Contains("friendly")) {
          friendly = true;
        } else if (val[0].Contains("cutin")) {
          cutin.AddRange(val[1].Split('/'));
          // Entry 3 is the text, so a cutin value needs at least four "/" parts.
          // "unit/img/voice/Well_done" becomes "Well done" here.
          cutin[3] = cutin[3].Replace('_', ' ');
        } else if (val[0].Contains("scream")) {
          scream = val[1];
        } else if (val[0].Contains("script")) {
          script.AddRange(val[1].Split('/'));
        }
      }
    }
  }
}
