/*
 * Holds the data for a strength-difference graph and converts it to and from option tags. Encode
 * writes a pair of values as value=a/b, plus an optional effect number and a cutin flag. Decode
 * reads them back by matching each key.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BattleSystem
{
  /// <summary>戦力差　グラフ表示</summary>
  public class DifferenceCode :OptionDecoder
  {
    public List<float> value;
    public int effect = -1;
    public bool cutin;
    /// <summary>宣言文の生成</summary>
    public DifferenceCode () {
      value = new List<float>();
    }
    public void View () {
    }
    public string Encode () {
      _options.Clear();
      _options.Add("difference");
      // Encode needs at least two values in the list.
      _options.Add(string.Format("value={0}/{1}",value[0],value[1]));
      if (effect > -1) { _options.Add(string.Format("effect={0}",effect)); }
      if (cutin) {_options.Add("cutin");}
      return Save(_options.ToArray());
    }
    public void Decode (string[] _tag) {
      Load(_tag);
      foreach ( var item in _options) {
        if (item == null) continue;
        var val = item.Split(new char[]{'='});
        if (val[0].Contains("value")) {
          // Values are appended, so decoding into a used instance leaves the earlier values at the
          // front.
          foreach ( var d in val[1].Split('/')) { 
            value.Add(float.Parse(d));
	        }
        } else if (val[0].Contains("effect")) {
          effect = int.Parse(val[1]);
        } else if (val[0].Contains("cutin")) {
          cutin = true;
        }
      }
    }
  }
}
