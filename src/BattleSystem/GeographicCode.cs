/*
 * Holds named integer cells as two parallel lists and converts them to and from a tag string of
 * the form makeGeographic cell=name;value/name;value.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using DG.Tweening;

namespace BattleSystem
{
    public class GeographicCode : OptionDecoder
    {
        public List<string> name;
        public List<int> value;

        public GeographicCode()
        {
            name = new List<string>();
            value = new List<int>();
        }

        public void View()
        {

            string s = "[Geographic]";
            for(int i = 0;i < name.Count;i++)
            {
                s += string.Format("【{0}:{1}】",name[i],value[i].ToString("+##;-##"));
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("makeGeographic");

            List<string> temp = new List<string>();
            // value needs at least as many entries as name. Names A and B with values 2 and -1
            // give cell=A;2/B;-1.
            for (int i = 0; i < name.Count; i++)
            {
                temp.Add(name[i] + ";" + value[i]);
            }
            _options.Add(string.Format("cell={0}", string.Join("/", temp.ToArray())));

            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Both lists and _options are cleared first, so the same instance can be decoded again
            // without keeping old entries.
            name.Clear();
            value.Clear();

            _options.Clear();
            Load(_tag);

            foreach (string option in _options)
            {
                if (option != null)
                {
                    string[] opt = option.Split('=');
                    if (opt[0].Contains("cell"))
                    {
                        // Empty pieces are dropped, so the "cell=" written for empty lists decodes
                        // to no entries.
                        string[] cells = opt[1].Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);

                        foreach (string c in cells)
                        {
                            // Each piece needs a ';' followed by an integer, or the index or
                            // int.Parse throws.
                            string[] q = c.Split(';');
                            name.Add(q[0]);
                            value.Add(int.Parse(q[1]));
                        }
                    }
                }
            }
        }
    }
}
