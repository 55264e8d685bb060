/*
 * Converts a force entry to and from a space-separated tag string by way of OptionDecoder. Encode
 * writes the tag word force, then key=value tokens and a bare cutin flag. Decode loads the tokens
 * and matches each one by key substring, in the order checked, with the first match winning.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace BattleSystem
{
    public class ForceValueCode : OptionDecoder
    {
        public int powered;

        /// <summary>
        /// Encode writes only the first two entries, as value=a/b, so it needs at least two. Decode
        /// appends every number it finds.
        /// </summary>
        public List<int> value;
        public int effect;
        public int skill;
        public bool cutin;

        public ForceValueCode()
        {
            value = new List<int>();
        }

        public void View()
        {
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("force");
            _options.Add(string.Format("powered={0}", powered));
            _options.Add(string.Format("value={0}/{1}", value[0], value[1]));
            // skill is written only when it is nonzero, so a decoded tag without it leaves skill
            // at 0.
            if (skill != 0)
            {
                _options.Add(string.Format("skill={0}", skill));
            }
            // An effect of -1 or below is not written. The field starts at 0, so -1 has to be set
            // on purpose to leave it out; Decode then sets effect to -1.
            if (effect > -1)
            {
                _options.Add(string.Format("effect={0}", effect));
            }
            if (cutin)
            {
                _options.Add("cutin");
            }
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Tokens are appended to _options, and numbers to value, without clearing either
            // first.
            Load(_tag);
            effect = -1;

            foreach (string option in _options)
            {
                if (option != null)
                {
                    string[] opt = option.Split('=');
                    if (opt[0].Contains("powered"))
                    {
                        powered = int.Parse(opt[1]);
                    }
                    else if (opt[0].Contains("value"))
                    {
                        // The token value=3/5 adds 3 and then 5.
                        string[] values = opt[1].Split('/');
                        foreach (var value in values)
                        {
                            this.value.Add(int.Parse(value));
                        }
                    }
                    else if (opt[0].Contains("skill"))
                    {
                        skill = int.Parse(opt[1]);
                    }
                    else if (opt[0].Contains("effect"))
                    {
                        effect = int.Parse(opt[1]);
                    }
                    else if (opt[0].Contains("cutin"))
                    {
                        cutin = true;
                    }
                }
            }
        }
    }
}
